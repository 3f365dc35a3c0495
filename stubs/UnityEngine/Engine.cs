// Plain stand-in of the Unity 4 engine (UnityEngine): time, screen, scene loading, input, the log and
// PlayerPrefs. The screen is a fixed 800 x 480; input comes from the host (see Host); a scene asked for is
// recorded for the host to build; PlayerPrefs lives in PlayerPrefs.txt beside the program, a key=value a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static void LoadLevel(string name) { Host.levelAsked = name; }
		public static void LoadLevelAsync(string name) { Host.levelAsked = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static Vector3 acceleration { get { return Host.acceleration; } }

		// True in the frame the host pressed the key.
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string value) ? value : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value)); }
	}
}
