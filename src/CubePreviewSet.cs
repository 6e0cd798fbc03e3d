using System.Collections.Generic;

/// <summary>
/// The cube previews to build: the cube type numbers, the layer to show them on, and the slots
/// the built previews go to.
/// </summary>
internal sealed class CubePreviewSet
{
	public readonly List<uint> cubeIds = new List<uint>();
	public int layer;
	public readonly CubePreviewSlots previews = new CubePreviewSlots();
}
