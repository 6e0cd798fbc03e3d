/// <summary>
/// Wraps text as a PropertyKey, passing null as the second base argument, and returns false from
/// both overridden checks; ToString renders the default chat colour code followed by the stored
/// text.
/// </summary>
internal sealed class ColouredText : PropertyKey
{
    public ColouredText(string text) : base(text, null)
    {
    }
    [System.Runtime.CompilerServices.SpecialName]
    public override bool __nb2e31f55c8c9050693caed30()
    {
        return false;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public override bool __nfe8d7039a5eacc10ebf4fa0d()
    {
        return false;
    }
    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append(ChatColours.GetColourCode(ChatColours.ChatColour.Default));
        builder.Append(GetText());
        return builder.ToString();
    }
}
