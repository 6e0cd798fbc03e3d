using System;

/// <summary>
/// The events a view's data comes from: listeners are added and removed by event and data type.
/// </summary>
internal interface IModel
{
	void Subscribe<TEvent, TData>(Action<TData> listener);

	void Unsubscribe<TEvent, TData>(Action<TData> listener);
}
