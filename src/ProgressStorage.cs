using UnityEngine;

/// <summary>
/// The progress the game stores on this machine, in the player's preferences.
/// </summary>
internal class ProgressStorage
{
	public void ResetProgress()
	{
		PlayerPrefs.DeleteAll();
	}
}
