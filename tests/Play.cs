// Runs the game as the player does: a fresh save folder, the registered scenes, commands one a line,
// and the engine's log kept for the assertions.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly StringWriter Log = new StringWriter();
	readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Play()
	{
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", save);
		Engine.Reset();
		Engine.Out = Log;
		Scenes.RegisterAll();
	}

	// Each line is a player command.
	public Play Run(params string[] commands)
	{
		foreach (string c in commands) Player.Command(c);
		return this;
	}

	public static GameObject Obj(string path) { return Engine.FindAny(path); }

	public static T Get<T>(string path) where T : Component { return Engine.FindAny(path).GetComponent<T>(); }

	public void Dispose()
	{
		Engine.Out = Console.Out;
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", null);
		if (Directory.Exists(save)) Directory.Delete(save, true);
	}
}
