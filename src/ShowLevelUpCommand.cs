using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Shows a level-up on the level-up screen, when the screen can show it.
/// </summary>
internal sealed class ShowLevelUpCommand : ICommand
{
	CPULevelUpDataModel levelUp;

	[Inject]
	internal LevelUpScreenController Screen { private get; set; }

	public ShowLevelUpCommand Inject(ref CPULevelUpDataModel model)
	{
		levelUp = model;
		return this;
	}

	public void Execute()
	{
		Screen.TryShowLevelUp();
	}
}
