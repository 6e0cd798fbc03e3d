using ExitGames.Client.Photon;

/// <summary>
/// Loads the player's startup data from the web services.
/// </summary>
internal sealed class StartupDataRequest : WebServiceRequest<StartupData>
{
	public StartupDataRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 2;
	}

	protected override StartupData ParseResponse(OperationResponse response)
	{
		return new StartupData { IsReady = (bool)response[1], Config = (string)response[2] };
	}
}

/// <summary>
/// Startup data: whether it is ready, and the startup configuration handed to StartupState.
/// </summary>
internal struct StartupData
{
	public bool IsReady;
	public string Config;
}

/// <summary>
/// Holds the startup configuration for the rest of the game.
/// </summary>
internal static class StartupState
{
	public static string StartupConfig { get; private set; }

	/// <summary>
	/// Whether the local player's machine has spawned.
	/// </summary>
	public static bool PlayerSpawned { get; private set; }

	public static void MarkPlayerSpawned()
	{
		PlayerSpawned = true;
	}

	public static void SetStartupConfig(string config)
	{
		StartupConfig = config;
	}
}
