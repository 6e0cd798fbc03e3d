/// <summary>
/// A commander's avatar: a preset or the player's own image.
/// </summary>
internal sealed class AvatarData
{
	public readonly CommanderAvatarDependency commanderAvatar;
	public readonly CommanderImageDependency commanderImage;

	public AvatarData(CommanderAvatarDependency commanderAvatar, CommanderImageDependency commanderImage)
	{
		this.commanderAvatar = commanderAvatar;
		this.commanderImage = commanderImage;
	}
}
