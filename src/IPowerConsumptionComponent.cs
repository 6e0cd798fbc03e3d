/// <summary>
/// The power one shot of a weapon takes.
/// </summary>
internal interface IPowerConsumptionComponent
{
	float powerConsumption { get; }
}
