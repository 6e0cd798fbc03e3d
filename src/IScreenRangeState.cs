/// <summary>
/// Read-only off-screen and in-range flags.
/// </summary>
internal interface IScreenRangeState
{
    bool offScreen { get; }

    bool inRange { get; }
}
