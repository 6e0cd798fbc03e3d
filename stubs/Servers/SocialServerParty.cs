// Stand-in for the game's social server, its platoons: a leader and up to four more, invited or joined, each with a ready state.
using System;
using System.Collections.Generic;

namespace Servers
{
	public sealed partial class SocialServer
	{
		internal sealed class Platoon
		{
			public readonly string Name;
			public readonly string Leader;
			public readonly List<ReadyStates> Members = new List<ReadyStates>();

			public Platoon(string leader)
			{
				Name = leader;
				Leader = leader;
			}

			public ReadyStates Find(string name)
			{
				return Members.Find(member => string.Equals(member.Name, name, StringComparison.OrdinalIgnoreCase));
			}
		}

		const int PlatoonSize = 5;
		long joinCounter;

		/// <summary>
		/// Forms a platoon whose members have all joined.
		/// </summary>
		public void FormPlatoon(string leader, params string[] members)
		{
			Platoon platoon = new Platoon(players[leader].Name);
			Join(platoon, leader, ReadyStates.ReadyState.Ready);
			foreach (string member in members)
				Join(platoon, member, ReadyStates.ReadyState.Ready);
		}

		/// <summary>
		/// Another player invites someone into their platoon, forming it when they have none; the
		/// returning player hears an invite meant for them, or the new member of their platoon.
		/// </summary>
		public void InviteToPlatoon(string from, string to)
		{
			Platoon platoon = players[from].Platoon;
			if (platoon == null)
			{
				platoon = new Platoon(players[from].Name);
				Join(platoon, from, ReadyStates.ReadyState.Ready);
			}
			Join(platoon, to, ReadyStates.ReadyState.Invited);
			if (IsPlayer(to))
				RaiseEvent(3, Invite(platoon, new Dictionary<byte, object>()));
			else if (Caller.Platoon == platoon)
				Tell(4, to);
		}

		public void AcceptPlatoonInvite(string name)
		{
			SocialPlayer member = players[name];
			member.Platoon = member.PartyInvite;
			member.PartyInvite = null;
			member.Platoon.Find(name).Status = ReadyStates.ReadyState.Ready;
			if (Caller.Platoon == member.Platoon && !IsPlayer(name))
				Tell(4, name);
		}

		/// <summary>
		/// A member leaving ends a platoon of two, or one the leader leaves. The returning player
		/// hears a member leave their platoon, and their own leaving.
		/// </summary>
		public void LeavePlatoon(string name)
		{
			Platoon platoon = players[name].Platoon;
			Remove(platoon, name);
			if (platoon.Leader.Equals(name, StringComparison.OrdinalIgnoreCase) || platoon.Members.Count < 2)
				Disband(platoon);
			else if (Caller.Platoon == platoon)
				Tell(5, name);
			if (IsPlayer(name))
				Tell(5, name);
		}

		/// <summary>
		/// A platoon event to the returning player: the player it names, with the platoon they are
		/// in now and its members, if any.
		/// </summary>
		void Tell(byte code, string name)
		{
			RaiseEvent(code, Members(new Dictionary<byte, object> { { 1, players[name].Name } }));
		}

		Dictionary<byte, object> Members(Dictionary<byte, object> parameters)
		{
			if (Caller.Platoon != null)
			{
				parameters[16] = Caller.Platoon.Name;
				parameters[17] = Caller.Platoon.Leader;
				parameters[18] = Caller.Platoon.Members.ToArray();
			}
			return parameters;
		}

		void Join(Platoon platoon, string name, ReadyStates.ReadyState state)
		{
			platoon.Members.Add(new ReadyStates(players[name].Name, state, new CommanderAvatarDependency(false, players[name].AvatarId), new CommanderImageDependency(players[name].CustomAvatar, ImageFormat.Png), ++joinCounter));
			if (state == ReadyStates.ReadyState.Invited)
				players[name].PartyInvite = platoon;
			else
				players[name].Platoon = platoon;
		}

