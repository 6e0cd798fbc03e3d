using UnityEngine;

namespace Mothership.GUI.Clan
{
	/// <summary>
	/// A button; NGUI calls OnClick when it is clicked, which its controller reports.
	/// </summary>
	internal sealed class ButtonView : MonoBehaviour
	{
		yu controller;

		public void InjectController(yu buttonController)
		{
			controller = buttonController;
		}

		void OnClick()
		{
			controller.OnClicked();
		}
	}
}
