using Svelto.ECS.Legacy;

/// <summary>
/// Raised each time a shot hits the hard point.
/// </summary>
internal interface IHardPointHitEvents
{
	Dispatcher<HardPointHitData, int> GetHitDispatcher();
}
