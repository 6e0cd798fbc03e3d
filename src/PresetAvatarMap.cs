/// <summary>
/// The built-in commander avatars.
/// </summary>
internal sealed class PresetAvatarMap
{
	public const int BUILTIN_AVATAR = 8;
}
