using System;
using System.Collections.Generic;

/// <summary>
/// Hands data dispatched under an event type to the listeners of that event and data type.
/// </summary>
internal sealed class EventDispatcher : IModel
{
	static readonly EventDispatcher instance = new EventDispatcher();

	readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

	public static EventDispatcher GetInstance()
	{
		return instance;
	}

	public void Subscribe<TEvent, TData>(Action<TData> listener)
	{
		Delegate existing;
		// The key is the closed KeyValuePair<TEvent, TData> type, so one event with another data
		// type has its own listeners. A missing entry leaves existing null, and combining null
		// with the listener yields the listener alone.
		listeners.TryGetValue(typeof(KeyValuePair<TEvent, TData>), out existing);
		listeners[typeof(KeyValuePair<TEvent, TData>)] = Delegate.Combine(existing, listener);
	}

	public void Unsubscribe<TEvent, TData>(Action<TData> listener)
	{
		Delegate existing;
		if (listeners.TryGetValue(typeof(KeyValuePair<TEvent, TData>), out existing))
			listeners[typeof(KeyValuePair<TEvent, TData>)] = Delegate.Remove(existing, listener);
	}

	public void Dispatch<TEvent, TData>(TData data)
	{
		Delegate listener;
		// Removing the last listener stores null, hence the null check.
		if (listeners.TryGetValue(typeof(KeyValuePair<TEvent, TData>), out listener) && listener != null)
			((Action<TData>)listener)(data);
	}
}
