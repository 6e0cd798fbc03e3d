using Svelto.Ticker;

/// <summary>
/// Each frame reads every input action of the local player into one CharacterInputData for the
/// character input listener, then lets the world-switch input fire its key events.
/// </summary>
internal sealed class CharacterInputEngine : ITickable
{
	/// <summary>
	/// Input action ids run from 0 to 20; the surrender vote keys are the last two.
	/// </summary>
	const int ACTION_COUNT = 21;

	readonly ICharacterInputListener listener;
	readonly WorldSwitchInput worldSwitchInput;

	public CharacterInputEngine(ICharacterInputListener listener, WorldSwitchInput worldSwitchInput)
	{
		this.listener = listener;
		this.worldSwitchInput = worldSwitchInput;
	}

	public void Tick(float deltaSec)
	{
		CharacterInputData input = new CharacterInputData { data = new float[ACTION_COUNT] };
		for (int action = 0; action < ACTION_COUNT; action++)
			input.data[action] = InputManager.GetInstance().GetAxis(action);
		listener.HandleCharacterInput(input);
		worldSwitchInput.ProcessInput();
	}
}
