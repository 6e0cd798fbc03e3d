/// <summary>
/// Hit, miss and score each have a count and a ready flag; the group knows the player it belongs
/// to.
/// </summary>
internal interface EntityGroup
{
    int GetHitCount();

    int GetMissCount();

    int GetScoreCount();

    bool IsHitReady();

    bool IsMissReady();

    bool IsScoreReady();

    int GetOwnerId();
}
