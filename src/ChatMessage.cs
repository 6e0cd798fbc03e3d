/*
 * Wraps chat text as a PropertyKey whose string form is the floating-emotes colour code followed
 * by that text.
 */
using System.Text;

internal sealed class ChatMessage : PropertyKey
{
	public ChatMessage(string text) : base(text, null)
	{
	}

	public override bool __nb2e31f55c8c9050693caed30()
	{
		return false;
	}

	public override bool __nfe8d7039a5eacc10ebf4fa0d()
	{
		return false;
	}

	/// <summary>
	/// The colour code is appended before the text, so ToString always begins with it.
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(ChatColours.GetColourCode(ChatColours.ChatColour.FloatingEmotes));
		stringBuilder.Append(this.GetText());
		return stringBuilder.ToString();
	}
}
