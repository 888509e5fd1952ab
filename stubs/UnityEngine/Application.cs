// Stand-in for Unity's Application and PlayerPrefs, as on the Android device the game is built
// for. PlayerPrefs are kept in memory and saved to a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		static string data_path;

		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static int targetFrameRate;

		/// <summary>Settings the host may set.</summary>
		public static string productName { get; set; } = "Game";
		public static string bundleIdentifier { get; set; } = "com.example.game";

		/// <summary>Default: a folder named after the product under the user's local application data.</summary>
		public static string persistentDataPath
		{
			get => data_path ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);
			set => data_path = value;
		}

		/// <summary>The last URL opened, for the host.</summary>
		public static string last_url;

		/// <summary>The machine's UI language, by its neutral culture's English name.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && !c.Equals(c.Parent))
					c = c.Parent;
				return Enum.TryParse(c.EnglishName, out SystemLanguage l) ? l : SystemLanguage.English;
			}
		}

		/// <summary>No renderer here: it only logs.</summary>
		public static void CaptureScreenshot(string filename) => Debug.Log("[app] screenshot " + filename);

		public static void OpenURL(string url)
		{
			last_url = url;
			Debug.Log("[app] open " + url);
		}

		public static void Quit()
		{
			Host.SendAll("OnApplicationQuit", null);
			Host.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string File_path => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		/// <summary>Read at first use.</summary>
		static Store Data => store ??= File.Exists(File_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(File_path)) : new Store();

		public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
		public static int GetInt(string key) => Data.ints.TryGetValue(key, out int v) ? v : 0;
		public static string GetString(string key) => Data.strings.TryGetValue(key, out string v) ? v : "";

		public static void SetInt(string key, int value)
		{
			Data.strings.Remove(key);
			Data.ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Data.ints.Remove(key);
			Data.strings[key] = value;
		}

		public static void DeleteAll()
		{
			Data.ints.Clear();
			Data.strings.Clear();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(File_path));
			File.WriteAllText(File_path, JsonSerializer.Serialize(Data));
		}
	}
}
