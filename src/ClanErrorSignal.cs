/// <summary>
/// The social event its subscribers hear under this name.
/// </summary>
internal sealed class ClanErrorSignal
{
}
