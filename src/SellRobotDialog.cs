using System;
using UnityEngine;

/// <summary>
/// The dialog that asks whether to sell the robot in the selected garage slot; its button clicks.
/// </summary>
internal sealed class SellRobotDialog : MonoBehaviour
{
	readonly MenuEventPoster sounds = new MenuEventPoster();

	public event Action sellSelectedGarageSlotRobot = delegate { };

	public void OnSellClicked()
	{
		sounds.PostPrimaryEvent();
		sellSelectedGarageSlotRobot();
	}
}
