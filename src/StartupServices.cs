using System;
using System.Collections;
using Svelto.ServiceLayer;

/// <summary>
/// The keyboard shortcut mode, and whether shortcuts are live again after startup.
/// </summary>
internal static class argn
{
	public static ShortCutMode Mode { get; private set; }

	public static bool ShortcutsLive { get; private set; }

	public static void __nedd57646a16106ad05e79ff8(ShortCutMode mode)
	{
		Mode = mode;
		ShortcutsLive = false;
	}

	public static void __nb79e708ebed83bf5f7f14baf()
	{
		ShortcutsLive = true;
	}
}

/// <summary>
/// The web-services connection: ahqb connects, ahpz answers once connected.
/// </summary>
internal static class argv
{
	public static void ahqb()
	{
		ServiceConnection.WebServices.Connect();
	}

	public static bool ahpz()
	{
		return ServiceConnection.WebServices.IsConnected();
	}
}

/// <summary>
/// The social services: connecting brings up the social server and, with it, chat.
/// </summary>
internal static class arhe
{
	public static void __n3e1883f618b36bc35df80428()
	{
		ServiceConnection.Social.Connect();
		ServiceConnection.Chat.Connect();
	}

	public static bool __nd2dadc8705198076a58ecfc0()
	{
		return ServiceConnection.Social.IsConnected();
	}
}

internal static class arhf
{
	public static bool __nd2dadc8705198076a58ecfc0()
	{
		return ServiceConnection.Chat.IsConnected();
	}
}

/// <summary>
/// The lobby session while startup holds it: sjf(true) holds it and connects, sjh answers once
/// connected, skh hands the session on, and sji is true until it is handed on.
/// </summary>
internal static class argk
{
	static bool held;
	static bool handedOn;

	public static void sjf(bool hold)
	{
		held = hold;
		if (hold)
		{
			handedOn = false;
			ServiceConnection.Lobby.Connect();
		}
	}

	public static bool sjh()
	{
		return ServiceConnection.Lobby.IsConnected();
	}

	public static void skh()
	{
		handedOn = true;
	}

	public static bool sji()
	{
		return held && !handedOn;
	}
}

/// <summary>
/// Web-service failures during startup go to the handler nja is given; niy answers once it is set.
/// </summary>
internal static class argf
{
	static Action<ServiceBehaviour> onFailure;

	public static IEnumerator nja(Action<ServiceBehaviour> failureHandler)
	{
		onFailure = failureHandler;
		while (!ServiceConnection.WebServices.IsConnected())
			yield return null;
	}

	public static bool niy()
	{
		return onFailure != null;
	}
}

/// <summary>
/// akmi waits until the lobby is connected.
/// </summary>
internal static class argz
{
	public static IEnumerator akmi()
	{
		while (!ServiceConnection.Lobby.IsConnected())
			yield return null;
	}
}

/// <summary>
/// The player's session on the lobby: sxu opens it, sxq answers once it is open.
/// </summary>
internal static class argr
{
	static bool opened;

	public static void sxu()
	{
		opened = true;
	}

	public static bool sxq()
	{
		return opened && ServiceConnection.Lobby.IsConnected();
	}
}

internal static class argi
{
	public static bool kxg()
	{
		return ServiceConnection.Lobby.IsConnected();
	}
}

internal static class argj
{
	public static bool ajli()
	{
		return ServiceConnection.WebServices.IsConnected();
	}
}

/// <summary>
/// kle holds startup at its last wait; nothing in this build asks it to hold.
/// </summary>
internal static class argh
{
	public static bool kle()
	{
		return false;
	}
}

/// <summary>
/// aild marks the end of startup.
/// </summary>
internal static class argo
{
	public static bool StartupDone { get; private set; }

	public static void aild()
	{
		StartupDone = true;
	}
}

/// <summary>
/// A pending request, set elsewhere, that startup runs once through gea.
/// </summary>
internal static class cyb
{
	public static bool aicx;
}

/// <summary>
/// Whether startup runs the optional step gdx builds.
/// </summary>
internal sealed class diz
{
	static readonly diz instance = new diz();

	public static diz akng()
	{
		return instance;
	}

	public bool aknh()
	{
		return false;
	}
}
