using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game as the start makes it: engine, prefs and the game's statics reset.</summary>
public static class Play
{
	public static readonly List<string> Lines = new List<string>();

	public static void Fresh()
	{
		Engine.Reset();
		PlayerPrefs.File = null;
		PlayerPrefs.DeleteAll();
		Debug.Exceptions.Clear();
		Debug.Errors.Clear();
		Lines.Clear();
		Engine.Output = Lines.Add;
		Core.BirdOnScene = 0;
		Core.waypointList = new UnityScript.Lang.Array();
		UnityEngine.Random.InitState(7);
		AdMobAndroid.BannerCreated = AdMobAndroid.BannerShown = false;
	}

	public static void Boot(params string[] flags)
	{
		Fresh();
		Program.Boot(flags);
	}

	/// <summary>A scene of the start's table built on its own, the edition's flags saved as the loader saves them.</summary>
	public static void Scene(string name, params string[] flags)
	{
		Fresh();
		foreach (string f in flags) PlayerPrefs.SetInt(f, 1);
		Scenes.Register(flags);
		Engine.LoadScene(name);
	}

	/// <summary>A save with 3 Sungas, 40 XP and 2 medikits, the slots bought, then Play from the
	/// edition's menu (Safari2Game unless named), past the tutorial unless tutorialNo is below 1.</summary>
	public static DinosaurMainLoop Game(string edition, int tutorialNo, params int[] boughtSlots)
	{
		return Game(new[] { edition, "AndroidVersion", "FreeVersion" }, tutorialNo, boughtSlots);
	}

	/// <summary>The same, with the boot loader's flags named (a desktop edition, say).</summary>
	public static DinosaurMainLoop Game(string[] flags, int tutorialNo, params int[] boughtSlots)
	{
		Fresh();
		PlayerPrefs.SetInt("TutorialNo", tutorialNo);
		PlayerPrefs.SetInt("SungaAmount", 3);
		PlayerPrefs.SetInt("XPBarNoAmount", 40);
		PlayerPrefs.SetFloat("XPBarFloatNo", 40);
		PlayerPrefs.SetInt("MediKitsNo", 2);
		foreach (int slot in boughtSlots) PlayerPrefs.SetInt("ShopSQBought" + slot, 2);
		Program.Boot(flags);
		Run("frames 100", "send MenuMainLoop PlayClicked", "frames 300");
		return Script<DinosaurMainLoop>("MainLoop");
	}

	public static DinosaurMainLoop Game(params int[] boughtSlots) { return Game("Safari2Game", 5, boughtSlots); }

	/// <summary>Moves an object to where a transform stands.</summary>
	public static void MoveTo(string name, Transform to)
	{
		Vector3 p = to.position;
		Run("move " + name + " " + p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.z.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public static T Script<T>(string objectName) where T : Component
	{
		return (T)Engine.Objects.First(g => g.name == objectName).GetComponent(typeof(T));
	}

	public static void Run(params string[] lines)
	{
		foreach (string l in lines) Program.Run(l);
	}

	/// <summary>The scenes loaded so far, in order.</summary>
	public static string[] Loads()
	{
		return Lines.Where(l => l.StartsWith("load ")).Select(l => l.Split(' ', ':')[1]).ToArray();
	}

	public static void NoExceptions()
	{
		Assert.Empty(Debug.Exceptions);
	}
}
