/*
 * Looks up the rarity of a cube type and reports through IsLoaded whether its data has loaded.
 */
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface ICubeRarityProvider
{
    Loot.CubeRarity GetCubeRarity(CubeTypeID cubeType);
    bool IsLoaded();
}
