using Simulation.StaticData;
using Svelto.ServiceLayer;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// Loads the AI combat stats.
	/// </summary>
	internal interface ILoadDynamicCombatStatsRequest : IServiceRequest, IAnswerOnComplete<IReadOnlyDynamicCombatStats>
	{
	}
}
