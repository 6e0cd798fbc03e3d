/// <summary>
/// One tunable parameter of an input mapping.
/// </summary>
internal sealed class InputParameter
{
}
