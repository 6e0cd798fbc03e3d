/// <summary>
/// An order to a visual effect.
/// </summary>
internal enum EffectCommand
{
}
