using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Drops the local player's current target.
/// </summary>
internal sealed class TargetCommand : ICommand
{
	[Inject]
	internal TargetingState Targeting { private get; set; }

	public void Execute()
	{
		Targeting.ClearTarget();
	}
}
