/// <summary>
/// The local player's machine input, taken from the character input of each frame.
/// </summary>
internal sealed class MachineInputWrapper : MachineInputWrapperBase
{
	/// <summary>
	/// Positions in CharacterInputData.data of the actions a machine is driven by.
	/// </summary>
	internal const int FORWARD_INPUT_INDEX = 0;
	internal const int TURN_INPUT_INDEX = 1;
	internal const int LIGHT_INPUT_INDEX = 2;

	public void HandleCharacterInput(CharacterInputData input)
	{
		forwardAxis = input.data[FORWARD_INPUT_INDEX];
		horizontalAxis = input.data[TURN_INPUT_INDEX];
		toggleLight = input.data[LIGHT_INPUT_INDEX] > 0f;
	}
}
