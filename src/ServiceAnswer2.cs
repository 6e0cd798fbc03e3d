/// <summary>
/// A clan as a search answers it.
/// </summary>
internal sealed class ServiceAnswer2
{
}
