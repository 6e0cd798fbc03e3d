/// <summary>
/// The GUI screens.
/// </summary>
internal enum GuiScreens
{
	None,
	Garage,
	RobotShop,
	PauseMenu,
	EnterPlanetDialogue,
	CubeDepot,
	ForgeScreen,
	RecyclerScreen,
	LeagueScreen,
	LevelUpScreen,
	BattleCountdown
}
