using UnityEngine;

namespace Mothership.Recycler
{
	/// <summary>
	/// A recycler panel with its premium bonus: the labels that state the bonus, the "get
	/// premium" and "has premium" objects, and what the panel does when premium changes.
	/// </summary>
	internal sealed class CubeRecycler : MonoBehaviour
	{
		public UILabel PremiumBonusButtonLabel;
		public UILabel PremiumBonusActiveLabel;
		public GameObject GetPremiumGameObject;
		public GameObject HasPremiumGameObject;

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}

		public void PremiumChanged(bool hasPremium)
		{
			GetPremiumGameObject.SetActive(!hasPremium);
			HasPremiumGameObject.SetActive(hasPremium);
		}
	}
}
