/// <summary>
/// Applies a HudStyle and adds or removes kill stats listeners.
/// </summary>
internal interface StatsUpdateRegistry
{
    void ApplyStyle(HudStyle style);

    void AddView(IKillStatsListener member);

    void RemoveView(IKillStatsListener member);
}
