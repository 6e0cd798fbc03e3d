using Svelto.DataStructures;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// The surrender vote window: the votes cast, the time left, whether the local player voted or
/// started the vote. It binds itself to its presenter once injected.
/// </summary>
internal sealed class SurrenderVoteView : MonoBehaviour, IDependencyInjectable
{
	public UILabel timerLabel;
	public UILabel votesLabel;
	public GameObject timer;
	public bool playerVoted;
	public bool playerInitiated;

	[Inject]
	internal SurrenderVotePresenter Presenter { private get; set; }

	void IDependencyInjectable.OnDependenciesInjected()
	{
		Presenter.BindView(this);
	}

	void OnDestroy()
	{
		Presenter.UnbindView(this);
	}

	/// <summary>
	/// Yes votes over all votes cast.
	/// </summary>
	public void UpdateVotes(FasterList<bool> votes, int changed)
	{
		int yes = 0;
		for (int i = 0; i < votes.Count; i++)
			if (votes[i])
				yes++;
		votesLabel.text = yes + "/" + votes.Count;
	}

	public void UpdateTimer(double time)
	{
		timerLabel.text = ((int)System.Math.Ceiling(time)).ToString();
	}

	public void ShowTimer()
	{
		timer.SetActive(true);
	}

	public void Show(int voteTime)
	{
		gameObject.SetActive(true);
		playerVoted = false;
		timerLabel.text = voteTime.ToString();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void PlayerVoted()
	{
		playerVoted = true;
	}

	public void PlayerInitiatedVote()
	{
		playerInitiated = true;
	}
}
