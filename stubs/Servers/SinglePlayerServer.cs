// Stand-in for the game's single-player server: tells a player with no robot so when the player connects.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed class SinglePlayerServer : StandInServer
	{
		public const byte NoRobotFoundEvent = 1;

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
			return false;
		}
	}
}
