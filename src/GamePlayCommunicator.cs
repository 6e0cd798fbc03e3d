using UnityEngine;

/// <summary>
/// Tells the game what the local player does to the match.
/// </summary>
internal static class GamePlayCommunicator
{
	/// <summary>
	/// The local player leaves the match; with no menu scene to go back to in this host, the game
	/// ends.
	/// </summary>
	public static void LocalQuitMatch()
	{
		Application.Quit();
	}
}
