/*
 * Tracks damage dealt to AI bots and sends a protect-teammate bonus request for shooters who hit a
 * bot shortly after it attacked someone else. Nodes register each bot with a BonusTracker and its
 * bonus component, keyed by player id, and record the local player's id. Bus callbacks record each
 * bot's latest attack and feed damage into the bot's tracker, while Tick advances the tracker
 * timers. When a bot is destroyed, its pending requests are sent over the network at once.
 */
using System;
using System.Collections.Generic;
using Network.Events;
using Simulation.SinglePlayer;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.IoC;

internal sealed class ProtectTeamMateBonusEngine : BonusEngineBase, IWaitForFrameworkDestruction, INodesEngine, IDependencyInjectable, INodeEngine<INode>, Svelto.Ticker.ITickable
{
	private int _localPlayerId;
	private Dictionary<int, IProtectTeamMateBonusComponent> _bonusComponents = new Dictionary<int, IProtectTeamMateBonusComponent>();
	private StatPayload _payload = new StatPayload();

	[Inject]
	public EntityChangeNotifier EventBus { private get; set; }

	[Inject]
	public INetworkCommandSender NetworkSender { private get; set; }

	Type[] INodesEngine.AcceptedNodes()
	{
		return new Type[] { typeof(PlayerTargetNode), typeof(AIAgentDataComponentsNode) };
	}

	void INodeEngine<INode>.Add(INode node)
	{
		if (node is AIAgentDataComponentsNode)
		{
			var aiNode = node as AIAgentDataComponentsNode;
			// Both Add calls throw ArgumentException if the same bot id is registered twice.
			trackers.Add(aiNode.aiBotIdData.playerId, new BonusTracker(aiNode.protectTeamMateBonusComponent.cachedcubes, -1f));
			_bonusComponents.Add(aiNode.aiBotIdData.playerId, aiNode.protectTeamMateBonusComponent);
		}
		else if (node is PlayerTargetNode)
		{
			_localPlayerId = (node as PlayerTargetNode).playerTargetGameObjectComponent.playerId;
		}
	}

	void INodeEngine<INode>.Remove(INode node)
	{
		if (node is AIAgentDataComponentsNode)
		{
			var aiNode = node as AIAgentDataComponentsNode;
			trackers.Remove(aiNode.aiBotIdData.playerId);
			_bonusComponents.Remove(aiNode.aiBotIdData.playerId);
		}
	}

	void IDependencyInjectable.OnDependenciesInjected()
	{
		EventBus.AddChangedCallback(OnPlayerAttacked);
		EventBus.AddPlayerAddedCallback(OnPlayerDamaged);
		OnEngineReady();
	}

	void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
	{
		EventBus.RemoveChangedCallback(OnPlayerAttacked);
		EventBus.RemovePlayerAddedCallback(OnPlayerDamaged);
		OnEngineDestroyed();
	}

	protected override void ProcessPendingRequests(Dictionary<int, Dictionary<uint, uint>> pendingRequests)
	{
		// The same payload instance is refilled for every send, and the pending dictionary is
		// emptied after sending.
		_payload.SetData(pendingRequests);
		NetworkSender.SendNetworkCommand(NetworkEvent.ProtectTeamMateBonusRequest, _payload);
		pendingRequests.Clear();
	}

	private void OnPlayerDamaged(int shooterId, int targetId, FasterList<ChunkDamageInfo> damage, bool destroyed)
	{
		// targetId must be a registered bot, or these lookups throw KeyNotFoundException. Damage
		// counts only from a shooter other than the bot's last target and within 10 seconds of
		// that attack: if the bot attacks player 5 at t=0, player 7 hitting it at t=4 counts, but
		// a hit at t=12, or from player 5 at t=4, does not.
		BonusTracker tracker = trackers[targetId];
		Dictionary<int, Dictionary<uint, uint>> pendingRequests = tracker.GetPendingRequests();
		IProtectTeamMateBonusComponent component = _bonusComponents[targetId];

		if (component.attackedPlayerId != shooterId)
		{
			if ((DateTime.UtcNow - component.timestamp).TotalSeconds < 10d)
			{
				AccumulateDamage(shooterId, damage, pendingRequests);
			}
		}

		if (destroyed)
		{
			ProcessPendingRequests(pendingRequests);
			ResetTracker(tracker);
			// MinValue makes the elapsed time huge, which closes the 10-second window until the
			// bot attacks again.
			_bonusComponents[targetId].timestamp = DateTime.MinValue;
		}
		else if (tracker.GetTimer() < 0f)
		{
			StartTimer(tracker);
		}
	}

	private void OnPlayerAttacked(int attackerId, int targetId)
	{
		// The first id is the attacker and the second the one it hit. Attacks by the local player
		// are ignored; any other attacker must be a registered bot or the lookup throws. The bot
		// keeps whom it attacked, so damage from that player earns no protect bonus.
		if (attackerId != _localPlayerId)
		{
			IProtectTeamMateBonusComponent component = _bonusComponents[attackerId];
			component.attackedPlayerId = targetId;
			component.timestamp = DateTime.UtcNow;
		}
	}

	void Svelto.Ticker.ITickable.Tick(float deltaTime)
	{
		UpdateTimers(deltaTime);
	}
}
