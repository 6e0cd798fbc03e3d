/// <summary>
/// The settings of a rotor.
/// </summary>
internal sealed class RotorData
{
}
