/// <summary>
/// Hands the instance id of a spawned cube object to whoever follows spawned cubes.
/// </summary>
internal interface IInstanceIdDispatcher
{
	void Dispatch(ref int instanceId);
}
