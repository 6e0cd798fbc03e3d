// Stand-in for the game's social server, its clans: name, description, type, avatar, members with ranks, and invites.
using System;
using System.Collections.Generic;

namespace Servers
{
	public sealed partial class SocialServer
	{
		internal sealed class Clan
		{
			public readonly string Name;
			public byte[] Avatar;

			public Clan(string name, byte[] avatar)
			{
				Name = name;
				Avatar = avatar;
			}
		}

		readonly Dictionary<string, Clan> clans = new Dictionary<string, Clan>(StringComparer.OrdinalIgnoreCase);

		void StartClans()
		{
		}

		bool AnswerClan(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer, out SocialErrorReason reason)
		{
			reason = SocialErrorReason.STR_SOCIAL_REASON_NONE;
			return false;
		}
	}
}
