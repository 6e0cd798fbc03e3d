/// <summary>
/// jkm quits the game; unrecoverable error dialogs put it on their button.
/// </summary>
internal static class oy
{
	public static void jkm()
	{
		UnityEngine.Application.Quit();
	}
}
