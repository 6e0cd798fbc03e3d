using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// The league screen: the player's league, stars and whether the player has played a league
	/// match.
	/// </summary>
	internal sealed class LeagueScreen : MonoBehaviour
	{
		internal uint league;
		internal uint stars;
		internal bool hasPlayed;

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void SetLeague(uint value)
		{
			league = value;
		}

		public void SetStars(uint value)
		{
			stars = value;
		}

		public void SetHasPlayed(bool value)
		{
			hasPlayed = value;
		}
	}
}
