using System;
using System.Collections.Generic;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// Holds a bot's bonus state; it has attacked nobody yet.
	/// </summary>
	internal sealed class AIBonusComponents : IProtectTeamMateBonusComponent, IDestroyedCubesBonusComponent
	{
		public Dictionary<int, Dictionary<uint, uint>> cachedcubes { get; } = new Dictionary<int, Dictionary<uint, uint>>();
		public int attackedPlayerId { get; set; } = -1;
		public DateTime timestamp { get; set; } = DateTime.MinValue;
		public Dictionary<int, Dictionary<uint, uint>> cachedDestroyedCubes { get; } = new Dictionary<int, Dictionary<uint, uint>>();
	}
}
