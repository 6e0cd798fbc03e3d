using Simulation.SinglePlayer.PowerConsumption;
using Svelto.ECS;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// An AI bot: which player it is and its power pool.
	/// </summary>
	internal sealed class AIAgentDataComponentsNode : NodeWithID
	{
		public IAIBotIdDataComponent aiBotIdData;
		public IAIPowerConsumptionComponent aiPowerConsumptionComponent;
	}
}
