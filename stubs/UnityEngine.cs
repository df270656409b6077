// Stand-in for the Unity engine, the host that loads the game's scripts. It holds only the members
// that the game calls, and does only the engine work that they rest on: a scene of GameObjects, a
// frame loop run by the host (Engine), Start and Update, Invoke, coroutines, scene loading, scaled
// time, in-memory PlayerPrefs and held keys. Nothing is rendered, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: a fresh scene, frames of 1/60 s of scaled time, and the scene
	/// that Application.LoadLevel asked for once the current one was left.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();

		public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static string loadedScene;

		internal static string sceneAsked;

		internal static double now;

		private static int frameCount;

		private static List<Routine> routines = new List<Routine>();

		private static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		private class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public double wake;

			public int frame;
		}

		public static void NewScene()
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			started.Clear();
			heldKeys.Clear();
			loadedScene = null;
			sceneAsked = null;
			now = 0.0;
			Time.timeScale = 1f;
		}

		public static void Run(float seconds)
		{
			for (int j = 0; j < Math.Round(seconds * 60f); j++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			frameCount++;
			// Every frame lasts exactly timeScale/60 s, unlike Unity, where deltaTime follows the
			// measured frame time. Run(2) is therefore always 120 frames, and 2 s of scaled time.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running())
			{
				if (started.Add(behaviour))
				{
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Running())
			{
				Call(behaviour, "Update");
			}
			foreach (var invoke in invokes.ToArray())
			{
				if (now >= invoke.due - 1e-6 && invokes.Remove(invoke))
				{
					Call(invoke.owner, invoke.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (frameCount > routine.frame && now >= routine.wake - 1e-6 && routines.Contains(routine))
				{
					Resume(routine);
				}
			}
			if (sceneAsked != null)
			{
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					Call(behaviour, "OnDestroy");
				}
				objects.Clear();
				routines.Clear();
				invokes.Clear();
				loadedScene = sceneAsked;
				sceneAsked = null;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add((owner, method, now + delay));
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine
			{
				owner = owner,
				body = body
			};
			routines.Add(routine);
			Resume(routine);
		}

		private static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.wake = now + ((routine.body.Current is WaitForSeconds wait) ? wait.seconds : 0f);
		}

		internal static object Call(object target, string method)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject item in objects.ToArray())
			{
				foreach (Component component in item.components)
				{
					if (component is MonoBehaviour behaviour)
					{
						list.Add(behaviour);
					}
				}
			}
			return list;
		}

		private static IEnumerable<MonoBehaviour> Running()
		{
			return Behaviours().FindAll((MonoBehaviour behaviour) => behaviour.gameObject.activeSelf && behaviour.enabled);
		}
	}

	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject item in Engine.objects)
			{
				if (item.activeSelf)
				{
					foreach (Component component in item.components)
					{
						if (type.IsInstanceOfType(component))
						{
							return component;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// This is only a null check, unlike Unity, where a destroyed object also counts as false.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj is not null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject => this;

		public Transform transform { get; }

		public GameObject(string name)
		{
			base.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		private List<Transform> children = new List<Transform>();

		public Vector3 position;

		public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform parent)
		{
			// This only appends to the new parent's child list. Unity's SetParent also removes the
			// child from its old parent and sets transform.parent.
			parent.children.Add(this);
		}

		/// <summary>
		/// Moves along the object's own axes, as Unity's default Space.Self does.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			Quaternion q = rotation;
			float tx = 2f * (q.y * z - q.z * y);
			float ty = 2f * (q.z * x - q.x * z);
			float tz = 2f * (q.x * y - q.y * x);
			position.x += x + q.w * tx + q.y * tz - q.z * ty;
			position.y += y + q.w * ty + q.z * tx - q.x * tz;
			position.z += z + q.w * tz + q.x * ty - q.y * tx;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return $"({x:0.00}, {y:0.00}, {z:0.00})";
		}
	}

	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only logs the clip name and ignores volumeScale. Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("PlayOneShot: " + clip.name);
		}
	}

	public class Material : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material[] materials;
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		/// <summary>
		/// Does nothing, and values live only in memory for the process, unlike Unity, which writes
		/// them to disk.
		/// </summary>
		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.heldKeys.Contains(key);
		}
	}

	public enum RuntimePlatform
	{
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static bool isEditor;

		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			Engine.sceneAsked = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.sceneAsked = index.ToString();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
