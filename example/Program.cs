using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: creates the scene's context object, runs the player loop until the
/// startup sequence is done or the frame limit (first argument, default 600) runs out, then
/// destroys the context. With "battle" as the first argument it loads the battle scene instead
/// and runs the frame limit (second argument, default 600) out, the player holding forward for the
/// first second; with "remote" as the third argument the match is against a remote player.
/// </summary>
internal static class Program
{
	static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "battle")
		{
			Servers.StandInServer.Player.AgainstPlayers = args.Length > 2 && args[2] == "remote";
			return RunBattle(args.Length > 1 ? int.Parse(args[1]) : 600);
		}
		int frameLimit = args.Length > 0 ? int.Parse(args[0]) : 600;
		GameObject scene = new GameObject("Context");
		PlaceholderContext context = scene.AddComponent<PlaceholderContext>();
		int frame = 0;
		while (frame < frameLimit && !context.CompositionRoot.IsStartupDone)
		{
			PlayerLoop.RunFrame();
			frame++;
		}
		bool done = context.CompositionRoot.IsStartupDone;
		Console.WriteLine(done ? "Startup sequence done after " + frame + " frames." : "Startup sequence not done after " + frame + " frames.");
		UnityEngine.Object.Destroy(scene);
		return done ? 0 : 1;
	}

	/// <summary>
	/// Prints where each robot is and how fast it goes, once a second.
	/// </summary>
	static int RunBattle(int frameLimit)
	{
		GameObject scene = new GameObject("Battle");
		BattleContext context = scene.AddComponent<BattleContext>();
		Rewired.Player input = Rewired.ReInput.players.GetPlayer(0);
		input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
		for (int frame = 1; frame <= frameLimit; frame++)
		{
			PlayerLoop.RunFrame();
			if (frame == 60)
				input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 0f);
			if (frame % 60 != 0)
				continue;
			foreach (BattleCompositionRoot.Robot robot in context.CompositionRoot.Robots)
			{
				Rigidbody body = robot.machine.GetComponent<Rigidbody>();
				Console.WriteLine("Frame " + frame + ": " + (robot.data.isLocal ? "player" : "bot") + " robot of " + robot.grid.GetCubeCount() + " cubes at " + body.transform.position + ", speed " + body.velocity.magnitude.ToString("F1"));
			}
		}
		UnityEngine.Object.Destroy(scene);
		return 0;
	}
}
