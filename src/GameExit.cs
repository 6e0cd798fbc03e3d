/// <summary>
/// Quit quits the game; unrecoverable error dialogs put it on their button.
/// </summary>
internal static class GameExit
{
	public static void Quit()
	{
		UnityEngine.Application.Quit();
	}
}
