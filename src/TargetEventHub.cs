/*
 * Fans out cube-destruction reports to three listener groups. Primary listeners get the first cube
 * list, secondary listeners get the server list, and cell listeners get only the owner and player
 * ids.
 */
using System.Runtime.CompilerServices;
using System;
using Svelto.DataStructures;
using Simulation.Hardware.Weapons;

internal sealed class TargetEventHub
{
    /// <summary>
    /// Each delegate starts as an empty lambda that callers cannot unsubscribe, so these fields are
    /// never null and Dispatch can invoke them without checks.
    /// </summary>
    private Action<int, int, FasterList<ChunkDamageInfo>, TargetType> _secondaryListeners = delegate(int ownerId, int playerId, FasterList<ChunkDamageInfo> list, TargetType targetType)
    {
    };
    private Action<int, int, FasterList<ChunkDamageInfo>, TargetType> _primaryListeners = delegate(int ownerId, int playerId, FasterList<ChunkDamageInfo> list, TargetType targetType)
    {
    };
    private Action<int, int> _cellListeners = delegate
    {
    };

    /// <summary>
    /// The subscribe and unsubscribe methods lock on the hub instance. Dispatch takes no lock and
    /// invokes whatever delegate each field holds when it reads that field.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribeSecondary(Action<int, int, FasterList<ChunkDamageInfo>, TargetType> action)
    {
        _secondaryListeners += action;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribeSecondary(Action<int, int, FasterList<ChunkDamageInfo>, TargetType> action)
    {
        _secondaryListeners -= action;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribePrimary(Action<int, int, FasterList<ChunkDamageInfo>, TargetType> action)
    {
        _primaryListeners += action;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribePrimary(Action<int, int, FasterList<ChunkDamageInfo>, TargetType> action)
    {
        _primaryListeners -= action;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void SubscribeCell(Action<int, int> action)
    {
        _cellListeners += action;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void UnsubscribeCell(Action<int, int> action)
    {
        _cellListeners -= action;
    }

    /// <summary>
    /// Primary and secondary listeners run only when their list is non-empty. Cell listeners run on
    /// every dispatch, after the other two groups.
    /// </summary>
    public void Dispatch(int ownerID, int playerId, FasterList<ChunkDamageInfo> destroyedCubes, FasterList<ChunkDamageInfo> destroyedCubesByServer, TargetType weaponType)
    {
        if (destroyedCubes.Count > 0)
        {
            _primaryListeners(ownerID, playerId, destroyedCubes, weaponType);
        }
        if (destroyedCubesByServer.Count > 0)
        {
            _secondaryListeners(ownerID, playerId, destroyedCubesByServer, weaponType);
        }
        _cellListeners(ownerID, playerId);
    }
}
