// Stand-in for the game's social server, its clans: name, description, type, avatar, members with ranks, and invites.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed partial class SocialServer
	{
		/// <summary>
		/// Members keep the order they joined in; ranks are SocialServer's: 0 member, 1 officer,
		/// 2 leader. A closed clan takes only the players it invited.
		/// </summary>
		public sealed class Clan
		{
			public readonly string Name;
			public string Description = string.Empty;
			public bool Closed;
			public byte[] Avatar;
			public readonly List<string> Members = new List<string>();
			public readonly Dictionary<string, int> Ranks = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			public readonly HashSet<string> Invited = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			public Clan(string name, byte[] avatar)
			{
				Name = name;
				Avatar = avatar;
			}
		}

		public const int ClanSize = 50;
		const int MemberRank = 0, OfficerRank = 1, LeaderRank = 2;
		readonly Dictionary<string, Clan> clans = new Dictionary<string, Clan>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The match players' clans lead by "mate", the player an officer of the first; "rival" leads
		/// a closed clan.
		/// </summary>
		void StartClans()
		{
			foreach (KeyValuePair<string, byte[]> clan in player.Clans)
			{
				AddClan(clan.Key, clan.Value, "mate");
				JoinClan(clans[clan.Key], player.Name, OfficerRank);
			}
			AddClan("closed", new byte[] { 9 }, "rival").Closed = true;
		}

		public Clan GetClan(string name)
		{
			Clan clan;
			return clans.TryGetValue(name, out clan) ? clan : null;
		}

		public Clan AddClan(string name, byte[] avatar, string leader)
		{
			Clan clan = clans[name] = new Clan(name, avatar);
			JoinClan(clan, leader, LeaderRank);
			return clan;
		}

		void JoinClan(Clan clan, string name, int rank)
		{
			clan.Members.Add(players[name].Name);
			clan.Ranks[name] = rank;
			clan.Invited.Remove(name);
			players[name].Clan = clan.Name;
		}

		/// <summary>
		/// The last leader to leave hands the clan to the highest-ranked member who joined first; a
		/// clan left empty is gone.
		/// </summary>
		void LeaveClan(Clan clan, string name)
		{
			clan.Members.RemoveAll(member => string.Equals(member, name, StringComparison.OrdinalIgnoreCase));
			clan.Ranks.Remove(name);
			players[name].Clan = null;
			if (clan.Members.Count == 0)
			{
				clans.Remove(clan.Name);
				return;
			}
			if (clan.Ranks.ContainsValue(LeaderRank))
				return;
			string heir = clan.Members[0];
			foreach (string member in clan.Members)
				if (clan.Ranks[member] > clan.Ranks[heir])
					heir = member;
			clan.Ranks[heir] = LeaderRank;
		}

		/// <summary>
		/// A clan's leader or officer removes someone; the returning player hears it when it was
		/// them.
		/// </summary>
		public void RemoveFromClan(string clanName, string name)
		{
			LeaveClan(clans[clanName], name);
			if (IsPlayer(name))
				RaiseEvent(7, new Dictionary<byte, object>());
		}

		bool AnswerClan(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer, out SocialErrorReason reason)
		{
			reason = SocialErrorReason.STR_SOCIAL_REASON_NONE;
			Clan own = Caller.Clan == null ? null : clans[Caller.Clan];
			switch (operationCode)
			{
				case 33:
					if (!parameters.ContainsKey(31))
						ClanData(own, answer);
					else if (GetClan((string)parameters[31]) == null)
						reason = SocialErrorReason.STR_SOCIAL_REASON_CLAN_NOT_FOUND;
					else
						ClanData(GetClan((string)parameters[31]), answer);
					return true;
				case 30:
					reason = CreateClan((string)parameters[31], (string)parameters[32], (int)parameters[34], answer);
					return true;
				case 31:
					reason = JoinClan((string)parameters[31], answer);
					return true;
				case 32:
					if (own == null)
						reason = SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_CLAN;
					else
						LeaveClan(own, player.Name);
					return true;
				case 37:
					reason = MemberAction(own, (string)parameters[1], (int)parameters[2], answer);
					return true;
				case 36:
					List<Hashtable> avatars = new List<Hashtable>();
					foreach (string name in player.MatchPlayers)
						avatars.Add(PlayerInfo(players[name]));
					answer[1] = avatars.ToArray();
					return true;
			}
			return false;
		}

		/// <summary>
		/// No clan answers nothing.
		/// </summary>
		void ClanData(Clan clan, Dictionary<byte, object> answer)
		{
			if (clan == null)
				return;
			List<Hashtable> members = new List<Hashtable>();
			foreach (string name in clan.Members)
				members.Add(new Hashtable { { "name", name }, { "rank", clan.Ranks[name] }, { "pending", false }, { "online", players[name].Online } });
			foreach (string name in clan.Invited)
				members.Add(new Hashtable { { "name", players[name].Name }, { "rank", MemberRank }, { "pending", true }, { "online", players[name].Online } });
			answer[31] = clan.Name;
			answer[32] = clan.Description;
			answer[33] = clan.Avatar;
			answer[34] = clan.Closed ? 1 : 0;
			answer[36] = members.ToArray();
		}

		SocialErrorReason CreateClan(string name, string description, int type, Dictionary<byte, object> answer)
		{
			if (Caller.Clan != null)
				return SocialErrorReason.STR_SOCIAL_REASON_ALREADY_IN_CLAN;
			if (string.IsNullOrEmpty(name) || name.Trim() != name)
				return SocialErrorReason.STR_SOCIAL_REASON_INVALID_CLAN_NAME;
			if (clans.ContainsKey(name))
				return SocialErrorReason.STR_SOCIAL_REASON_CLAN_ALREADY_EXISTS;
			Clan clan = AddClan(name, null, player.Name);
			clan.Description = description;
			clan.Closed = type == 1;
			answer[31] = clan.Name;
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		SocialErrorReason JoinClan(string name, Dictionary<byte, object> answer)
		{
			Clan clan = GetClan(name);
			if (clan == null)
				return SocialErrorReason.STR_SOCIAL_REASON_CLAN_NOT_FOUND;
			if (Caller.Clan != null)
				return SocialErrorReason.STR_SOCIAL_REASON_ALREADY_IN_CLAN;
			if (clan.Members.Count >= ClanSize)
				return SocialErrorReason.STR_SOCIAL_REASON_CLAN_FULL;
			if (clan.Closed && !clan.Invited.Contains(player.Name))
				return SocialErrorReason.STR_SOCIAL_REASON_CLAN_INVITE_NOT_FOUND;
			JoinClan(clan, player.Name, MemberRank);
			ClanData(clan, answer);
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		/// <summary>
		/// Actions: 0 promote, 1 demote, 2 remove. Only a higher rank acts on a member, and only the
		/// leader promotes; promoting an officer hands over the lead.
		/// </summary>
		SocialErrorReason MemberAction(Clan clan, string name, int action, Dictionary<byte, object> answer)
		{
			if (clan == null)
				return SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_CLAN;
			if (!clan.Ranks.ContainsKey(name))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_FOUND_IN_CLAN;
			int own = clan.Ranks[player.Name], theirs = clan.Ranks[name];
			if (own <= theirs || action == 0 && own != LeaderRank || action == 1 && theirs == MemberRank)
				return SocialErrorReason.STR_SOCIAL_REASON_CLAN_RANK_TOO_LOW;
			if (action == 2)
				LeaveClan(clan, name);
			else if ((clan.Ranks[name] = theirs + (action == 0 ? 1 : -1)) == LeaderRank)
				clan.Ranks[player.Name] = OfficerRank;
			ClanData(clan, answer);
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}
	}
}
