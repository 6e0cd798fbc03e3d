using UnityEngine;
using Fabric;
using CodeStage.AntiCheat.ObscuredTypes;

internal interface ILevelUpListener
{
    /// <summary>
    /// Receives an OverclockerLevelData on each level-up call.
    /// </summary>
    void LevelUp(OverclockerLevelData levelData);
}
