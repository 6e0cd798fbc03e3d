/// <summary>
/// A typed action notification.
/// </summary>
internal struct acz
{
}
