/// <summary>
/// The colours of chat lines, as the colour codes that start a line.
/// </summary>
internal static class ChatColours
{
	public enum ChatColour
	{
		Default,
		FloatingEmotes
	}

	public static string GetColourCode(ChatColour colour)
	{
		switch (colour)
		{
			case ChatColour.FloatingEmotes:
				return "[ffcc00]";
			default:
				return "[ffffff]";
		}
	}
}
