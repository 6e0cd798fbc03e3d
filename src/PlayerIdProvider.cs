using System.Collections.Generic;

/// <summary>
/// The data of the players of the current match, by name.
/// </summary>
internal sealed class PlayerIdProvider
{
	Dictionary<string, PlayerDataDependency> players = new Dictionary<string, PlayerDataDependency>();

	public void SetPlayerDataDependency(Dictionary<string, PlayerDataDependency> dependencies)
	{
		players = dependencies;
	}
}
