// Stand-in for the game's social server: the player's social profile, status and the clans of match players.
using System.Collections.Generic;

namespace Servers
{
	public sealed class SocialServer : StandInServer
	{
		readonly PlayerRecord player;

		public SocialServer(PlayerRecord player)
		{
			this.player = player;
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 17:
					player.Status = (string)parameters[3];
					return true;
				case 35:
					answer[1] = new Dictionary<string, byte[]>(player.Clans);
					return true;
				case 24:
					answer[30] = new Dictionary<string, object>(player.SocialProfile);
					return true;
			}
			return false;
		}
	}
}
