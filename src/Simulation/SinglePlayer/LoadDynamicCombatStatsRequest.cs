using System;
using ExitGames.Client.Photon;
using Simulation.StaticData;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// Asks the single-player server for the AI combat stats: the power pool under parameter 1 and
	/// its refill rate per second under 2.
	/// </summary>
	internal sealed class LoadDynamicCombatStatsRequest : PhotonRequestBase2<IReadOnlyDynamicCombatStats>, ILoadDynamicCombatStatsRequest
	{
		public LoadDynamicCombatStatsRequest() : base(string.Empty, string.Empty, 0)
		{
		}

		protected override ServiceConnection Connection
		{
			get { return ServiceConnection.SinglePlayer; }
		}

		protected override byte GetOperationCode()
		{
			return 1;
		}

		protected override IReadOnlyDynamicCombatStats ParseResponse(OperationResponse response)
		{
			return new DynamicCombatStats(Convert.ToSingle(response.Parameters[1]), Convert.ToSingle(response.Parameters[2]));
		}
	}
}
