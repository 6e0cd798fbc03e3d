using System;
using Simulation;
using UnityEngine;

/// <summary>
/// Tells the listeners of each ping: the object pinged, the kind of ping and the player who
/// pinged.
/// </summary>
internal sealed class PingEventDispatcher
{
	Action<GameObject, PingType, int> onPing = delegate { };

	public void AddPingListener(Action<GameObject, PingType, int> listener)
	{
		onPing += listener;
	}

	public void RemovePingListener(Action<GameObject, PingType, int> listener)
	{
		onPing -= listener;
	}

	public void Dispatch(GameObject target, PingType pingType, int ownerId)
	{
		onPing(target, pingType, ownerId);
	}
}
