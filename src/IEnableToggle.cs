/// <summary>
/// Switches an implementer's enabled state on or off.
/// </summary>
internal interface IEnableToggle
{
    void SetEnabledState(bool enabled);
}
