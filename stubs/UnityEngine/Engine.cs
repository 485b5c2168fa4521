// Stand-in for the Unity engine (not the engine itself). Engine is the part of the stand-in that
// the engine's player would do: the host and the tests register scene builders, load a scene,
// step frames and start afresh through it. It runs the lifecycle (Awake, Start, Update, OnGUI),
// Invoke, coroutines and scene loads, and keeps the log of what the game did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		private sealed class Pending
		{
			public MonoBehaviour target;
			public IEnumerator routine;
			public string method;
			public float due;
			public int frame;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<Pending> invokes = new List<Pending>();
		private static readonly List<Pending> routines = new List<Pending>();
		private static readonly List<Component> built = new List<Component>();
		private static bool building;
		private static string sceneToLoad;
		private static int frameCount;

		/// <summary>What the game logged: sounds, ads, shares, links and errors, oldest first.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Game time in seconds since the engine started.</summary>
		public static float Now { get; private set; }

		public static string CurrentScene { get; private set; }

		/// <summary>True while the host delivers a tap (Input.GetMouseButton).</summary>
		public static bool PointerDown { get; set; }

		/// <summary>The live objects of the loaded scenes, kept ones included, hidden ones left out.</summary>
		public static IEnumerable<GameObject> SceneObjects
		{
			get { return objects.Where(go => !go.destroyed && !go.hidden).ToList(); }
		}

		/// <summary>Called with the scene's name once a scene is built and awake.</summary>
		public static event Action<string> SceneLoaded;

		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		/// <summary>Loads a scene at once (Application.LoadLevel waits for the end of the frame).</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToList())
			{
				if (!IsKept(go))
				{
					Destroy(go);
				}
			}
			CurrentScene = name;
			building = true;
			built.Clear();
			scenes[name]();
			foreach (Component component in built.ToList())
			{
				FillReferences(component);
			}
			building = false;
			foreach (MonoBehaviour script in built.OfType<MonoBehaviour>().ToList())
			{
				Call(script, "Awake");
			}
			SceneLoaded?.Invoke(name);
		}

		/// <summary>Whether the object is kept across scene loads (DontDestroyOnLoad).</summary>
		public static bool IsKept(GameObject go)
		{
			return go.transform.root.gameObject.keptOnLoad;
		}

		internal static void RequestLoad(string name)
		{
			sceneToLoad = name;
		}

		/// <summary>One frame: Start where due, Update and OnGUI, Invokes, coroutines, then a requested load.</summary>
		public static void Step(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Now += deltaTime;
			List<MonoBehaviour> scripts = LiveScripts();
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.started && Live(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && Live(script))
				{
					Call(script, "Update");
					Call(script, "OnGUI");
				}
			}
			Pending due;
			while ((due = invokes.Where(p => p.due <= Now).OrderBy(p => p.due).FirstOrDefault()) != null)
			{
				invokes.Remove(due);
				if (!due.target.destroyed)
				{
					Call(due.target, due.method);
				}
			}
			foreach (Pending routine in routines.ToList())
			{
				if (routine.target.destroyed || !routine.target.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frameCount && routine.due <= Now)
				{
					Resume(routine);
				}
			}
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
			}
		}

		/// <summary>Steps frames of the given length until the given game time has passed.</summary>
		public static void Run(float seconds, float frame = 1f / 30f)
		{
			for (float passed = 0f; passed < seconds - 0.0001f; passed += frame)
			{
				Step(frame);
			}
		}

		/// <summary>A fresh start: every object, timer, cached asset, preference and log line is dropped.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
			{
				Destroy(go);
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Log.Clear();
			sceneToLoad = null;
			CurrentScene = null;
			PointerDown = false;
			Now = 0f;
			Resources.Clear();
			PlayerPrefs.Clear();
			Advertisement.initialized = false;
		}

		/// <summary>An object as a scene holds it: a RectTransform, Image, Animator and SpriteRenderer, and a Text if asked.</summary>
		public static GameObject Blank(string name, bool withText = false)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<Image>();
			go.AddComponent<Animator>();
			go.AddComponent<SpriteRenderer>();
			if (withText)
			{
				go.AddComponent<Text>();
			}
			return go;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Added(Component component)
		{
			if (building)
			{
				built.Add(component);
			}
			else if (component is MonoBehaviour script)
			{
				Call(script, "Awake");
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
				{
					Destroy(child.gameObject);
				}
				foreach (Component component in go.components)
				{
					component.destroyed = true;
				}
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component component && !(obj is Transform))
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		internal static GameObject Instantiate(GameObject original)
		{
			List<MonoBehaviour> copies = new List<MonoBehaviour>();
			GameObject copy = Copy(original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (MonoBehaviour script in copies)
			{
				Added(script);
			}
			return copy;
		}

		private static GameObject Copy(GameObject original, Transform parent, List<MonoBehaviour> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.SetParent(parent, false);
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)Activator.CreateInstance(component.GetType());
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(clone, field.GetValue(component));
					}
				}
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour script)
				{
					script.started = false;
					copies.Add(script);
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.activeInHierarchy)
				{
					Component component = go.GetComponent(type);
					if (component != null)
					{
						return component;
					}
				}
			}
			return null;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Pending { target = target, method = method, due = Now + time });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour target, IEnumerator routine)
		{
			Pending pending = new Pending { target = target, routine = routine };
			routines.Add(pending);
			Resume(pending);
			return new Coroutine();
		}

		private static void Resume(Pending pending)
		{
			bool more;
			try
			{
				more = pending.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(pending);
				return;
			}
			pending.frame = frameCount;
			pending.due = pending.routine.Current is WaitForSeconds wait ? Now + wait.seconds : 0f;
		}

		// Unity fills a scene's references from its scene file; here every public or [SerializeField]
		// reference to an object, component or sprite that the builder left empty gets a blank one
		// named after the field.
		private static void FillReferences(Component component)
		{
			if (!(component is MonoBehaviour) || component.GetType().Assembly == typeof(Engine).Assembly)
			{
				return;
			}
			for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (!serialized || field.GetValue(component) != null)
					{
						continue;
					}
					if (field.FieldType == typeof(Sprite))
					{
						field.SetValue(component, new Sprite(field.Name));
					}
					else if (field.FieldType == typeof(GameObject))
					{
						field.SetValue(component, Blank(field.Name));
					}
					else if (typeof(Component).IsAssignableFrom(field.FieldType))
					{
						GameObject go = Blank(field.Name, field.FieldType == typeof(Text));
						field.SetValue(component, go.GetComponent(field.FieldType) ?? go.AddComponent(field.FieldType));
					}
				}
			}
		}

		private static List<MonoBehaviour> LiveScripts()
		{
			return objects.Where(go => !go.destroyed).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		private static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		private static void Call(MonoBehaviour script, string name)
		{
			Type scriptType = script.GetType();
			if (!methods.TryGetValue((scriptType, name), out MethodInfo method))
			{
				for (Type type = scriptType; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(scriptType, name)] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		// As Unity does, an exception in a script is logged and the frame goes on.
		private static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}
	}
}
