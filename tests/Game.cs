// Starts the game as examples/Play does, in a data folder of its own, and keeps what it prints.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

class Game
{
	readonly StringWriter output = new StringWriter();

	/// <summary>A new, empty data folder, chosen for what follows.</summary>
	public static string NewData()
	{
		var data = Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("GAME_DATA", data);
		return data;
	}

	/// <summary>
	/// Runs the calling test again in a load context of its own, where the game's static fields
	/// (the script instances, the store, Levels) start as in a new process. True where it ran there.
	/// </summary>
	public static bool RanApart(object test, [CallerMemberName] string name = null)
	{
		if (AssemblyLoadContext.GetLoadContext(typeof(Game).Assembly) != AssemblyLoadContext.Default)
			return false;
		var apart = new Apart();
		try
		{
			var type = apart.LoadFromAssemblyPath(typeof(Game).Assembly.Location).GetType(test.GetType().FullName);
			type.GetMethod(name).Invoke(Activator.CreateInstance(type), null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Throw(e.InnerException);
		}
		finally
		{
			apart.Unload();
		}
		return true;
	}

	class Apart : AssemblyLoadContext
	{
		public Apart() : base(isCollectible: true) { }

		protected override Assembly Load(AssemblyName name) => name.Name is "Stubs" or "Game" or "Play" or "Tests"
			? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
	}

	public Game(string data = null)
	{
		Environment.SetEnvironmentVariable("GAME_DATA", data ?? NewData());
		Host.Output = output;
		Play.Launch();
	}

	public string Output => output.ToString();

	public static GameControl Control => GameControl.instance;

	public Game Run(params string[] commands)
	{
		foreach (var command in commands)
			Play.Run(command);
		return this;
	}

	/// <summary>Opens level Items.LastLevel and waits until it plays.</summary>
	public Game Open() => Run("GameControl.OpenLevel", "wait 2");

	/// <summary>Taps, for each letter, the first shown tile that holds it.</summary>
	public Game Spell(string word)
	{
		foreach (var letter in word)
			Run("tap " + (Control.givenLetters.FindIndex(t => t.letter.text == letter.ToString() && t.bg.gameObject.activeSelf) + 1));
		return this;
	}

	public static string Slots => string.Concat(Control.selectedLetters.Select(s => s.letter.text));
}
