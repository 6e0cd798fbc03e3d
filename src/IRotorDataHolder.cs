/// <summary>
/// Exposes RotorData through a read-only property.
/// </summary>
internal interface IRotorDataHolder
{
    RotorData rotorData { get; }
}
