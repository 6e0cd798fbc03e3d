using System;
using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// Subscriptions to one model's events and to the social connection, each remembered so that
/// Dispose can remove it. An event without data is dispatched under its own type; a pair as a
/// KeyValuePair.
/// </summary>
internal sealed class ModelView : DataSubscriptions
{
	readonly IModel model;
	readonly List<Action> unsubscribe = new List<Action>();

	public ModelView(IModel model)
	{
		this.model = model;
	}

	public override void Subscribe<TEvent>(Action listener, Action<ServiceBehaviour> onError)
	{
		Subscribe<TEvent, TEvent>(value => listener(), onError);
	}

	public override void Subscribe<TEvent, TData>(Action<TData> listener, Action<ServiceBehaviour> onError)
	{
		model.Subscribe<TEvent, TData>(listener);
		unsubscribe.Add(() => model.Unsubscribe<TEvent, TData>(listener));
	}

	public override void Subscribe<TEvent, TFirst, TSecond>(Action<TFirst, TSecond> listener, Action<ServiceBehaviour> onError)
	{
		Subscribe<TEvent, KeyValuePair<TFirst, TSecond>>(pair => listener(pair.Key, pair.Value), onError);
	}

	public override void AddConnectedListener(Action listener)
	{
		AddStatusListener(connected => { if (connected) listener(); });
	}

	public override void AddDisconnectedListener(Action listener)
	{
		AddStatusListener(connected => { if (!connected) listener(); });
	}

	void AddStatusListener(Action<bool> listener)
	{
		ServiceConnection.Social.AddStatusListener(listener);
		unsubscribe.Add(() => ServiceConnection.Social.RemoveStatusListener(listener));
	}

	public override void Dispose()
	{
		foreach (Action remove in unsubscribe)
			remove();
		unsubscribe.Clear();
	}
}
