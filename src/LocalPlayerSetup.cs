using UnityEngine;

/// <summary>
/// Sets up the local player's machine: it and all its parts go on the local player's layer.
/// </summary>
internal sealed class LocalPlayerSetup
{
	public const int LocalPlayerLayer = 8;

	public void SetLocalPlayerLayer(GameObject playerObject)
	{
		foreach (Transform part in playerObject.GetComponentsInChildren<Transform>())
			part.gameObject.layer = LocalPlayerLayer;
	}
}
