/// <summary>
/// A commander's avatar: one of the built-in presets (urlHash is its index) or a local file.
/// </summary>
[ProtoBuf.ProtoContract]
internal class CommanderAvatarDependency
{
	[ProtoBuf.ProtoMember(1)]
	public bool isLocalFile;

	[ProtoBuf.ProtoMember(2)]
	public int urlHash;

	public CommanderAvatarDependency()
	{
	}

	public CommanderAvatarDependency(bool isLocalFile, int urlHash)
	{
		this.isLocalFile = isLocalFile;
		this.urlHash = urlHash;
	}
}
