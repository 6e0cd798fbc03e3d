using System;
using System.Collections;
using Svelto.ServiceLayer;

/// <summary>
/// The keyboard shortcut mode, and whether shortcuts are live again after startup.
/// </summary>
internal static class KeyboardShortcuts
{
	public static ShortCutMode Mode { get; private set; }

	public static bool ShortcutsLive { get; private set; }

	public static void SetMode(ShortCutMode mode)
	{
		Mode = mode;
		ShortcutsLive = false;
	}

	public static void MarkShortcutsLive()
	{
		ShortcutsLive = true;
	}
}

/// <summary>
/// The web-services connection: Connect connects, IsConnected answers once connected.
/// </summary>
internal static class WebServicesConnection
{
	public static void Connect()
	{
		ServiceConnection.WebServices.Connect();
	}

	public static bool IsConnected()
	{
		return ServiceConnection.WebServices.IsConnected();
	}
}

/// <summary>
/// The social services: connecting brings up the social server and, with it, chat.
/// </summary>
internal static class SocialServicesConnection
{
	public static void Connect()
	{
		ServiceConnection.Social.Connect();
		ServiceConnection.Chat.Connect();
	}

	public static bool IsConnected()
	{
		return ServiceConnection.Social.IsConnected();
	}
}

internal static class ChatConnection
{
	public static bool IsConnected()
	{
		return ServiceConnection.Chat.IsConnected();
	}
}

/// <summary>
/// The lobby session while startup holds it: SetHeld(true) holds it and connects, IsConnected answers once
/// connected, HandOn hands the session on, and IsHeld is true until it is handed on.
/// </summary>
internal static class LobbyStartupSession
{
	static bool held;
	static bool handedOn;

	public static void SetHeld(bool hold)
	{
		held = hold;
		if (hold)
		{
			handedOn = false;
			ServiceConnection.Lobby.Connect();
		}
	}

	public static bool IsConnected()
	{
		return ServiceConnection.Lobby.IsConnected();
	}

	public static void HandOn()
	{
		handedOn = true;
	}

	public static bool IsHeld()
	{
		return held && !handedOn;
	}
}

/// <summary>
/// Web-service failures during startup go to the handler RegisterFailureHandler is given; HasFailureHandler answers once it is set.
/// </summary>
internal static class StartupFailureHook
{
	static Action<ServiceBehaviour> onFailure;

	public static IEnumerator RegisterFailureHandler(Action<ServiceBehaviour> failureHandler)
	{
		onFailure = failureHandler;
		while (!ServiceConnection.WebServices.IsConnected())
			yield return null;
	}

	public static bool HasFailureHandler()
	{
		return onFailure != null;
	}
}

/// <summary>
/// WaitForConnection waits until the lobby is connected.
/// </summary>
internal static class LobbyConnectionWait
{
	public static IEnumerator WaitForConnection()
	{
		while (!ServiceConnection.Lobby.IsConnected())
			yield return null;
	}
}

/// <summary>
/// The player's session on the lobby: Open opens it, IsOpen answers once it is open.
/// </summary>
internal static class LobbyPlayerSession
{
	static bool opened;

	public static void Open()
	{
		opened = true;
	}

	public static bool IsOpen()
	{
		return opened && ServiceConnection.Lobby.IsConnected();
	}
}

internal static class LobbyReadyCheck
{
	public static bool IsReady()
	{
		return ServiceConnection.Lobby.IsConnected();
	}
}

internal static class WebServicesReadyCheck
{
	public static bool IsReady()
	{
		return ServiceConnection.WebServices.IsConnected();
	}
}

/// <summary>
/// IsHolding holds startup at its last wait; nothing in this build asks it to hold.
/// </summary>
internal static class StartupHold
{
	public static bool IsHolding()
	{
		return false;
	}
}

/// <summary>
/// MarkDone marks the end of startup.
/// </summary>
internal static class StartupCompletion
{
	public static bool StartupDone { get; private set; }

	public static void MarkDone()
	{
		StartupDone = true;
	}
}

/// <summary>
/// A pending request, set elsewhere, that startup runs once through RunPendingRequest.
/// </summary>
internal static class PendingStartupRequest
{
	public static bool IsSet;
}

/// <summary>
/// Whether startup runs the optional step CreateOptionalStep builds.
/// </summary>
internal sealed class OptionalStartupStep
{
	static readonly OptionalStartupStep instance = new OptionalStartupStep();

	public static OptionalStartupStep GetInstance()
	{
		return instance;
	}

	public bool IsEnabled()
	{
		return false;
	}
}
