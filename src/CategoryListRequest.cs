using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Fetches the names the player ignores, upper-cased as the server keeps them.
/// </summary>
internal sealed class CategoryListRequest : RequestBase<HashSet<string>>
{
	public CategoryListRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 1;
	}

	protected override HashSet<string> ParseResponse(OperationResponse response)
	{
		return new HashSet<string>((string[])response.Parameters[1]);
	}
}
