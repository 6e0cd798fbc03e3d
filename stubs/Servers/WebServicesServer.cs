// Stand-in for the game's web-services server: the real clock, the player's startup data and tutorial state.
using System;
using System.Collections.Generic;

namespace Servers
{
	public sealed class WebServicesServer : StandInServer
	{
		public const byte ServerTime = 1;
		public const byte StartupData = 2;
		public const byte TutorialState = 3;

		readonly PlayerRecord player;

		public WebServicesServer(PlayerRecord player)
		{
			this.player = player;
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case ServerTime:
					answer[1] = DateTime.UtcNow.Ticks;
					return true;
				case StartupData:
					answer[1] = player.StartupConfig != null;
					answer[2] = player.StartupConfig;
					return true;
				case TutorialState:
					answer[1] = player.TutorialCompleted;
					return true;
			}
			return false;
		}
	}
}
