/// <summary>
/// Marks a module that takes social events.
/// </summary>
internal interface ISocialEventSink
{
}
