using System;

/// <summary>
/// Tells its listeners the team data of the match about to start.
/// </summary>
internal sealed class CallbackRegistry
{
	Action<ClanLoadResult> onTeamData = delegate { };

	public void Register(Action<ClanLoadResult> listener)
	{
		onTeamData += listener;
	}

	public void Unregister(Action<ClanLoadResult> listener)
	{
		onTeamData -= listener;
	}

	public void UpdateTeamData(ClanLoadResult teamData)
	{
		onTeamData(teamData);
	}
}
