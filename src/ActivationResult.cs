/// <summary>
/// The result of an activation.
/// </summary>
internal sealed class ActivationResult
{
}
