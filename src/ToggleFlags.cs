/// <summary>
/// Pair of independent Enabled and Active flags, set together by the constructor.
/// </summary>
internal struct ToggleFlags
{
    public bool Enabled;

    public bool Active;

    public ToggleFlags(bool enabled, bool active)
    {
        Enabled = enabled;
        Active = active;
    }
}
