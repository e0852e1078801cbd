/*
 * Stand-in for the Unity player's own part: the scene's objects, Awake, Start and Update, frames on a
 * clock of its own, coroutines, Invoke, the keys pressed in a frame, and the output lines. An error in
 * a script is printed and the frame goes on, as in Unity's console.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const double FrameTime = 0.05;

		public static TextWriter Output = Console.Out;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static double clock;

		static long frameCount;
		static bool loaded;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();

		class Routine
		{
			public IEnumerator steps;
			public long frame;
			public double until;
		}

		/// <summary>Prints one line of what the player sees or hears, once the scene is loaded.</summary>
		public static void Print(string line)
		{
			if (loaded)
				Output.WriteLine(line);
		}

		/// <summary>A new launch: an empty scene at time 0.</summary>
		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			keysDown.Clear();
			frameCount = 0;
			clock = 0;
			loaded = false;
		}

		/// <summary>A prefab is an asset: it is not in the scene and gets no Awake, Start or Update.</summary>
		public static void Asset(GameObject prefab) => scene.Remove(prefab);

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

		public static MonoBehaviour[] Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		/// <summary>The scene is wired: every script wakes.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (var go in scene.ToArray())
				Awake(go);
		}

		internal static void Awake(GameObject go)
		{
			foreach (var script in go.components.OfType<MonoBehaviour>().ToArray())
				Call(script, "Awake");
		}

		/// <summary>One frame: Start for new active scripts, Update, due invokes and coroutines.</summary>
		public static void Frame()
		{
			clock = ++frameCount * FrameTime;
			foreach (var script in Scripts())
				if (!script.started && script.gameObject.activeSelf)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in Scripts())
				if (script.gameObject.activeSelf)
					Call(script, "Update");
			foreach (var due in invokes.Where(i => i.at <= clock + 1e-6).ToArray())
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			foreach (var routine in routines.Where(r => r.frame < frameCount && r.until <= clock + 1e-6).ToArray())
				Step(routine);
			keysDown.Clear();
		}

		/// <summary>Runs frames until the given seconds have passed.</summary>
		public static void Wait(double seconds)
		{
			for (var end = clock + seconds - 1e-6; clock < end;)
				Frame();
		}

		public static void Try(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Print("error: " + ((e as TargetInvocationException)?.InnerException ?? e));
			}
		}

		static void Call(MonoBehaviour script, string method) =>
			Try(() => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null));

		internal static void Invoke(MonoBehaviour script, string method, float delay) => invokes.Add((clock + delay, script, method));

		/// <summary>Runs to the first yield now; the rest resumes on a later frame, or once its seconds have passed.</summary>
		internal static void StartCoroutine(IEnumerator steps)
		{
			var routine = new Routine { steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			var more = false;
			Try(() => more = routine.steps.MoveNext());
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.until = routine.steps.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
		}
	}
}
