/// <summary>
/// The key a chat channel is held under. Public and custom channels are known by their bare name,
/// which is what players type; the other kinds carry their kind, so a clan channel and a public
/// channel of the same name are two channels.
/// </summary>
internal static class ChatChannelKey
{
	public static string Build(string name, ComponentRef type)
	{
		if (type == ComponentRef.Public || type == ComponentRef.Custom)
			return name;
		return type + ":" + name;
	}
}
