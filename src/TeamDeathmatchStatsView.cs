using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team deathmatch stats on the HUD: the kill limit, each side's kills shown, and whether the
/// next kill wins.
/// </summary>
internal sealed class TeamDeathmatchStatsView : MonoBehaviour
{
	public UILabel killLimitLabel;
	public UILabel ownKillsLabel;
	public UILabel otherKillsLabel;
	public GameObject nextTeamWins;

	public void SetKillLimit(int killLimit)
	{
		killLimitLabel.text = killLimit.ToString();
	}

	public void UpdateStats(bool isLocal, int kills)
	{
		(isLocal ? ownKillsLabel : otherKillsLabel).text = kills.ToString();
	}

	public void SetNextTeamWins()
	{
		nextTeamWins.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
