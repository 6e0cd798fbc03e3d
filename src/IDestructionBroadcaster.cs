/// <summary>
/// Tells the battle of each target destroyed.
/// </summary>
internal interface IDestructionBroadcaster
{
	void Broadcast(TargetDestroyedData destroyed);
}
