/*
 * The start: builds the game's scene in code, as Unity's scene file would, wires the scripts' public
 * fields as the Inspector would, then reads one command a line from standard input:
 *   Target.Method [arg]  calls a public method of the script Target (or of the object Target), as a
 *                        button's OnClick would; arg is a number, true/false, a string or an object's name
 *   tap N                taps letter tile N (1 to 12), while it is shown
 *   slot N               taps answer slot N (1 = first letter of the word)
 *   key L                presses key L for one frame
 *   wait S               lets S seconds pass
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Play
{
	public static void Main()
	{
		Launch();
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	/// <summary>Builds and loads the scene, then runs its first frame.</summary>
	public static void Launch()
	{
		Host.Reset();
		var game = Add<GameControl>("GameControl");
		game.gameObject.AddComponent<LevelDownloader>();
		Add<Camera>("camera").gameObject.AddComponent<AudioSource>();
		Add<UiControl>("UiControl");
		Add<SoundManager>("SoundManager");
		Add<SoundControl>("SoundControl");
		Add<InAppPurchaser>("InAppPurchaser");
		Add<GoogleMobileAdsDemoScript>("GoogleMobileAdsDemoScript");
		Add<Deneme>("Deneme").sl = Slot(new GameObject("denemeSlot"));

		game.givenLetters = new List<GivenLetter>();
		for (int i = 1; i <= 12; i++)
		{
			var tile = Add<GivenLetter>("tile" + i);
			tile.bg = Add<Image>("tile" + i + ".bg");
			tile.letter = Add<Text>("tile" + i + ".letter");
			game.givenLetters.Add(tile);
		}
		game.letterObjPrefab = new GameObject("slot");
		Host.Asset(game.letterObjPrefab);
		Slot(game.letterObjPrefab);

		// Every other field of an engine type gets an object of its own, named after the field.
		foreach (var script in Host.Scripts())
			foreach (var field in script.GetType().GetFields())
				if (!field.IsStatic && field.GetValue(script) == null && field.FieldType.Assembly == typeof(Object).Assembly)
					field.SetValue(script, Make(field.FieldType, field.Name));

		// The scene's starting layout: these are hidden, and the level-end panel waits off screen.
		foreach (var name in new[] { "levelLoadingPanel", "tutorialPopUp", "ipUcuPanel", "ipUcuPopUpPanel", "marketPanel", "topKoruma", "updateButton", "resultPanel", "loadingPercentage", "hardKapak1", "hardKapak2", "hardKapak3" })
			Host.Find(name).SetActive(false);
		Host.Find("levelEndPanel").transform.localPosition = new Vector3(0, 2000, 0);

		Host.Load();
		Host.Frame();
	}

	public static void Run(string line)
	{
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1].Trim() : null;
		Host.Try(() =>
		{
			switch (words[0])
			{
				case "":
					return;
				case "wait":
					Host.Wait(double.Parse(arg, CultureInfo.InvariantCulture));
					return;
				case "key":
					Host.keysDown.Add(Enum.Parse<KeyCode>(arg));
					Host.Frame();
					return;
				case "tap":
					var tile = GameControl.instance.givenLetters[int.Parse(arg) - 1];
					if (tile.bg.gameObject.activeSelf)
						GameControl.instance.TrySelecGivenLetter(tile);
					return;
				case "slot":
					GameControl.instance.selectedLetters[int.Parse(arg) - 1].DeselectLetter();
					return;
			}
			var target = words[0].Split('.');
			var script = Host.Scripts().First(s => (s.GetType().Name == target[0] || s.name == target[0]) && s.GetType().GetMethod(target[1]) != null);
			var method = script.GetType().GetMethod(target[1]);
			method.Invoke(script, method.GetParameters().Select(p => Arg(arg, p.ParameterType)).ToArray());
		});
	}

	static object Arg(string arg, Type type)
	{
		if (!typeof(Object).IsAssignableFrom(type))
			return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		var named = Host.Find(arg);
		return type == typeof(GameObject) ? named : named.GetComponent(type);
	}

	static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	static SelectedLetter Slot(GameObject slot)
	{
		var selected = slot.AddComponent<SelectedLetter>();
		selected.letter = slot.AddComponent<Text>();
		return selected;
	}

	static Object Make(Type type, string name)
	{
		if (type == typeof(GameObject))
			return new GameObject(name);
		if (typeof(Transform).IsAssignableFrom(type))
			return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(type))
			return new GameObject(name).AddComponent(type);
		var asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}
}
