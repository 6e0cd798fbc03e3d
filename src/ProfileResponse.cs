/// <summary>
/// A profile as a service answers it.
/// </summary>
internal sealed class ProfileResponse
{
}
