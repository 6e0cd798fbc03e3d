/*
 * Stores a target's rigidbody, its player, team and machine ids and its horizontal radius for the
 * IPlayerTargetGameObjectComponent interface. The constructor sets every value, and only this
 * class can change them.
 */
using UnityEngine;

internal sealed class PlayerTargetInfo : IPlayerTargetGameObjectComponent
{
	public PlayerTargetInfo(Rigidbody rigidbody, int playerId, int teamId, int machineId, float horizontalRadius)
	{
		this.rigidBody = rigidbody;
		this.playerId = playerId;
		this.teamId = teamId;
		this.machineId = machineId;
		this.horizontalRadius = horizontalRadius;
	}

	public Rigidbody rigidBody { get; private set; }
	public int playerId { get; private set; }
	public int teamId { get; private set; }
	public int machineId { get; private set; }
	public float horizontalRadius { get; private set; }
}
