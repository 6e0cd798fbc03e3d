/*
 * Receives OverclockerLevelData through LevelUp.
 */
using UnityEngine;
using Fabric;

internal interface ILevelUpListener
{
    void LevelUp(OverclockerLevelData levelData);
}
