using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.DataStructures;
using Svelto.ServiceLayer;

/// <summary>
/// Sends the lobby the match preview: each player's preset avatar.
/// </summary>
internal sealed class PreviewMatchRequest : PhotonRequestBase, IServiceRequest<ReadOnlyDictionary<string, AvatarData>>
{
	ReadOnlyDictionary<string, AvatarData> avatars;

	public PreviewMatchRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	/// <summary>
	/// Must be called before the request is built: a null avatars makes BuildOperationRequest throw
	/// on the foreach.
	/// </summary>
	public void Inject(ReadOnlyDictionary<string, AvatarData> commanderAvatars)
	{
		avatars = commanderAvatars;
	}

	protected override byte GetOperationCode()
	{
		return 61;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		// Only each avatar's urlHash goes out, under the same player key.
		Dictionary<string, int> presets = new Dictionary<string, int>();
		foreach (KeyValuePair<string, AvatarData> avatar in avatars)
			presets[avatar.Key] = avatar.Value.commanderAvatar.urlHash;
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, presets } } };
	}
}
