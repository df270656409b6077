// The host's part, which Unity plays in the game: lays out the level scene, runs its frames and
// presses GameManager's buttons. Usage: dotnet run --project example -- LEVEL VEHICLE STEP...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Public instance fields declared on GameManager itself, not inherited ones. Build, the step
	/// lookup in Main, Usage and Report all read this one array, so it decides what gets built,
	/// which flags can be triggered and what is reported.
	/// </summary>
	public static readonly FieldInfo[] fields = typeof(GameManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

	/// <summary>
	/// Each name must be a GameObject field of GameManager, because the cast below depends on it. A
	/// name with no such field makes GetField return null, and GetValue then throws. Each of these
	/// objects gets one material named after itself, so Report and the tests can tell which
	/// material a vehicle shows.
	/// </summary>
	private static readonly string[] painted = { "truck", "truck2", "truck3", "truck4", "tanker1", "tanker2", "texture1", "texture2", "texture3", "tankertexture1", "tankertexture2" };

	/// <summary>
	/// Starts a fresh scene holding what the level scene file would: the manager's object and one
	/// object for each of its public fields, with the components that GameManager reaches for.
	/// </summary>
	public static GameManager Build()
	{
		// This clears the engine's objects, coroutines, pending Invokes, started set and held
		// keys, and sets timeScale back to 1. PlayerPrefs are not cleared, so a level saved before
		// Build is still there for the first frame.
		Engine.NewScene();
		GameObject managerObject = new GameObject("GameManager");
		GameManager manager = managerObject.AddComponent<GameManager>();
		managerObject.AddComponent<AudioSource>();
		managerObject.AddComponent<CLProgress>();
		foreach (FieldInfo field in Scene.fields)
		{
			// GetElementType gives null for a type that is not an array. For an array field such
			// as GameObject[] it gives GameObject, and the field gets ten fresh elements named
			// "levels[0]" to "levels[9]".
			Type type = field.FieldType.GetElementType();
			object value = (type == null) ? Make(field.FieldType, field.Name) : null;
			if (type != null)
			{
				Array array = Array.CreateInstance(type, 10);
				for (int j = 0; j < 10; j++)
				{
					array.SetValue(Make(type, field.Name + "[" + j + "]"), j);
				}
				value = array;
			}
			// Make gives null for types it does not build, such as bool or float, so those fields
			// keep their defaults.
			if (value != null)
			{
				field.SetValue(manager, value);
			}
		}
		IEnumerable<GameObject> vehicles = painted.Select((string name) => (GameObject)typeof(GameManager).GetField(name).GetValue(manager));
		foreach (GameObject item in vehicles.Concat(manager.player))
		{
			item.AddComponent<MeshRenderer>().materials = new Material[1]
			{
				new Material
				{
					name = item.name
				}
			};
		}
		// This relies on player, levels and positionarray each having the ten elements made above.
		// For j = 4 the spawn point is (40, 0, 20), with rotation (0, sin 1, 0, cos 1): a unit
		// quaternion turning 2 rad about Y.
		for (int j = 0; j < 10; j++)
		{
			manager.player[j].AddComponent<Rigidbody>();
			for (int k = 0; k < 3; k++)
			{
				// Each level object gets three children, reachable as GetChild(0) to GetChild(2).
				new GameObject(manager.levels[j].name + " child " + k).transform.SetParent(manager.levels[j].transform);
			}
			manager.positionarray[j].position = new Vector3(10f * j, 0f, 5f * j);
			manager.positionarray[j].rotation = new Quaternion(0f, MathF.Sin(j / 4f), 0f, MathF.Cos(j / 4f));
		}
		// Nothing else is parented to the canvas, so the minimap is its child 0.
		new GameObject("minimap").AddComponent<MapCanvasController>().transform.SetParent(manager.maincanves.transform);
		manager.maincamera.gameObject.AddComponent<Utiltiy.VehicleCamera>();
		manager.fade.AddComponent<CanvasGroup>();
		return manager;
	}

	/// <summary>
	/// Builds a fresh object for a field, named after the field path. A string becomes "Instruction
	/// " plus the path, for example "Instruction instruction[3]". Each Component type gets a
	/// GameObject of its own. Any other type gives null.
	/// </summary>
	private static object Make(Type type, string name)
	{
		if (type == typeof(string))
		{
			return "Instruction " + name;
		}
		if (type == typeof(AudioClip))
		{
			return new AudioClip
			{
				name = name
			};
		}
		if (type == typeof(GameObject))
		{
			return new GameObject(name);
		}
		if (type == typeof(Transform))
		{
			return new GameObject(name).transform;
		}
		return typeof(Component).IsAssignableFrom(type) ? new GameObject(name).AddComponent(type) : null;
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		// The level goes into PlayerPrefs before Build so the first frame's Start can read it. The
		// vehicle is parsed straight into gameplay.count. Bad arguments print the usage text and
		// return 2.
		if (args.Length < 2 || !int.TryParse(args[0], out int level) || !int.TryParse(args[1], out gameplay.count))
		{
			return Usage();
		}
		PlayerPrefs.SetInt("level", level);
		GameManager manager = Scene.Build();
		Dictionary<string, string> seen = new Dictionary<string, string>();
		// This first frame runs Start on every active, enabled behaviour.
		Engine.Frame();
		Report("first frame", manager, seen);
		foreach (string step in args.Skip(2))
		{
			FieldInfo flag = Scene.fields.FirstOrDefault((FieldInfo field) => field.Name == step);
			// GetMethod with EmptyTypes matches only parameterless public methods. The
			// DeclaringType check below drops inherited ones such as ToString.
			MethodInfo method = typeof(GameManager).GetMethod(step, Type.EmptyTypes);
			// Steps are matched in order: a number, then Escape, then a bool field, then a button.
			// A number is parsed invariantly, so "1.5" is always 1.5 s, run as 90 frames.
			if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Engine.Run(seconds);
			}
			else
			{
				if (step == "Escape")
				{
					Engine.heldKeys.Add(KeyCode.Escape);
				}
				else if (flag?.FieldType == typeof(bool))
				{
					flag.SetValue(manager, true);
				}
				else if (method?.DeclaringType == typeof(GameManager))
				{
					method.Invoke(manager, null);
				}
				else
				{
					return Usage();
				}
				// One frame lets Update see the key or flag. Clearing the keys afterwards means
				// Escape is held for exactly that frame.
				Engine.Frame();
				Engine.heldKeys.Clear();
			}
			Report(step, manager, seen);
			// A scene load wipes the scene's objects, so any later steps are skipped.
			if (Engine.loadedScene != null)
			{
				Console.WriteLine("scene loaded: " + Engine.loadedScene);
				break;
			}
		}
		return 0;
	}

	private static int Usage()
	{
		IEnumerable<string> flags = Scene.fields.Where((FieldInfo field) => field.FieldType == typeof(bool)).Select((FieldInfo field) => field.Name);
		IEnumerable<string> buttons = typeof(GameManager).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where((MethodInfo method) => method.GetParameters().Length == 0).Select((MethodInfo method) => method.Name);
		Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL VEHICLE STEP...");
		Console.Error.WriteLine("steps: a number of seconds to run; Escape (held for one frame); a trigger: " + string.Join(", ", flags) + "; a button: " + string.Join(", ", buttons));
		return 2;
	}

	/// <summary>
	/// Prints the step, then a line for each field, timeScale or saved value that changed since the
	/// last report.
	/// </summary>
	private static void Report(string step, GameManager manager, Dictionary<string, string> seen)
	{
		// The state is rebuilt on every call. The seen dictionary holds the last printed value for
		// each key, so the first report prints everything and later reports print only new or
		// changed lines. An unset PlayerPrefs key reads as 0.
		Dictionary<string, string> state = new Dictionary<string, string>();
		foreach (FieldInfo field in Scene.fields)
		{
			Describe(field.Name, field.GetValue(manager), state);
		}
		state["Time.timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
		foreach (string key in new string[4] { "level", "TotalScore", "car1", "car2" })
		{
			state["PlayerPrefs " + key] = PlayerPrefs.GetInt(key).ToString();
		}
		Console.WriteLine("== " + step);
		foreach (KeyValuePair<string, string> item in state)
		{
			if (!seen.TryGetValue(item.Key, out string old) || old != item.Value)
			{
				Console.WriteLine(item.Key + ": " + item.Value);
				seen[item.Key] = item.Value;
			}
		}
	}

	/// <summary>
	/// Arrays are flattened by index. The first matching arm wins, so Text must come before
	/// Behaviour and Behaviour before Component.
	/// </summary>
	private static void Describe(string name, object value, Dictionary<string, string> state)
	{
		if (value is Array array)
		{
			for (int j = 0; j < array.Length; j++)
			{
				Describe(name + "[" + j + "]", array.GetValue(j), state);
			}
			return;
		}
		state[name] = value switch
		{
			UnityEngine.UI.Text text => text.text,
			Behaviour behaviour => (behaviour.gameObject.activeSelf ? "on, " : "off, ") + (behaviour.enabled ? "enabled" : "disabled"),
			Component component => Show(component.gameObject),
			GameObject gameObject => Show(gameObject),
			UnityEngine.Object obj => obj.name,
			_ => Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null"
		};
	}

	/// <summary>
	/// Gives text such as "on, material truck, None, at (0.00, 0.00, 0.00)". The renderer and
	/// rigidbody parts appear only when those components are present.
	/// </summary>
	private static string Show(GameObject gameObject)
	{
		string text = gameObject.activeSelf ? "on" : "off";
		MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>();
		Rigidbody rigidbody = gameObject.GetComponent<Rigidbody>();
		if (renderer)
		{
			text = text + ", material " + renderer.materials[0].name;
		}
		if (rigidbody)
		{
			text = text + ", " + rigidbody.constraints;
		}
		return text + ", at " + gameObject.transform.position;
	}
}
