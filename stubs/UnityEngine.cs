/*
 * Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only the members that the
 * game's scripts and the start (examples/Play) call. What the player would see and hear is printed
 * through Host.Print, one line for each change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a game object with its components; references inside the copy point at the copy.
		/// The copy is named after the original and its number, and wakes at once.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			// Unity names a copy after the original plus "(Clone)"; this stub appends a running
			// count, so the first copy of "slot" is "slot1" and the second "slot2".
			var copy = new GameObject(original.name + ++original.copies);
			copy.components.Clear();
			var map = new Dictionary<object, object> { [original] = copy };
			foreach (var c in original.components)
				map[c] = c.Copy();
			foreach (var c in map.Values.OfType<Component>())
			{
				copy.components.Add(c);
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out var mine))
							f.SetValue(c, mine);
			}
			copy.transform = copy.GetComponent<Transform>();
			Host.Print(copy.name + " created");
			Host.Awake(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal int copies;
		bool active = true;

		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Host.scene.Add(this);
		}

		public bool activeSelf => active;

		public void SetActive(bool value)
		{
			if (active != value)
				Host.Print(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		Vector3 local, scale = Vector3.one;

		public Transform parent;

		public Vector3 localPosition
		{
			get => local;
			set { if (local != value) Host.Print(name + " position " + value); local = value; }
		}

		public Vector3 localScale
		{
			get => scale;
			set { if (scale != value) Host.Print(name + " scale " + value); scale = value; }
		}

		/// <summary>Draw order among siblings: nothing is drawn, so nothing changes.</summary>
		public void SetAsLastSibling() { }
	}

	public class RectTransform : Transform { }

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(System.Collections.IEnumerator routine) => Host.StartCoroutine(routine);

		public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color black => new Color(0, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public override string ToString() => this == black ? "black" : this == green ? "green" : this == red ? "red" : $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min to max - 1.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity's real time, this is Host's frame clock: 0.05 seconds for each frame run,
		/// so after 40 frames it reads 2.
		/// </summary>
		public static float time => (float)Host.clock;
	}

	public enum KeyCode { J, K, L }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Texture2D : Texture
	{
		byte[] image = new byte[0];

		public Texture2D(int width, int height) { }

		/// <summary>
		/// Unity decodes the image and returns false for data it cannot read; this stub keeps the
		/// bytes as they are and always returns true, and EncodeToJPG gives them back unchanged.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			image = data;
			return true;
		}

		public byte[] EncodeToJPG() => image;

		public override string ToString() => "image of " + image.Length + " bytes";
	}

	/// <summary>Loads from the Resources folder beside the binaries; a missing file gives null.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = path == null ? null : Directory.GetFiles(dir, path + ".*").FirstOrDefault();
			if (file == null)
				return null;
			// Every other T gets a Texture2D, so asking for a Sprite or AudioClip gives null here,
			// where Unity would load one.
			if (typeof(T) == typeof(TextAsset))
				return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
			var texture = new Texture2D(2, 2) { name = path };
			texture.LoadImage(File.ReadAllBytes(file));
			return texture as T;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute)
				Host.Print("sound " + clip.name);
		}
	}

	public class Animation : Component
	{
		public void Play() => Host.Print(name + " plays");
	}

	public class Camera : Component
	{
		/// <summary>
		/// Unity picks the camera tagged MainCamera; this stub takes the first Camera in the scene.
		/// </summary>
		public static Camera main => Host.scene.SelectMany(g => g.components).OfType<Camera>().FirstOrDefault();
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs the game.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		/// <summary>The folder named by the GAME_DATA setting, else one in the user's local data.</summary>
		public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "word-game")).FullName;

		public static void OpenURL(string url) => Host.Print("open URL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print("log: " + message);
	}

	/// <summary>Kept in PlayerPrefs.json in Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static Dictionary<string, string> Prefs
		{
			get
			{
				var file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (file != loadedFrom)
				{
					prefs = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
					loadedFrom = file;
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;

		/// <summary>
		/// Every set rewrites the whole file at once; Unity's PlayerPrefs writes on Save or on
		/// quit.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllText(loadedFrom, JsonConvert.SerializeObject(prefs));
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}
}
