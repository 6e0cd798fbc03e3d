using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Puts a player's machine where the battle server spawned it, shows it again and lets it count
/// in the battle again.
/// </summary>
internal sealed class SpawnPlacementCommand : IInjectableCommand<SpawnPlacementMessage>
{
	SpawnPlacementMessage placement;

	[Inject]
	internal TargetObjectRegistry Machines { private get; set; }

	[Inject]
	internal BattlePlayers Players { private get; set; }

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
		Players.Revive(TargetType.Player, Players.GetPlayerId(TargetType.Player, placement.MachineIndex));
	}
}
