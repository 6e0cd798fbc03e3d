/// <summary>
/// A commander's own avatar image and its format; no image for a preset avatar.
/// </summary>
[ProtoBuf.ProtoContract]
internal class CommanderImageDependency
{
	[ProtoBuf.ProtoMember(1)]
	public byte[] image;

	[ProtoBuf.ProtoMember(2)]
	public ImageFormat format;

	public CommanderImageDependency()
	{
	}

	public CommanderImageDependency(byte[] image, ImageFormat format)
	{
		this.image = image;
		this.format = format;
	}
}
