using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Fetches the player's platoon and keeps it as the cached platoon status; an answer without a
/// platoon gives an empty status.
/// </summary>
internal sealed class SocialInviteRequest : RequestBase<ClanStatusUpdate>
{
	public SocialInviteRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 40;
	}

	protected override ClanStatusUpdate ParseResponse(OperationResponse response)
	{
		return Cache(response.Parameters);
	}

	/// <summary>
	/// The platoon an answer or a platoon event names (16, leader 17, members 18) becomes the
	/// cached status; a copy is returned.
	/// </summary>
	internal static ClanStatusUpdate Cache(Dictionary<byte, object> parameters)
	{
		ClanStatusUpdate status = new ClanStatusUpdate();
		if (parameters.ContainsKey(16))
			status = new ClanStatusUpdate((string)parameters[16], (string)parameters[17], (ReadyStates[])parameters[18]);
		ClanCache.sharedCache = status;
		return (ClanStatusUpdate)status.Clone();
	}
}
