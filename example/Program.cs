using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: creates the scene's context object, runs the player loop until the
/// startup sequence is done or the frame limit (first argument, default 600) runs out, then
/// destroys the context.
/// </summary>
internal static class Program
{
	static int Main(string[] args)
	{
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
}
