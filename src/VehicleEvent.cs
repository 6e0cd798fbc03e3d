/// <summary>
/// What happened to a vehicle part, as its visibility dispatcher reports it.
/// </summary>
internal enum VehicleEvent
{
}
