/*
 * Places ping markers on the minimap. When a ping arrives, it builds an indicator object named by
 * the registered minimap view for that ping type. It converts the target's world X and Z into
 * map-local space, using the latest bounds from the bounds provider, and attaches the indicator to
 * the minimap container. Listeners are added once dependencies are injected and removed on
 * framework destruction. The minimap view is set and cleared through Add and Remove.
 */
using System;
using Simulation;
using Svelto.Context;
using Svelto.ES.Legacy;
using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

internal sealed class PingIndicatorEngine : IWaitForFrameworkDestruction, IEngine, IDependencyInjectable
{
	private IMinimapView pingComponent;

	private Transform minBounds;

	private Transform maxBounds;

	private PingEventDispatcher pingDispatcher;

	private IGameObjectFactory gameObjectFactory;

	private MapBoundsProvider mapBounds;

	private MinimapContainer minimap;

	[Inject]
	private PingEventDispatcher PingDispatcher
	{
		get
		{
			return pingDispatcher;
		}

		set
		{
			pingDispatcher = value;
		}
	}

	[Inject]
	private IGameObjectFactory GameObjectFactory
	{
		get
		{
			return gameObjectFactory;
		}

		set
		{
			gameObjectFactory = value;
		}
	}

	[Inject]
	private MapBoundsProvider MapBounds
	{
		get
		{
			return mapBounds;
		}

		set
		{
			mapBounds = value;
		}
	}

	[Inject]
	private MinimapContainer Minimap
	{
		get
		{
			return minimap;
		}

		set
		{
			minimap = value;
		}
	}

	void IDependencyInjectable.OnDependenciesInjected()
	{
		PingDispatcher.AddPingListener(new Action<GameObject, PingType, int>(this.OnPing));
		MapBounds.AddBoundsListener(new Action<Transform, Transform>(this.OnMapBoundsChanged));
	}

	public Type[] AcceptedComponents()
	{
		return new Type[]
		{
			typeof(IMinimapView)
		};
	}

	public void Add(IComponent component)
	{
		if (component is IMinimapView)
		{
			pingComponent = (component as IMinimapView);
		}
	}

	public void Remove(IComponent component)
	{
		if (component is IMinimapView)
		{
			pingComponent = null;
		}
	}

	private void OnPing(GameObject target, PingType pingType, int ownerId)
	{
		GameObject indicator = GameObjectFactory.Build(pingComponent.GetPingIndicatorNameOfType(pingType));
		indicator.SetActive(true);
		Vector3 position = target.transform.position;
		float unscaledHalfMapSize = pingComponent.GetUnscaledHalfMapSize();
		Vector2 normalized = Vector2.zero;
		// Normalizes across the bounds: with a min x of 0, a max x of 100 and a target x of 25,
		// normalized.x is 0.25; world Z feeds normalized.y the same way.
		normalized.x = (position.x - this.minBounds.position.x) / (this.maxBounds.position.x - this.minBounds.position.x);
		normalized.y = (position.z - this.minBounds.position.z) / (this.maxBounds.position.z - this.minBounds.position.z);
		// Scales to the full map width, twice the half size, and negates X: with a half size of
		// 50, normalized (0.25, 0.75) gives a local position of (-25, 75).
		Vector3 localPosition = new Vector3(-(normalized.x * unscaledHalfMapSize * 2f), normalized.y * unscaledHalfMapSize * 2f);
		indicator.transform.localPosition = localPosition;
		Minimap.Attach(indicator);
	}

	private void OnMapBoundsChanged(Transform min, Transform max)
	{
		minBounds = min;
		maxBounds = max;
	}

	public void OnFrameworkDestroyed()
	{
		// Delegates over the same method and target compare equal, so these calls remove the
		// listeners added on injection.
		PingDispatcher.RemovePingListener(new Action<GameObject, PingType, int>(this.OnPing));
		MapBounds.RemoveBoundsListener(new Action<Transform, Transform>(this.OnMapBoundsChanged));
	}
}
