using UnityEngine;

/// <summary>
/// The cubes of a fusion tower, drawn in the colour of the team that holds it.
/// </summary>
internal sealed class CubeFusionTower : MonoBehaviour
{
	public Color allyColour = new Color(0f, 0.5f, 1f);
	public Color enemyColour = new Color(1f, 0.2f, 0f);

	public void SwitchColours(bool isAlly)
	{
		MaterialPropertyBlock colours = new MaterialPropertyBlock();
		colours.SetColor("_Color", isAlly ? allyColour : enemyColour);
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
			renderer.SetPropertyBlock(colours);
	}
}
