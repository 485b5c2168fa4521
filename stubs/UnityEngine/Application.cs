// Stand-in for the Unity engine (not the engine itself): Application and PlayerPrefs. The save
// folder is named by the environment variable DICE_GAME_DATA (else ~/.dice-game); PlayerPrefs
// live in a file there, read at first use and written by Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public const string DataFolderVariable = "DICE_GAME_DATA";

		/// <summary>Japanese when the current UI culture is Japanese, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static string persistentDataPath
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable(DataFolderVariable);
				if (string.IsNullOrEmpty(folder))
				{
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dice-game");
				}
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		/// <summary>Nothing is rendered, so the screenshot is a blank (transparent) 1x1 PNG.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII="));
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open link: " + url);
		}
	}

	public sealed class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string error) : base(error)
		{
		}
	}

	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.json";
		private static Dictionary<string, string> values;

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			try
			{
				File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonSerializer.Serialize(Values));
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				throw new PlayerPrefsException(e.Message);
			}
		}

		internal static void Clear()
		{
			values = null;
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					string file = Path.Combine(Application.persistentDataPath, FileName);
					values = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}
	}
}
