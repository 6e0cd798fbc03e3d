using System;
using UnityEngine;

/// <summary>
/// The dialog that asks whether to sell the robot in the selected garage slot.
/// </summary>
internal sealed class SellRobotDialog : MonoBehaviour
{
	public event Action sellSelectedGarageSlotRobot = delegate { };

	public void OnSellClicked()
	{
		sellSelectedGarageSlotRobot();
	}
}
