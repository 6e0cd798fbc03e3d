/*
 * Takes untyped object data, adds PartyIconView icons one at a time, and clears them all at once.
 */
using Simulation;
using Svelto.ECS.Legacy;
using UnityEngine;
using Game;

internal interface IPartyIconHost
{
    void SetData(object data);
    void AddPartyIcon(PartyIconView icon);
    void ClearPartyIcons();
}
