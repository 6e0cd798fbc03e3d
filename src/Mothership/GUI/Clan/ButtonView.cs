using UnityEngine;

namespace Mothership.GUI.Clan
{
	/// <summary>
	/// A button; NGUI calls OnClick when it is clicked, which its controller reports.
	/// </summary>
	internal sealed class ButtonView : MonoBehaviour
	{
		ButtonController controller;

		public void InjectController(ButtonController buttonController)
		{
			controller = buttonController;
		}

		void OnClick()
		{
			controller.OnClicked();
		}
	}
}
