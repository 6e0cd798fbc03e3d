/// <summary>
/// What the menu tells the game-events library: the garage's robots, the player's cubes and
/// premium, and the reporter that sends them.
/// </summary>
internal sealed partial class GameCompositionRoot
{
	void BindTelemetry()
	{
		container.Bind<ChangeEventSource>().AsSingle<GarageSlots>();
		container.Bind<CubeStateService>().AsSingle<CubeInventory>();
		container.Bind<IFloatListeners>().AsSingle<PremiumTracker>();
		container.BindSelf<GameEventsReporter>();
	}
}
