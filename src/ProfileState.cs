/// <summary>
/// The player's profile state: a flag and a text.
/// </summary>
internal sealed class ProfileState
{
	public readonly bool Flag;
	public readonly string Text;

	public ProfileState(bool flag, string text)
	{
		Flag = flag;
		Text = text;
	}
}