		void Remove(Platoon platoon, string name)
		{
			platoon.Members.Remove(platoon.Find(name));
			if (players[name].Platoon == platoon)
				players[name].Platoon = null;
			if (players[name].PartyInvite == platoon)
				players[name].PartyInvite = null;
		}

		/// <summary>
		/// The returning player hears of it while still in the platoon.
		/// </summary>
		internal void Disband(Platoon platoon)
		{
			bool told = Caller.Platoon == platoon;
			foreach (ReadyStates member in platoon.Members.ToArray())
				Remove(platoon, member.Name);
			if (told)
				RaiseEvent(2, new Dictionary<byte, object> { { 16, platoon.Name } });
		}

		bool IsPlayer(string name)
		{
			return string.Equals(name, player.Name, StringComparison.OrdinalIgnoreCase);
		}
	
		bool AnswerParty(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer, out SocialErrorReason reason)
		{
			reason = SocialErrorReason.STR_SOCIAL_REASON_NONE;
			Platoon platoon = Caller.Platoon;
			switch (operationCode)
			{
				case 40:
					Members(answer);
					return true;
				case 41:
					reason = InviteToPlatoon((string)parameters[1]);
					return true;
				case 42:
				case 43:
					if (platoon == null)
						reason = SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_PLATOON;
					else
						platoon.Find(player.Name).Status = operationCode == 42 ? ReadyStates.ReadyState.InQueue : ReadyStates.ReadyState.Ready;
					return true;
				case 44:
					reason = RemoveFromPlatoon((string)parameters[1]);
					return true;
				case 45:
					if (platoon == null)
						reason = SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_PLATOON;
					else
						LeavePlatoon(player.Name);
					return true;
				case 46:
					if (Caller.PartyInvite != null)
						Invite(Caller.PartyInvite, answer);
					return true;
			}
			return false;
		}

		static Dictionary<byte, object> Invite(Platoon platoon, Dictionary<byte, object> parameters)
		{
			parameters[1] = platoon.Leader;
			parameters[16] = platoon.Name;
			parameters[18] = platoon.Members.Count;
			return parameters;
		}

		/// <summary>
		/// The player's first invite forms their platoon with them as its leader.
		/// </summary>
		SocialErrorReason InviteToPlatoon(string name)
		{
			Platoon platoon = Caller.Platoon;
			if (!players.ContainsKey(name))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_DOES_NOT_EXIST;
			if (IsPlayer(name))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_IS_SELF;
			if (platoon != null && !IsPlayer(platoon.Leader))
				return SocialErrorReason.STR_SOCIAL_REASON_INVITER_NOT_PLATOON_LEADER;
			if (platoon != null && platoon.Members.Count >= PlatoonSize)
				return SocialErrorReason.STR_SOCIAL_REASON_PLATOON_IS_FULL;
			if (platoon != null && platoon.Find(name) != null)
				return SocialErrorReason.STR_SOCIAL_REASON_ALREADY_INVITED;
			if (players[name].Platoon != null || players[name].PartyInvite != null)
				return SocialErrorReason.STR_SOCIAL_REASON_INVITEE_ALREADY_IN_PLATOON;
			InviteToPlatoon(player.Name, name);
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}

		SocialErrorReason RemoveFromPlatoon(string name)
		{
			Platoon platoon = Caller.Platoon;
			if (platoon == null)
				return SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_PLATOON;
			if (!IsPlayer(platoon.Leader))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_PLATOON_LEADER;
			if (IsPlayer(name))
				return SocialErrorReason.STR_SOCIAL_REASON_USER_IS_SELF;
			if (platoon.Find(name) == null)
				return SocialErrorReason.STR_SOCIAL_REASON_THEY_NOT_IN_PLATOON;
			Remove(platoon, name);
			if (platoon.Members.Count < 2)
				Disband(platoon);
			else
				Tell(5, name);
			return SocialErrorReason.STR_SOCIAL_REASON_NONE;
		}
	}
}
