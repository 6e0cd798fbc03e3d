// Stand-in for the game's social server: players with their friends, invites, ignore lists, clans and platoons; the player's social profile and status; the clans of match players.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	/// <summary>
	/// Knows the returning player and three others: "mate" is the player's friend, "rival" has
	/// invited the player, "scout" is a stranger. An operation that breaks a social rule answers
	/// the reason's code (SocialErrorReason).
	/// </summary>
	public sealed partial class SocialServer : StandInServer
	{
		public sealed class SocialPlayer
		{
			public readonly string Name;
			public readonly HashSet<string> Friends = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			public readonly HashSet<string> InvitesSent = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			public readonly HashSet<string> Ignored = new HashSet<string>();
			public int AvatarId;
			public byte[] CustomAvatar;
			public string Clan;
			public bool Online;
			internal Platoon Platoon;
			internal Platoon PartyInvite;

			public SocialPlayer(string name)
			{
				Name = name;
			}
		}

		readonly PlayerRecord player;
		readonly Dictionary<string, SocialPlayer> players = new Dictionary<string, SocialPlayer>(StringComparer.OrdinalIgnoreCase);

		public SocialServer(PlayerRecord player)
		{
			this.player = player;
			foreach (string name in new[] { player.Name, "mate", "rival", "scout" })
				players[name] = new SocialPlayer(name);
			players[player.Name].Online = players["mate"].Online = true;
			players["mate"].AvatarId = 3;
			players["mate"].CustomAvatar = new byte[] { 1, 2, 3 };
			MakeFriends(player.Name, "mate");
			players["rival"].InvitesSent.Add(player.Name);
			StartClans();
		}

		public SocialPlayer this[string name]
		{
			get { return players[name]; }
		}

		public SocialPlayer AddPlayer(string name)
		{
			return players[name] = new SocialPlayer(name);
		}

		public void MakeFriends(string first, string second)
		{
			players[first].Friends.Add(second);
			players[second].Friends.Add(first);
			players[first].InvitesSent.Remove(second);
			players[second].InvitesSent.Remove(first);
		}

		/// <summary>
		/// Another player invites someone to be friends; the returning player hears an invite meant
		/// for them.
		/// </summary>
		public void InviteFriend(string from, string to)
		{
			players[from].InvitesSent.Add(to);
			if (IsPlayer(to))
				RaiseEvent(6, new Dictionary<byte, object> { { 1, players[from].Name } });
		}

		/// <summary>
		/// Another player ends a friendship; the returning player hears it when it was theirs.
		/// </summary>
		public void RemoveFriend(string by, string friend)
		{
			players[by].Friends.Remove(friend);
			players[friend].Friends.Remove(by);
			if (IsPlayer(friend))
				RaiseEvent(1, new Dictionary<byte, object> { { 1, by } });
		}

		SocialPlayer Caller
		{
			get { return players[player.Name]; }
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 17:
					player.Status = (string)parameters[3];
					return true;
				case 35:
					Dictionary<string, byte[]> matchClans = new Dictionary<string, byte[]>();
					Dictionary<string, string> clanNames = new Dictionary<string, string>();
					foreach (string name in player.MatchPlayers)
						if (players[name].Clan != null)
						{
							matchClans[name] = clans[players[name].Clan].Avatar;
							clanNames[name] = players[name].Clan;
						}
					answer[1] = matchClans;
					answer[31] = clanNames;
					return true;
				case 24:
					answer[30] = new Dictionary<string, object>(player.SocialProfile);
					return true;
			}
			return false;
		}

		protected override short AnswerWithCode(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			SocialErrorReason reason;
			switch (operationCode)
			{
				case 0: reason = InviteFriend((string)parameters[1], answer); break;
				case 1: reason = IgnoreList(answer); break;
				case 2: reason = Ignore((string)parameters[1], true, answer); break;
				case 3: reason = Ignore((string)parameters[1], false, answer); break;
				case 4: reason = FriendList(parameters.ContainsKey(46) ? (string)parameters[46] : null, answer); break;
				default:
					if (!AnswerParty(operationCode, parameters, answer, out reason) && !AnswerClan(operationCode, parameters, answer, out reason))
						return base.AnswerWithCode(operationCode, parameters, answer);
					break;
			}
			return (short)reason;
		}

		/// <summary>
		/// A friend is looked up again without a new invite; an invite to someone who invited the
		/// player makes them friends.
		/// </summary>
		SocialErrorReason InviteFriend(string name, Dictionary<byte, object> answer)
		{
			SocialPlayer target;
			if (!players.TryGetValue(name, out target))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_DOES_NOT_EXIST;
			if (target == Caller)
				return SocialErrorReason.STR_SOCIAL_REASON_USER_IS_SELF;
			if (target.InvitesSent.Contains(player.Name))
				MakeFriends(player.Name, target.Name);
			else if (!Caller.Friends.Contains(target.Name))
				Caller.InvitesSent.Add(target.Name);
			answer[1] = target.Name;
			answer[9] = PlayerInfo(target);
			if (target.Clan != null)
			{
				answer[31] = target.Clan;
				answer[33] = clans[target.Clan].Avatar;
			}
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		/// <summary>
		/// Friends, invites the player sent and invites waiting for the player, with each one's
		/// avatar and the avatars of their clans, in one page.
		/// </summary>
		SocialErrorReason FriendList(string owner, Dictionary<byte, object> answer)
		{
			SocialPlayer of = owner == null ? Caller : players[owner];
			List<Friend> friends = new List<Friend>();
			foreach (string name in of.Friends)
				friends.Add(ListEntry(name, FriendInviteStatus.Accepted));
			foreach (string name in of.InvitesSent)
				friends.Add(ListEntry(name, FriendInviteStatus.InviteSent));
			foreach (SocialPlayer other in players.Values)
				if (other.InvitesSent.Contains(of.Name))
					friends.Add(ListEntry(other.Name, FriendInviteStatus.InvitePending));
			List<Hashtable> infos = new List<Hashtable>();
			Hashtable clanAvatars = new Hashtable();
			foreach (Friend friend in friends)
			{
				infos.Add(PlayerInfo(players[friend.Name]));
				if (friend.ClanName != null)
					clanAvatars[friend.ClanName] = clans[friend.ClanName].Avatar;
			}
			answer[5] = friends.ToArray();
			answer[9] = infos.ToArray();
			answer[33] = clanAvatars;
			answer[47] = friends.Count;
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		Friend ListEntry(string name, FriendInviteStatus status)
		{
			Friend friend = new Friend(players[name].Name, status);
			friend.ClanName = players[name].Clan;
			return friend;
		}

		static Hashtable PlayerInfo(SocialPlayer of)
		{
			Hashtable info = new Hashtable();
			info["462408886"] = of.Name;
			info["462408907"] = of.CustomAvatar != null;
			info["462408950"] = of.AvatarId;
			if (of.CustomAvatar != null)
			{
				info["462394450"] = of.CustomAvatar;
				info["462394490"] = (int)ImageFormat.Png;
			}
			return info;
		}

		SocialErrorReason IgnoreList(Dictionary<byte, object> answer)
		{
			answer[1] = new List<string>(Caller.Ignored).ToArray();
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		/// <summary>
		/// Names are kept upper-cased. A refused change is still an answer: not valid, with the
		/// reason's name as its message.
		/// </summary>
		SocialErrorReason Ignore(string name, bool ignore, Dictionary<byte, object> answer)
		{
			SocialErrorReason refused = SocialErrorReason.STR_SOCIAL_REASON_NONE;
			if (!players.ContainsKey(name))
				refused = SocialErrorReason.STR_SOCIAL_REASON_USER_DOES_NOT_EXIST;
			else if (ignore && players[name] == Caller)
				refused = SocialErrorReason.STR_SOCIAL_REASON_USER_IS_SELF;
			else if (ignore ? !Caller.Ignored.Add(name.ToUpperInvariant()) : !Caller.Ignored.Remove(name.ToUpperInvariant()))
				refused = SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR;
			answer[2] = refused == SocialErrorReason.STR_SOCIAL_REASON_NONE;
			answer[3] = refused == SocialErrorReason.STR_SOCIAL_REASON_NONE ? string.Empty : refused.ToString();
			return IgnoreList(answer);
		}
	}
}
