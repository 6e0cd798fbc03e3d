using UnityEngine;

/// <summary>
/// Checks and texts the social interface shares: player names, party invites and error messages.
/// </summary>
internal static class SocialTextUtility
{
	/// <summary>
	/// True when child is parent itself or sits anywhere below it.
	/// </summary>
	public static bool IsParentOf(Transform parent, Transform child)
	{
		for (Transform at = child; (object)at != null; at = at.parent)
			if (at == parent)
				return true;
		return false;
	}

	/// <summary>
	/// Trims the name in place; an empty name is refused with its error text.
	/// </summary>
	public static bool ValidateName(ref string name, out string error)
	{
		name = name == null ? string.Empty : name.Trim();
		error = name.Length == 0 ? GetErrorMessage(name, SocialErrorReason.STR_SOCIAL_REASON_INVALID_USERNAME) : string.Empty;
		return name.Length > 0;
	}

	/// <summary>
	/// Whether the local player may invite name into the party the status describes: not
	/// themselves, not someone already in it, not into a full party of five, and only as its
	/// leader.
	/// </summary>
	public static SocialErrorReason ValidateInvite(ClanStatusUpdate status, string name, out string error)
	{
		SocialErrorReason reason = SocialErrorReason.STR_SOCIAL_REASON_NONE;
		if (string.Compare(name, Authentication.User.Instance().Username, true) == 0)
			reason = SocialErrorReason.STR_SOCIAL_REASON_USER_IS_SELF;
		else if (status.IsInParty(name))
			reason = SocialErrorReason.STR_SOCIAL_REASON_ALREADY_INVITED;
		else if (status.GetMemberCount() >= 5)
			reason = SocialErrorReason.STR_SOCIAL_REASON_PLATOON_IS_FULL;
		else if (!status.CanInvite())
			reason = SocialErrorReason.STR_SOCIAL_REASON_INVITER_NOT_PLATOON_LEADER;
		error = reason == SocialErrorReason.STR_SOCIAL_REASON_NONE ? string.Empty : GetErrorMessage(name, reason);
		return reason;
	}

	/// <summary>
	/// The reason's text with the player's name in place of {USERNAME}.
	/// </summary>
	public static string GetErrorMessage(string name, SocialErrorReason reason)
	{
		return StringTableBase<StringTable>.Instance.GetString(reason.ToString()).Replace("{USERNAME}", name);
	}
}
