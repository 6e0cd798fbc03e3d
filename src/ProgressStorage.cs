using System.Collections;
using UnityEngine;
using Svelto.Context;
using Svelto.IoC;

/// <summary>
/// The progress the game stores on this machine, in the player's preferences; and what the local
/// player's targeting works with: the world switch, entity and match events, the
/// battle's targets, the targeting state and the damage requests it sends.
/// </summary>
internal abstract class ProgressStorage : IWaitForFrameworkDestruction, IDependencyInjectable
{
	protected DamageRequest damageRequest;

	[Inject]
	internal IWorldSwitchController worldSwitching { get; set; }

	[Inject]
	internal EntityChangeNotifier entityEvents { get; set; }

	[Inject]
	internal MessageBus messageBus { get; set; }

	[Inject]
	internal TargetRegistry targetLookup { get; set; }

	[Inject]
	internal TargetingState targetingState { get; set; }

	[Inject]
	internal INetworkCommandSender networkSender { get; set; }

	public void ResetProgress()
	{
		PlayerPrefs.DeleteAll();
	}

	public abstract void OnDependenciesInjected();

	public abstract void OnFrameworkDestroyed();

	protected DamageRequest CreateDamageRequest()
	{
		return new DamageRequest(networkSender);
	}

	/// <summary>
	/// Across a world switch the target is dropped and the damage batch ends.
	/// </summary>
	protected IEnumerator CreateSwitchTask()
	{
		targetingState.ClearTarget();
		targetingState.EndDamageBatch();
		yield break;
	}
}
