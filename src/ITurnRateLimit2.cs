/// <summary>
/// Holds a settable maximum turn rate for when stopped.
/// </summary>
internal interface ITurnRateLimit2
{
    float maxTurnRateStopped { get; set; }
}
