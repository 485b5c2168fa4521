// The host stands for the engine's player (not the engine): it loads InitScene, runs the frames
// and takes typed taps from standard input, one a line: a public method of the current scene's
// scripts with an optional whole number ("onStageSelectCursor 2"), "wait N", "look" or "quit".
// After each it prints what changed on screen and what the game logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	private const float TapSeconds = 10f;

	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		SceneTable.Register();
		Engine.SceneLoaded += name => { built = Snapshot(); loaded = true; };
		Engine.LoadScene("InitScene");
		Engine.Run(2f);
		Report(null);
		Dictionary<Component, string> before;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "look")
			{
				Look();
				continue;
			}
			before = Snapshot();
			if (words[0] == "wait")
			{
				Engine.Run(words.Length > 1 && float.TryParse(words[1], out float seconds) ? seconds : TapSeconds);
			}
			else if (Tap(words))
			{
				Engine.Run(TapSeconds);
			}
			Report(before);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Calls a public method of the current scene's scripts with the pointer held down.</summary>
	private static bool Tap(string[] words)
	{
		int number = 0;
		bool hasNumber = words.Length > 1 && int.TryParse(words[1], out number);
		foreach (MonoBehaviour script in SceneScripts())
		{
			MethodInfo method = script.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public);
			if (method == null || method.DeclaringType.Assembly != script.GetType().Assembly || !IsTap(method))
			{
				continue;
			}
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 1 && !hasNumber)
			{
				Console.WriteLine("  " + words[0] + " needs a whole number");
				return false;
			}
			Engine.PointerDown = true;
			try
			{
				method.Invoke(script, parameters.Length == 1 ? new object[] { number } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			finally
			{
				Engine.PointerDown = false;
			}
			return true;
		}
		Console.WriteLine("  no such tap here; taps: " + string.Join(" ", SceneScripts()
			.SelectMany(s => s.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			.Where(IsTap).Select(m => m.Name).Distinct()));
		return false;
	}

	/// <summary>A tap is a method in a button's form: no parameter, or one whole number.</summary>
	private static bool IsTap(MethodInfo method)
	{
		ParameterInfo[] parameters = method.GetParameters();
		return parameters.Length == 0 || (parameters.Length == 1 && parameters[0].ParameterType == typeof(int));
	}

	private static IEnumerable<MonoBehaviour> SceneScripts()
	{
		return Engine.SceneObjects
			.Where(go => !Engine.IsKept(go))
			.SelectMany(go => go.GetComponents<MonoBehaviour>())
			.Where(s => s.GetType().Assembly == typeof(MainScene).Assembly);
	}

	// What the screen shows, per component: whether its object is on, its text, its sprite and
	// where it stands.
	private static Dictionary<Component, string> Snapshot()
	{
		Dictionary<Component, string> shown = new Dictionary<Component, string>();
		foreach (GameObject go in Engine.SceneObjects)
		{
			shown[go.transform] = (go.activeSelf ? "on" : "off") + "|" + go.transform.position;
			if (go.GetComponent<Text>() is Text text)
			{
				shown[text] = text.text;
			}
			if (go.GetComponent<Image>() is Image image)
			{
				shown[image] = image.sprite?.name;
			}
			if (go.GetComponent<SpriteRenderer>() is SpriteRenderer figure)
			{
				shown[figure] = figure.sprite?.name;
			}
		}
		return shown;
	}

	private static bool loaded;
	private static Dictionary<Component, string> built;
	private static int logShown;

	/// <summary>Prints what changed since the given snapshot, or since the scene was built when a scene was loaded.</summary>
	private static void Report(Dictionary<Component, string> before)
	{
		if (loaded)
		{
			loaded = false;
			Console.WriteLine("  scene: " + Engine.CurrentScene);
			before = built;
		}
		Dictionary<Component, string> after = Snapshot();
		List<string> on = new List<string>();
		List<string> off = new List<string>();
		foreach (KeyValuePair<Component, string> pair in after)
		{
			if (!before.TryGetValue(pair.Key, out string old) || old == pair.Value)
			{
				continue;
			}
			string name = pair.Key.gameObject.name;
			if (pair.Key is Transform)
			{
				string[] was = old.Split('|');
				string[] now = pair.Value.Split('|');
				if (was[0] != now[0])
				{
					(now[0] == "on" ? on : off).Add(name);
				}
				else if (now[0] == "on" && pair.Key.gameObject.activeInHierarchy)
				{
					Console.WriteLine("  moved: " + name + " to " + now[1]);
				}
			}
			else if (pair.Key is Text)
			{
				Console.WriteLine("  text: " + name + " = " + OneLine(pair.Value));
			}
			else
			{
				Console.WriteLine("  sprite: " + name + " = " + pair.Value);
			}
		}
		if (on.Count > 0)
		{
			Console.WriteLine("  on: " + string.Join(", ", on));
		}
		if (off.Count > 0)
		{
			Console.WriteLine("  off: " + string.Join(", ", off));
		}
		foreach (string entry in Engine.Log.Skip(logShown))
		{
			Console.WriteLine("  log: " + OneLine(entry));
		}
		logShown = Engine.Log.Count;
	}

	/// <summary>Prints every text that is on screen.</summary>
	private static void Look()
	{
		foreach (GameObject go in Engine.SceneObjects.Where(go => go.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			if (text != null && text.text.Length > 0)
			{
				Console.WriteLine("  " + go.name + ": " + OneLine(text.text));
			}
		}
	}

	private static string OneLine(string text)
	{
		return text == null ? "(none)" : text.Replace("\n", " / ");
	}
}
