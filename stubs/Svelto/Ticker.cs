// Stand-in for Svelto.Ticker: tickable interfaces and a ticker that calls them from a MonoBehaviour's Update and FixedUpdate.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Ticker
{
	public interface ITickableBase
	{
	}

	public interface ITickable : ITickableBase
	{
		void Tick(float deltaSec);
	}

	public interface IPhysicallyTickable : ITickableBase
	{
		void PhysicsTick(float deltaSec);
	}

	public interface ITicker
	{
		void Add(ITickableBase tickable);
		void Remove(ITickableBase tickable);
	}

	/// <summary>
	/// A tickable is ticked through each of ITickable and IPhysicallyTickable that it implements.
	/// </summary>
	public sealed class UnityTicker : ITicker
	{
		readonly TickBehaviour behaviour;

		public UnityTicker()
		{
			GameObject tickerObject = new GameObject("Svelto.Ticker");
			behaviour = tickerObject.AddComponent<TickBehaviour>();
			Object.DontDestroyOnLoad(tickerObject);
		}

		public void Add(ITickableBase tickable)
		{
			ITickable ticked = tickable as ITickable;
			if (ticked != null)
				behaviour.tickables.Add(ticked);
			IPhysicallyTickable physical = tickable as IPhysicallyTickable;
			if (physical != null)
				behaviour.physicalTickables.Add(physical);
		}

		public void Remove(ITickableBase tickable)
		{
			ITickable ticked = tickable as ITickable;
			if (ticked != null)
				behaviour.tickables.Remove(ticked);
			IPhysicallyTickable physical = tickable as IPhysicallyTickable;
			if (physical != null)
				behaviour.physicalTickables.Remove(physical);
		}
	}

	/// <summary>
	/// Ticks a copy of each list, so tickables may add or remove tickables while ticked.
	/// </summary>
	internal sealed class TickBehaviour : MonoBehaviour
	{
		internal readonly List<ITickable> tickables = new List<ITickable>();
		internal readonly List<IPhysicallyTickable> physicalTickables = new List<IPhysicallyTickable>();

		void Update()
		{
			foreach (ITickable tickable in tickables.ToArray())
				tickable.Tick(Time.deltaTime);
		}

		void FixedUpdate()
		{
			foreach (IPhysicallyTickable tickable in physicalTickables.ToArray())
				tickable.PhysicsTick(Time.fixedDeltaTime);
		}
	}
}
