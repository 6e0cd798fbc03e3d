/// <summary>
/// A player's profile.
/// </summary>
internal interface IProfileComponent
{
}
