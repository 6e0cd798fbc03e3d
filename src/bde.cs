using ExitGames.Client.Photon;

/// <summary>
/// Loads the player's startup data from the web services.
/// </summary>
internal sealed class bde : WebServiceRequest<bgj>
{
	public bde() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 2;
	}

	protected override bgj ParseResponse(OperationResponse response)
	{
		return new bgj { wfj = (bool)response[1], wfk = (string)response[2] };
	}
}

/// <summary>
/// Startup data: whether it is ready, and the startup configuration handed to mz.
/// </summary>
internal struct bgj
{
	public bool wfj;
	public string wfk;
}

/// <summary>
/// Holds the startup configuration for the rest of the game.
/// </summary>
internal static class mz
{
	public static string StartupConfig { get; private set; }

	/// <summary>
	/// Whether the local player's machine has spawned.
	/// </summary>
	public static bool PlayerSpawned { get; private set; }

	public static void irm()
	{
		PlayerSpawned = true;
	}

	public static void itl(string config)
	{
		StartupConfig = config;
	}
}
