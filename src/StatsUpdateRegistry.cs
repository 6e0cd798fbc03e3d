/// <summary>
/// World switch applies a HudStyle; team members are IKillStatsListener instances.
/// </summary>
internal interface StatsUpdateRegistry
{
    void ApplyWorldSwitch(HudStyle style);

    void AddTeamMember(IKillStatsListener member);

    void RemoveTeamMember(IKillStatsListener member);
}
