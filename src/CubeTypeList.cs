using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cube types of the game, keyed by the number of their CubeTypeID, as the server lists them.
/// </summary>
internal sealed class CubeTypeList : CubeTypeDatabase
{
	readonly Dictionary<uint, CubeTypeData> cubeTypes = new Dictionary<uint, CubeTypeData>();
	readonly List<CubeTypeID> ids = new List<CubeTypeID>();

	public List<CubeTypeID> GetCubeTypeIds()
	{
		return ids;
	}

	/// <summary>
	/// Adds to the types already loaded; a type loaded again replaces the earlier data.
	/// </summary>
	public void LoadCubeTypes(Dictionary<uint, CubeTypeData> types)
	{
		foreach (KeyValuePair<uint, CubeTypeData> type in types)
		{
			if (!cubeTypes.ContainsKey(type.Key))
				ids.Add(new CubeTypeID(type.Key));
			cubeTypes[type.Key] = type.Value;
		}
	}

	/// <summary>
	/// Throws KeyNotFoundException for a type never loaded.
	/// </summary>
	public CubeTypeData GetCubeTypeData(CubeTypeID cubeTypeId)
	{
		return cubeTypes[cubeTypeId.ID];
	}

	/// <summary>
	/// A spawned cube is named after its type number.
	/// </summary>
	public CubeTypeID GetCubeTypeId(GameObject cube)
	{
		return new CubeTypeID(uint.Parse(cube.name));
	}

	public bool IsCubeTypeKnown(CubeTypeID cubeTypeId)
	{
		return cubeTypes.ContainsKey(cubeTypeId.ID);
	}

	/// <summary>
	/// The descriptor of the index-th type in load order.
	/// </summary>
	public ItemDescriptor GetItemDescriptor(int index)
	{
		return cubeTypes[ids[index].ID].itemDescriptor;
	}

	public bool IsCubeTypeAvailable(CubeTypeID cubeTypeId)
	{
		return IsCubeTypeKnown(cubeTypeId);
	}

	public BuildVisibility GetBuildVisibility(CubeTypeID cubeTypeId)
	{
		return cubeTypes[cubeTypeId.ID].buildVisibility;
	}

	public int GetCubeCost(uint cubeTypeId)
	{
		return cubeTypes[cubeTypeId].cost;
	}

	public int GetCubeValue(uint cubeTypeId)
	{
		return cubeTypes[cubeTypeId].value;
	}

	public uint GetCubeTypeKey(CubeTypeID cubeTypeId)
	{
		return cubeTypeId.ID;
	}

	public ItemDescriptor GetItemDescriptorForCube(CubeTypeID cubeTypeId)
	{
		return cubeTypes[cubeTypeId.ID].itemDescriptor;
	}

	public bool IsCubeTypeIdValid(uint cubeTypeId)
	{
		return cubeTypes.ContainsKey(cubeTypeId);
	}

	public uint GetCubeTypeNumber(CubeTypeID cubeTypeId)
	{
		return cubeTypeId.ID;
	}

	public uint GetCubeWeight(CubeTypeID cubeTypeId)
	{
		return cubeTypes[cubeTypeId.ID].weight;
	}
}
