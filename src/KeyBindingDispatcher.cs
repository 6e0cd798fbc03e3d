/*
 * Rebinds two actions on a player's controller maps: action 77 to left Control and action 35 to C.
 * It does nothing unless the controller id is 1 and the preload value is 0. It first records which
 * map owns each action element, then walks that record and asks the input dispatcher to rebind
 * each match.
 */
using System.Collections.Generic;
using Rewired;
using UnityEngine;

internal sealed class KeyBindingDispatcher
{
    private uint _controllerId;
    private uint _shouldPreload;

    /// <summary>
    /// Never cleared, so elements recorded by earlier calls are walked again on later calls, with
    /// the current player and type.
    /// </summary>
    private Dictionary<ActionElementMap, ControllerMap> _mapsByElement =
        new Dictionary<ActionElementMap, ControllerMap>();

    private InputDispatcher _inputDispatcher;

    public KeyBindingDispatcher(InputDispatcher inputDispatcher, uint controllerId, uint shouldPreload)
    {
        _inputDispatcher = inputDispatcher;
        _controllerId = controllerId;
        _shouldPreload = shouldPreload;
    }

    public void DispatchKeyBindings(int player, ControllerType type)
    {
        if (_controllerId != 1u || _shouldPreload != 0u)
        {
            return;
        }

        foreach (ControllerMap map in ReInput.players.GetPlayer(player).controllers.maps.GetAllMaps(type))
            foreach (ActionElementMap element in map.AllMaps)
                _mapsByElement[element] = map;
        foreach (var mapping in _mapsByElement)
        {
            if (mapping.Key.actionId == 77)
            {
                _inputDispatcher.RebindKey(player, type, mapping.Value, mapping.Key, KeyCode.LeftControl);
            }
            else if (mapping.Key.actionId == 35)
            {
                _inputDispatcher.RebindKey(player, type, mapping.Value, mapping.Key, KeyCode.C);
            }
        }
    }
}
