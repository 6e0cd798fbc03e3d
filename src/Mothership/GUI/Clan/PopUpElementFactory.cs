using UnityEngine;

namespace Mothership.GUI.Clan
{
	/// <summary>
	/// Makes a clan popup's elements: its button, named after the popup.
	/// </summary>
	internal sealed class PopUpElementFactory
	{
		public GameObject BuildButton(PopUpView popUp)
		{
			GameObject button = new GameObject(popUp.popUpName + "Button");
			button.transform.parent = popUp.transform;
			button.AddComponent<ButtonView>();
			return button;
		}
	}
}
