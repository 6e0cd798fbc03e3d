/*
 * Batches cubes destroyed on AI agents into bonus requests sent over the network. Each agent node
 * that enters the engine gets a BonusTracker keyed by its player id. Destruction callbacks from
 * the injected notifier accumulate damage into that tracker's pending requests. The pending
 * requests are sent at once when the bot is destroyed; otherwise they are left to the base timer
 * logic, which Tick advances. Removing the node resets the tracker and drops the entry.
 */
using System.Collections.Generic;
using Svelto.DataStructures;
using Svelto.IoC;
using Network.Events;
using Svelto.ECS;
using Svelto.Context;
using Svelto.Ticker;
using Simulation.SinglePlayer;
using Type = System.Type;

    internal sealed class DestroyedCubesBonusEngine : BonusEngineBase, IWaitForFrameworkDestruction, IEngine, INodesEngine, IDependencyInjectable, INodeEngine<INode>, ITickable, ITickableBase
    {
        private EntityChangeNotifier _context;

        private INetworkCommandSender _eventSender;

        /// <summary>
        /// One payload instance is reused for every request.
        /// </summary>
        private StatPayload _payload = new StatPayload();

        /// <summary>
        /// Only AIAgentDataComponentsNode is routed here, and the as-casts in Add and Remove check
        /// for that type as well.
        /// </summary>
        Type[] INodesEngine.AcceptedNodes()
        {
            return new Type[]
            {
                typeof(AIAgentDataComponentsNode)
            };
        }

        void INodeEngine<INode>.Add(INode node)
        {
            AIAgentDataComponentsNode agentNode = node as AIAgentDataComponentsNode;
            if (agentNode != null)
            {
                // The timer starts at -1, so the first damage event for this agent starts it.
                trackers.Add(agentNode.aiBotIdData.playerId, new BonusTracker(agentNode.destroyedCubesBonusComponent.cachedDestroyedCubes, -1f));
            }
        }

        /// <summary>
        /// Any pending cubes in the history are handed to ResetTracker before the entry is dropped, so
        /// nothing cached is lost when the agent leaves.
        /// </summary>
        void INodeEngine<INode>.Remove(INode node)
        {
            AIAgentDataComponentsNode agentNode = node as AIAgentDataComponentsNode;
            if (agentNode != null)
            {
                BonusTracker history;
                if (trackers.TryGetValue(agentNode.aiBotIdData.playerId, out history))
                {
                    ResetTracker(history);
                }
                trackers.Remove(agentNode.aiBotIdData.playerId);
            }
        }

        void IDependencyInjectable.OnDependenciesInjected()
        {
            // Subscription and OnEngineReady happen only once dependencies exist;
            // OnFrameworkDestroyed undoes both in the same order.
            Context.AddPlayerAddedCallback(OnCubesDestroyed);
            OnEngineReady();
        }

        void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
        {
            Context.RemovePlayerAddedCallback(OnCubesDestroyed);
            OnEngineDestroyed();
        }

        [Inject]
        public EntityChangeNotifier Context
        {
            private get { return _context; }
            set { _context = value; }
        }

        [Inject]
        public INetworkCommandSender EventSender
        {
            private get { return _eventSender; }
            set { _eventSender = value; }
        }

        /// <summary>
        /// Expects playerId to already have a tracker from Add. AccumulateDamage merges the new
        /// cubes, keyed with shooterId, into that tracker's pending dictionary.
        /// </summary>
        private void OnCubesDestroyed(int shooterId, int playerId, FasterList<ChunkDamageInfo> destroyedCubes, bool destroyed)
        {
            BonusTracker history = trackers[playerId];
            Dictionary<int, Dictionary<uint, uint>> cachedDestroyedCubes = history.GetPendingRequests();
            AccumulateDamage(shooterId, destroyedCubes, cachedDestroyedCubes);
            // A destroyed bot sends the accumulated cubes at once; otherwise a negative timer value
            // means no flush is pending yet, so StartTimer is called.
            if (destroyed)
            {
                ProcessPendingRequests(cachedDestroyedCubes);
                ResetTracker(history);
            }
            else if (history.GetTimer() < 0f)
            {
                StartTimer(history);
            }
        }

        /// <summary>
        /// Sends all pending cubes as one DestroyCubesBonusRequest, then clears the dictionary so
        /// the same cubes are not sent twice.
        /// </summary>
        protected override void ProcessPendingRequests(Dictionary<int, Dictionary<uint, uint>> cachedDestroyedCubes)
        {
            _payload.SetData(cachedDestroyedCubes);
            EventSender.SendNetworkCommand(NetworkEvent.DestroyCubesBonusRequest, _payload);
            cachedDestroyedCubes.Clear();
        }

        /// <summary>
        /// Tick only passes the elapsed seconds to the base UpdateTimers.
        /// </summary>
        void ITickable.Tick(float deltaSec)
        {
            UpdateTimers(deltaSec);
        }
    }
