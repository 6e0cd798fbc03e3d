using Simulation.SinglePlayer.PowerConsumption;
using Svelto.ECS;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// An AI bot: which player it is, its power pool and its bonus state.
	/// </summary>
	internal sealed class AIAgentDataComponentsNode : NodeWithID
	{
		public IAIBotIdDataComponent aiBotIdData;
		public IAIPowerConsumptionComponent aiPowerConsumptionComponent;
		public IProtectTeamMateBonusComponent protectTeamMateBonusComponent;
		public IDestroyedCubesBonusComponent destroyedCubesBonusComponent;
	}
}
