/// <summary>
/// Settable current power and power, plus a read-only change rate.
/// </summary>
internal interface IPowerState
{
    float currentPower { get; set; }

    float power { get; set; }

    float powerChangeRate { get; }
}
