using Svelto.IoC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// The team base stats on the HUD, the own team's and the other side's; it attaches itself to
	/// its presenter once injected.
	/// </summary>
	internal sealed class TeamBaseStatsView : MonoBehaviour, IDependencyInjectable
	{
		public UILabel ownTeamLabel;
		public UILabel otherTeamLabel;

		[Inject]
		internal TeamBaseStatsPresenter Presenter { private get; set; }

		void IDependencyInjectable.OnDependenciesInjected()
		{
			Presenter.AttachStatsView(this);
		}

		public void UpdateStats(bool ownTeam, float value)
		{
			(ownTeam ? ownTeamLabel : otherTeamLabel).text = value.ToString();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
