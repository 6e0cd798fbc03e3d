using Network.Events;
using Svelto.IoC;

/// <summary>
/// Asks the battle server to respawn a destroyed player, naming who destroyed it.
/// </summary>
internal sealed class RespawnService : IRespawnService
{
	[Inject]
	internal INetworkCommandSender Network { private get; set; }

	public void Respawn(int playerId, int destroyerId)
	{
		Network.SendNetworkCommand(NetworkEvent.RespawnRequest, new BytePairPayload(playerId, destroyerId));
	}
}
