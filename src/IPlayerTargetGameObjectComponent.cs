/// <summary>
/// A player as a target: its rigidbody, ids and horizontal radius.
/// </summary>
internal interface IPlayerTargetGameObjectComponent
{
	UnityEngine.Rigidbody rigidBody { get; }
	int playerId { get; }
	int teamId { get; }
	int machineId { get; }
	float horizontalRadius { get; }
}
