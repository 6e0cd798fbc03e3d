using UnityEngine;

/// <summary>
/// The rail marker prefabs for the local player, allies and enemies, and the distance a marker
/// fades over.
/// </summary>
internal interface RailGraphicsSettings
{
    GameObject GetOwnRailPrefab();

    GameObject GetAllyRailPrefab();

    GameObject GetEnemyRailPrefab();

    float GetFadeDistance();
}
