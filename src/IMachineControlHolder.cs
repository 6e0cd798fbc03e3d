/// <summary>
/// Exposes an IMachineInput through a read-only property.
/// </summary>
internal interface IMachineControlHolder
{
    IMachineInput machineControl { get; }
}
