/*
 * Relays game object and ghost cube notifications to registered listeners, passing Owner alongside
 * each game object. Both delegates start as private no-op handlers that callers cannot remove, so
 * they are never null and the Notify methods need no null check. Adding and removing listeners
 * lock the hub instance, while notifying takes no lock.
 */
using System;
using System.Runtime.CompilerServices;
using Mothership;
using UnityEngine;

internal sealed class GhostCubeEventHub
{
    public GameObject Owner;
    private Action<GameObject, GameObject> _onGameObject;
    private Action<GhostCube> _onGhostCube;

    public GhostCubeEventHub()
    {
        _onGameObject = IgnoreGameObject;
        _onGhostCube = IgnoreGhostCube;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddGameObjectListener(Action<GameObject, GameObject> listener)
    {
        _onGameObject += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveGameObjectListener(Action<GameObject, GameObject> listener)
    {
        _onGameObject -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddGhostCubeListener(Action<GhostCube> listener)
    {
        _onGhostCube += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveGhostCubeListener(Action<GhostCube> listener)
    {
        _onGhostCube -= listener;
    }

    /// <summary>
    /// Every listener receives the notified object first and the current Owner second.
    /// </summary>
    public void NotifyGameObject(GameObject gameObject)
    {
        _onGameObject(gameObject, Owner);
    }

    public void NotifyGhostCube(GhostCube ghostCube)
    {
        _onGhostCube(ghostCube);
    }

    private static void IgnoreGameObject(GameObject a, GameObject b)
    {
    }

    private static void IgnoreGhostCube(GhostCube a)
    {
    }
}
