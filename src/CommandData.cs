/// <summary>
/// A command a sender sends.
/// </summary>
internal struct CommandData
{
}
