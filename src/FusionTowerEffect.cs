using System;
using UnityEngine;

/// <summary>
/// The glow of a fusion tower, in its team's look.
/// </summary>
internal sealed class FusionTowerEffect : MonoBehaviour
{
	public bool allied;

	/// <summary>
	/// The change is at once, so the callback runs straight away.
	/// </summary>
	public void ChangeTeam(bool isAlly, Action onChanged)
	{
		allied = isAlly;
		onChanged();
	}
}
