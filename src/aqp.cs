/// <summary>
/// Wraps the input of a machine.
/// </summary>
internal class aqp
{
}
