using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Puts a player's machine where the battle server spawned it, with its destroyed cubes back on
/// their cells, shows it again and lets it count in the battle again: its old machine is removed
/// and the new one spawned on the message bus, keeping the input it had.
/// </summary>
internal sealed class SpawnPlacementCommand : IInjectableCommand<SpawnPlacementMessage>
{
	SpawnPlacementMessage placement;

	[Inject]
	internal TargetObjectRegistry Machines { private get; set; }

	[Inject]
	internal BattlePlayers Players { private get; set; }

	[Inject]
	internal DisconnectInfo Grids { private get; set; }

	[Inject]
	internal DamageRegistry Damage { private get; set; }

	[Inject]
	internal MessageBus Messages { private get; set; }

	System.Action<int, CubeTypeID, Byte3> buildCube;

	/// <summary>
	/// The battle's builder of a cube on a machine's cell, from the machine id, which owns, arms
	/// and joins the cube as the battle's first cubes are.
	/// </summary>
	public SpawnPlacementCommand BuildCubesWith(System.Action<int, CubeTypeID, Byte3> builder)
	{
		buildCube = builder;
		return this;
	}

	public ICommand Inject(SpawnPlacementMessage message)
	{
		placement = message;
		return this;
	}

	/// <summary>
	/// The message's machine index is the machine's id.
	/// </summary>
	public void Execute()
	{
		GameObject machine = Machines.GetGameObject(TargetType.Player, placement.MachineIndex);
		machine.transform.position = placement.Position;
		machine.transform.rotation = placement.Rotation;
		machine.SetActive(true);
		CubeEventSource cubes = Grids.GetCubeEvents(TargetType.Player, placement.MachineIndex);
		foreach (ChunkDamageInfo chunk in cubes.GetDestroyedChunks())
			buildCube(placement.MachineIndex, chunk.GetTypeInfo().cubeType, chunk.gridPosition);
		cubes.GetDestroyedChunks().Clear();
		cubes.GetDamagedChunks().Clear();
		int playerId = Players.GetPlayerId(TargetType.Player, placement.MachineIndex);
		Players.Revive(TargetType.Player, playerId);
		Damage.AddTarget(TargetType.Player, playerId, cubes.GetCubeCount());
		ChannelJoinRequest request = new ChannelJoinRequest(playerId, machine.name, 1, false, new ChannelOwnerInfo { Machine = machine, machineId = placement.MachineIndex }, false);
		Messages.RaisePlayerRemoved(request);
		Messages.RaisePlayerChanged(request);
	}
}
