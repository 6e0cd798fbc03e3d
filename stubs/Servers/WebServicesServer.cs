// Stand-in for the game's web-services server: the real clock, the player's startup data, tutorial state, account, stats and saved changes.
using System;
using System.Collections.Generic;

namespace Servers
{
	public sealed partial class WebServicesServer : StandInServer
	{
		public const byte ServerTime = 1;
		public const byte StartupData = 2;
		public const byte TutorialState = 3;

		readonly PlayerRecord player;

		public WebServicesServer(PlayerRecord player)
		{
			this.player = player;
		}

		public PlayerRecord Record
		{
			get { return player; }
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
				case 4:
					player.SavedChanges.AddRange((int[])parameters[1]);
					return true;
				case 5:
					answer[1] = player.Name;
					return true;
				case 62:
					answer[70] = new ExitGames.Client.Photon.Hashtable { { "462355964", player.Stats[0] }, { "462355743", player.Stats[1] }, { "462355774", player.Stats[2] }, { "462355799", player.Stats[3] } };
					return true;
			}
			return AnswerShop(operationCode, parameters, answer);
		}
	}
}
