// Stand-in for Svelto.Observer: observables that dispatch values and observers that run their actions on each dispatch.
using System;
using System.Collections.Generic;

namespace Svelto.Observer
{
	public delegate void ObserverAction<T>(ref T value);

	public class Observable
	{
		internal event Action Notify;

		public void Dispatch()
		{
			Action notify = Notify;
			if (notify != null)
				notify();
		}
	}

	public class Observable<T>
	{
		internal event ObserverAction<T> Notify;

		public void Dispatch(ref T value)
		{
			ObserverAction<T> notify = Notify;
			if (notify != null)
				notify(ref value);
		}

		public void Dispatch(T value)
		{
			Dispatch(ref value);
		}
	}
}

namespace Svelto.Observer.IntraNamespace
{
	/// <summary>
	/// Runs its actions, in the order added, every time the observable dispatches.
	/// </summary>
	public class Observer<T>
	{
		readonly List<ObserverAction<T>> actions = new List<ObserverAction<T>>();

		public Observer(Observable<T> observable)
		{
			observable.Notify += OnDispatched;
		}

		public void AddAction(ObserverAction<T> action)
		{
			actions.Add(action);
		}

		public void RemoveAction(ObserverAction<T> action)
		{
			actions.Remove(action);
		}

		void OnDispatched(ref T value)
		{
			foreach (ObserverAction<T> action in actions.ToArray())
				action(ref value);
		}
	}
}
