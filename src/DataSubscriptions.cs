using System;
using Svelto.ServiceLayer;

/// <summary>
/// The events a view listens to, by event type with the data each carries (none, one value or a
/// pair), and the social connection coming and going; Dispose drops them all.
/// </summary>
internal abstract class DataSubscriptions : IDisposable
{
	public abstract void Subscribe<TEvent>(Action listener, Action<ServiceBehaviour> onError);

	public abstract void Subscribe<TEvent, TData>(Action<TData> listener, Action<ServiceBehaviour> onError);

	public abstract void Subscribe<TEvent, TFirst, TSecond>(Action<TFirst, TSecond> listener, Action<ServiceBehaviour> onError);

	public abstract void AddConnectedListener(Action listener);

	public abstract void AddDisconnectedListener(Action listener);

	public abstract void Dispose();
}
