using UnityEngine;

/// <summary>
/// The rail graphics asset: the marker prefabs and the fade distance set on it.
/// </summary>
internal sealed class RailStateGraphicsData : MonoBehaviour, RailGraphicsSettings
{
	public GameObject ownRailPrefab;
	public GameObject allyRailPrefab;
	public GameObject enemyRailPrefab;
	public float fadeDistance = 10f;

	public GameObject GetOwnRailPrefab()
	{
		return ownRailPrefab;
	}

	public GameObject GetAllyRailPrefab()
	{
		return allyRailPrefab;
	}

	public GameObject GetEnemyRailPrefab()
	{
		return enemyRailPrefab;
	}

	public float GetFadeDistance()
	{
		return fadeDistance;
	}
}
