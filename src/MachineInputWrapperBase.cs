using UnityEngine;

/// <summary>
/// The input of a machine: what its driver (the local player, an AI or a remote player) asks of
/// it this frame. Subclasses fill it from their source.
/// </summary>
internal class MachineInputWrapperBase : MonoBehaviour, IMachineInput
{
	public float horizontalAxis { get; protected set; }
	public float forwardAxis { get; protected set; }
	public bool moveUpwards { get; protected set; }
	public bool moveDown { get; protected set; }
	public float mouseX { get; protected set; }
	public float mouseY { get; protected set; }
	public float fire1 { get; protected set; }
	public float fire2 { get; protected set; }
	public bool pulseAR { get; set; }
	public bool toggleLight { get; protected set; }
	public bool strafeLeft { get; protected set; }
	public bool strafeRight { get; protected set; }

	/// <summary>
	/// Drops everything asked so far, as if no input had come.
	/// </summary>
	public void Clear()
	{
		horizontalAxis = 0f;
		forwardAxis = 0f;
		moveUpwards = false;
		moveDown = false;
		mouseX = 0f;
		mouseY = 0f;
		fire1 = 0f;
		fire2 = 0f;
		pulseAR = false;
		toggleLight = false;
		strafeLeft = false;
		strafeRight = false;
	}
}
