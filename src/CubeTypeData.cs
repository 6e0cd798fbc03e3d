using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What every cube of one type shares: its prefab, its weight toward the build limit, the health
/// each cube of it starts with, its cost and value, the item it carries, where build mode shows it
/// and the points it connects to its neighbours by.
/// </summary>
internal sealed class CubeTypeData
{
	public CubeTypeID cubeType;
	public GameObject prefab;
	public uint weight;
	public int health;
	public int cost;
	public int value;
	public ItemDescriptor itemDescriptor;
	public BuildVisibility buildVisibility;
	/// <summary>
	/// The string key of the cube's name.
	/// </summary>
	public string nameStrKey;
	public string spriteName;
	public List<ConnectionPoint> connectionPoints = new List<ConnectionPoint>();
}
