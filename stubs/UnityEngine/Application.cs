// Stand-in for the Unity engine's application services: Application, Resources, TextAsset, Time,
// Debug, SystemInfo and QualitySettings.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		// A desktop player: the Android-only branches are skipped.
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// GAME_SAVE_DIR, else "save" under the working folder; created on use.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.CurrentDirectory, "save");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		// Builds the scene over a few frames over the current one; progress goes from 0 to 1.
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.LoadAdditiveAsync(name); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// "Data/X": the text asset of Resources/Data/X.txt beside the program, named X; null if absent.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class Time
	{
		// The last frame's 1/30 s times timeScale; kept between frames.
		public static float deltaTime { get; internal set; } = 1 / 30f;
		public static float time { get { return (float)Engine.time; } }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine("log: " + (message ?? "Null")); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class SystemInfo
	{
		// A fixed id made from the machine's name.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}
}
