/*
 * Keeps a multicast list of parameterless listeners and calls every one on Broadcast; subscribing
 * and unsubscribing lock on the instance.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class ActionChannel
{
	private event Action listeners = delegate { };

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void Subscribe(Action listener)
	{
		listeners += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void Unsubscribe(Action listener)
	{
		listeners -= listener;
	}

	public void Broadcast()
	{
		this.listeners();
	}
}
