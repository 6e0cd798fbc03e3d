using System;
using System.Collections.Generic;

/// <summary>
/// The player's platoon (party) as the social server last told it: its name, leader and members
/// with their ready states, none when the player is in no platoon; and the social status of the
/// player's mates, by name.
/// </summary>
internal sealed class ClanStatusUpdate : ICloneable
{
	readonly Dictionary<string, string> statuses = new Dictionary<string, string>();
	readonly string name;
	readonly string leader;
	readonly ReadyStates[] members;

	public ClanStatusUpdate() : this(null, null, new ReadyStates[0])
	{
	}

	public ClanStatusUpdate(string name, string leader, ReadyStates[] members)
	{
		this.name = name;
		this.leader = leader;
		this.members = members;
	}

	public string GetStatus(string member)
	{
		string status;
		return statuses.TryGetValue(member, out status) ? status : null;
	}

	public void SetStatus(string member, string status)
	{
		statuses[member] = status;
	}

	public bool IsValid()
	{
		return name != null;
	}

	public string GetName()
	{
		return name;
	}

	public string GetLeaderName()
	{
		return leader;
	}

	public ReadyStates[] GetMembers()
	{
		return members;
	}

	/// <summary>
	/// Invited players count as members.
	/// </summary>
	public int GetMemberCount()
	{
		return members.Length;
	}

	public bool IsInParty()
	{
		return members.Length > 0;
	}

	public bool IsInParty(string player)
	{
		foreach (ReadyStates member in members)
			if (string.Compare(member.Name, player, true) == 0)
				return true;
		return false;
	}

	/// <summary>
	/// A player in no platoon may invite, and so may a platoon's leader.
	/// </summary>
	public bool CanInvite()
	{
		return !IsInParty() || string.Compare(leader, Authentication.User.Instance().Username, true) == 0;
	}

	/// <summary>
	/// The platoon is queued once any member is in the queue.
	/// </summary>
	public bool IsPartyQueued()
	{
		foreach (ReadyStates member in members)
			if (member.Status == ReadyStates.ReadyState.InQueue)
				return true;
		return false;
	}

	public object Clone()
	{
		ClanStatusUpdate copy = new ClanStatusUpdate(name, leader, (ReadyStates[])members.Clone());
		foreach (KeyValuePair<string, string> entry in statuses)
			copy.statuses[entry.Key] = entry.Value;
		return copy;
	}
}
