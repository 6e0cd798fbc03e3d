using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.DataStructures;

/// <summary>
/// Loads the commander avatars of the players in the coming match, by player: a preset, or the
/// player's own image.
/// </summary>
internal sealed class GetAvatarsRequest : RequestBase<ReadOnlyDictionary<string, AvatarData>>
{
	public GetAvatarsRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 36;
	}

	protected override ReadOnlyDictionary<string, AvatarData> ParseResponse(OperationResponse response)
	{
		Dictionary<string, AvatarData> avatars = new Dictionary<string, AvatarData>();
		foreach (Hashtable info in (Hashtable[])response.Parameters[1])
		{
			bool custom = (bool)info["462408907"];
			CommanderImageDependency image = custom ? new CommanderImageDependency((byte[])info["462394450"], (ImageFormat)(int)info["462394490"]) : new CommanderImageDependency(null, ImageFormat.Png);
			avatars[(string)info["462408886"]] = new AvatarData(new CommanderAvatarDependency(custom, (int)info["462408950"]), image);
		}
		return new ReadOnlyDictionary<string, AvatarData>(avatars);
	}
}
