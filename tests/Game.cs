// Test helper: a fresh launch (no saved data, the game's statics as at start) and the example's
// own scenes and console commands.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static readonly Dictionary<FieldInfo, object> statics;

	static Game()
	{
		Host.Quiet = true;
		Scenes.Register();
		statics = typeof(MenuUI_canvas).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
	}

	public static void Launch(string scene = "MenuScene", System.Action setup = null)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var s in statics) s.Key.SetValue(null, s.Value);
		setup?.Invoke();
		Host.Start(scene);
		Host.Step();
	}

	public static void Do(params string[] commands)
	{
		foreach (var c in commands) Commands.Run(c);
	}

	/// <summary>Starts the race scene straight away on a level, with saved coins.</summary>
	public static void Race(int level = 2, int coins = 100) => Launch("InGame", () =>
	{
		LevelselectionPage.CurrentLevel = level;
		PlayerPrefs.SetInt("CoinCount", coins);
	});

	public static GameObject Bike => Bike_Manager_m.instance._myBikes;
	public static GameObject Get(string name) => Host.FindAny(name);
	public static string Label(string name) => Get(name).GetComponent<Text>().text;
	public static bool Shown(string name) => Get(name) is GameObject go && go.activeInHierarchy;
	public static int Coins => PlayerPrefs.GetInt("CoinCount");
	public static List<string> Requests => AdManager.instance.Requests;
}
