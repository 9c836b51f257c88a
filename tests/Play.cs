using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A clean start for each test: its own PlayerPrefs file, no objects, GlobalValues as at launch, a
/// fixed seed and the printed log captured. Commands go through the player, as typed.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	static readonly Dictionary<FieldInfo, object> launch = typeof(GlobalValues).GetFields(BindingFlags.Static | BindingFlags.Public)
		.ToDictionary(f => f, f => Fresh(f.GetValue(null)));

	/// <summary>A copy of a launch value: arrays copied, collections new and empty as at launch.</summary>
	static object Fresh(object value)
	{
		Array array = value as Array;
		if (array != null) {
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Fresh(copy.GetValue(i)), i);
			return copy;
		}
		return value is ICollection ? Activator.CreateInstance(value.GetType()) : value;
	}

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Restart();
		UnityEngine.Random.InitState(1);
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>As a new launch of the program: nothing in memory but what was saved.</summary>
	protected static void Restart()
	{
		Host.Reset();
		foreach (FieldInfo f in launch.Keys) f.SetValue(null, Fresh(launch[f]));
		Scenes.Register();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>Frames of 0.1 s, for long waits.</summary>
	protected static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 10; i++) Host.Frame(0.1f);
	}

	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
	protected static GameObject Obj(string name) { return Program.Find(name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static string TextOf(string name) { return Get<Text>(name).text; }
	protected static string SpriteOf(string name) { return Get<Image>(name).sprite.name; }
	protected static Color ColorOf(string name) { return Get<Image>(name).color; }

	/// <summary>The menu after the opening, the tutorial already played.</summary>
	protected static void Menu()
	{
		PlayerPrefs.SetInt("isPlayedTutorial", 1);
		Host.Start(0);
		Do("wait 3.6");
		Assert.Equal("menu", Scene);
	}

	/// <summary>A round of that mode and level, past the ready count.</summary>
	protected static void Round(int mode, int lv)
	{
		PlayerPrefs.SetInt("playModeNow", mode);
		PlayerPrefsX.SetBoolArray("playerLV" + mode, new[] { true, lv >= 1, lv >= 2 });
		Menu();
		Do("tap Level" + lv + "/BtnPlay", "wait 3.1");
		Assert.False(Obj("ReadyPanel"));
	}

	protected static BtnNumberCtrlParent Button(int i)
	{
		return GlobalValues.BtnNumberListTra.GetChild(i).GetComponent<BtnNumberCtrlParent>();
	}

	/// <summary>Gives buttons 0 and 1 the number n, and taps them.</summary>
	protected static void Match(int n)
	{
		Button(0).setNumber(n);
		Button(1).setNumber(n);
		Do("tap Number0", "tap Number1");
	}

	/// <summary>A number that is not the multiplier.</summary>
	protected static int Plain { get { return GlobalValues.multiNumber % 9 + 1; } }

	protected static Animator Anim(string name) { return Get<Animator>(name); }
}
