/// <summary>
/// The events a hit on a hard point sets off.
/// </summary>
internal interface IHardpointDispatchersComponent
{
	HardpointDispatcher GetDamageDispatcher();
	HardpointDispatcher GetImpactDispatcher();
	HardpointDispatcher GetEffectDispatcher();
	HardpointDispatcher GetSoundDispatcher();
}
