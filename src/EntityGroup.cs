/// <summary>
/// Hit, miss and score each have a count and a ready flag.
/// </summary>
internal interface EntityGroup
{
    int GetHitCount();

    int GetMissCount();

    int GetScoreCount();

    bool IsHitReady();

    bool IsMissReady();

    bool IsScoreReady();
}
