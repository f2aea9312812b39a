using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the example does: a new process, the title, the menu and typed commands.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	static Dictionary<FieldInfo, object> initial;

	// A new start of the process: every static field as the process began (collections new), then scene 0.
	protected string Launch(string prefsFile = null)
	{
		initial ??= typeof(Engine).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var (field, value) in initial)
			field.SetValue(null, value is IEnumerable && !(value is string) || value is System.Random ? System.Activator.CreateInstance(value.GetType()) : value);
		Engine.Out = output;
		Scenes.Register();
		return Run(() => Engine.Start(prefsFile));
	}

	// Launched, these PlayerPrefs set, and the title tapped: the menu.
	protected void Menu(params (string key, int value)[] prefs)
	{
		Launch();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Run("click Title");
	}

	// From the menu: the level screen, the level and its Tap prompt.
	protected string Play(string level = "Level1") => Run("click ReadyScreen", "click " + level, "click Tap");

	protected string Run(params string[] commands) => Run(() =>
	{
		foreach (var command in commands) Program.Run(command);
	});

	string Run(System.Action action)
	{
		int from = output.ToString().Length;
		action();
		return output.ToString().Substring(from);
	}

	// Falling objects made from these prefabs land on the pony; one frame runs.
	protected string Hit(params GameObject[] prefabs) => Run(() =>
	{
		foreach (var prefab in prefabs) Object.Instantiate(prefab, Pony.transform.position, Quaternion.identity);
		Engine.Frame();
	});

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static GameObject Pony => GameObject.FindGameObjectWithTag("Player");

	protected static GameController Controller => Find("_GameController").GetComponent<GameController>();

	protected static StarSpawner Spawner => Controller.spawner;

	// What a sprite shows: its sprite's name, or hidden.
	protected static string Shows(string name)
	{
		var renderer = Find(name).GetComponent<SpriteRenderer>();
		return renderer.enabled ? renderer.sprite.name : "hidden";
	}

	protected static Vector3 At(string name) => Find(name).transform.position;

	protected static int Count(string name) => Engine.objects.Count(o => o.name == name);
}
