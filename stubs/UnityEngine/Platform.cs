// Stand-in for the engine's platform services (not the engine itself): clock, screen, settings
// file, asset loading, logging and the application's own calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }

		/// <summary>The display's modes, smallest first; a test may set a smaller display.</summary>
		public static Resolution[] resolutions { get; set; }

		static Screen() => Reset();

		internal static void Reset()
		{
			SetResolution(1024, 576, false);
			resolutions = new[] { new Resolution { width = 1024, height = 576 }, new Resolution { width = 1280, height = 720 },
				new Resolution { width = 1366, height = 768 }, new Resolution { width = 1920, height = 1080 } };
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	/// <summary>
	/// Kept in the JSON file that the setting PLAYERPREFS_FILE names (PlayerPrefs.json in the working
	/// folder when it is not set), so scores and options outlive the program.
	/// </summary>
	public static class PlayerPrefs
	{
		private sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		private static Store store;

		private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";

		static PlayerPrefs() => Load();

		internal static void Load() =>
			store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

		public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);

		public static int GetInt(string key) => store.ints.TryGetValue(key, out var value) ? value : 0;
		public static float GetFloat(string key) => store.floats.TryGetValue(key, out var value) ? value : 0;
		public static string GetString(string key) => store.strings.TryGetValue(key, out var value) ? value : string.Empty;

		public static void SetInt(string key, int value) => store.ints[key] = value;
		public static void SetFloat(string key, float value) => store.floats[key] = value;
		public static void SetString(string key, string value) => store.strings[key] = value;

		public static void DeleteAll() => store = new Store();

		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
	}

	/// <summary>
	/// Loads Assets/Resources/&lt;path&gt;.* beside the program by its ending: .png a Texture2D, .wav an
	/// AudioClip, .prefab a GameObject with a Renderer and an Animator; null when no file is there.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var asset))
				return asset;
			var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			var file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			switch (Path.GetExtension(file))
			{
				case ".png":
					asset = new Texture2D { name = name };
					break;
				case ".wav":
					asset = new AudioClip { name = name };
					break;
				case ".prefab":
					var prefab = new GameObject(name, false);
					prefab.Add(new Renderer());
					prefab.Add(new Animator());
					asset = prefab;
					break;
			}
			return loaded[path] = asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>Set by Quit; the frame driver stops running frames and ends the program.</summary>
		public static bool quitting { get; internal set; }

		public static void OpenURL(string url) => Console.WriteLine("Opened " + url);

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitting = true;
		}
	}
}
