/// <summary>
/// The game's access to the input library: the local player's input actions.
/// </summary>
internal sealed class InputManager
{
	static readonly InputManager instance = new InputManager();

	readonly Rewired.Player player = Rewired.ReInput.players.GetPlayer(0);

	/// <summary>
	/// The one instance.
	/// </summary>
	public static InputManager GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// True in the frame the action's button went down.
	/// </summary>
	public bool GetButtonDown(string actionName)
	{
		return player.GetButtonDown(actionName);
	}

	/// <summary>
	/// True in the frame the action's button came up.
	/// </summary>
	public bool GetButtonUp(string actionName)
	{
		return player.GetButtonUp(actionName);
	}

	/// <summary>
	/// The value of the action with this id: an axis between -1 and 1, or 1 for a held button.
	/// </summary>
	public float GetAxis(int actionId)
	{
		return player.GetAxis(actionId);
	}
}
