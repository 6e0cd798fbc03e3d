/*
 * Legacy component that marks a PingType as selected or deselected.
 */
using Simulation;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IPingSelector : Svelto.ES.Legacy.IComponent
{
    void SelectPingType(bool selected, PingType pingType);
}
