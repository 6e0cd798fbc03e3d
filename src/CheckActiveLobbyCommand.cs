using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Quitting from the menus: the player leaves the lobby's state behind, then the game closes.
/// </summary>
internal sealed class CheckActiveLobbyCommand : ICommand
{
	[Inject]
	public LobbyStateController LobbyState { private get; set; }

	public void Execute()
	{
		LobbyState.Clear();
		Application.Quit();
	}
}
