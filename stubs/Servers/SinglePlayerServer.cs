// Stand-in for the game's single-player server: tells a player with no robot so when the player connects, and hands out the AI bots' combat stats.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed class SinglePlayerServer : StandInServer
	{
		public const byte NoRobotFoundEvent = 1;
		public const byte LoadDynamicCombatStats = 1;

		/// <summary>
		/// The AI bots' power pool and the share of it they get back each second.
		/// </summary>
		public float AiMaxPower = 1000f;
		public float AiPowerRegenerationPerSecond = 0.1f;

		readonly PlayerRecord player;

		public SinglePlayerServer(PlayerRecord player)
		{
			this.player = player;
		}

		public override void Connected(PhotonPeer client)
		{
			base.Connected(client);
			if (player.RobotCount == 0)
				RaiseEvent(NoRobotFoundEvent, new Dictionary<byte, object>());
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			if (operationCode != LoadDynamicCombatStats)
				return false;
			answer[1] = AiMaxPower;
			answer[2] = AiPowerRegenerationPerSecond;
			return true;
		}
	}
}
