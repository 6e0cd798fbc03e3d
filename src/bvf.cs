/// <summary>
/// The player's profile state: a flag and a text.
/// </summary>
internal sealed class bvf
{
	public readonly bool Flag;
	public readonly string Text;

	public bvf(bool flag, string text)
	{
		Flag = flag;
		Text = text;
	}
}
