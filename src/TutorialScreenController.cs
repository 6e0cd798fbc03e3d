using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// The tutorial: Preload asks the web services whether the player has finished it, which also
/// tells the A/B test whether the player is new. A returning player goes straight past it; a new
/// one steps through its screens.
/// </summary>
internal sealed class TutorialScreenController : ITutorialScreenController
{
	const byte TutorialStateOperation = 3;

	TutorialScreenBase screen;
	bool loaded;
	bool completed;
	bool active;
	int step;

	public void Preload()
	{
		OperationRequest request = new OperationRequest { OperationCode = TutorialStateOperation, Parameters = new Dictionary<byte, object>() };
		ServiceConnection.WebServices.Send(request, response =>
		{
			completed = response.ReturnCode == 0 && (bool)response[1];
			loaded = true;
			ABTest.SetIsNewUser(!completed);
		});
	}

	public void SetTutorialScreen(TutorialScreenBase tutorialScreen)
	{
		screen = tutorialScreen;
	}

	public void ShowTutorial()
	{
		active = true;
	}

	public void HideTutorial()
	{
		active = false;
	}

	public bool IsTutorialActive()
	{
		return active;
	}

	/// <summary>
	/// A new player's first step shows the tutorial; past the last screen it is completed.
	/// </summary>
	public void GoNext()
	{
		if (completed)
			return;
		step++;
		active = true;
		if (screen == null || step >= screen.StepCount)
		{
			completed = true;
			active = false;
		}
	}

	public void GoPrevious()
	{
		if (CanGoPrevious())
			step--;
	}

	public bool CanGoNext()
	{
		return loaded;
	}

	public bool CanGoPrevious()
	{
		return step > 0;
	}

	public bool IsTutorialCompleted()
	{
		return completed;
	}
}
