/// <summary>
/// Asks for a destroyed player to come back.
/// </summary>
internal interface IRespawnService
{
	void Respawn(int playerId, int destroyerId);
}
