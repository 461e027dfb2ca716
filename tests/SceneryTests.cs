/*
 * Checks scenery scripts in the safari scene: gull spawning and its waypoint lists, the canyon
 * run's trigger, the ice age tutorial scenery and static marking. Each test loads DinoSafariScene,
 * runs frames or sends messages, and reads objects from Engine.Objects or script fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	/// <summary>
	/// Counts live gulls by their clone name.
	/// </summary>
	static int Gulls() { return Engine.Objects.Count(g => g.name == "Gull(Clone)"); }

	[Fact]
	public void GullsComeEveryFiveSecondsWhileFewerThanMax()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		Play.Run("frames 240");
		// No gull by frame 240 and one by 260 pins the first spawn between them.
		Assert.Equal(0, Gulls());
		Play.Run("frames 20");
		Assert.Equal(1, Gulls());
		// BirdOnScene is static; at 4, no further gull may appear in the next 300 frames.
		Core.BirdOnScene = 4;
		Play.Run("frames 300");
		Assert.Equal(1, Gulls());
		Play.NoExceptions();
	}

	[Fact]
	public void GullsComeFromTheLastThreePointsToo()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		// 1300 frames give enough spawns for at least one to start on Spawn4, Spawn5 or Spawn6.
		Play.Run("frames 1300");
		Core core = Play.Script<Core>("Gulls");
		var last = new[] { core.Spawn4, core.Spawn5, core.Spawn6 }.Select(t => t.position);
		Assert.Contains(Engine.Objects, g => g.name == "Gull(Clone)" && last.Contains(g.transform.position));
	}

	[Fact]
	public void WaypointListsHoldTheGroupsChildrenOnly()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		Core core = Play.Script<Core>("Gulls");
		for (int i = 0; i < 3; i++) new GameObject("Point" + i).transform.parent = core.waypointGroup[1].transform;
		// waypointList is static, so it is reset before GetWaypoints rebuilds it; group 0 yields
		// an empty list and group 1 its three new children, never its own transform.
		Core.waypointList = new UnityScript.Lang.Array();
		core.GetWaypoints();
		Assert.Equal(2, Core.waypointList.length);
		Assert.Equal(0, ((UnityScript.Lang.Array)Core.waypointList[0]).length);
		var second = (UnityScript.Lang.Array)Core.waypointList[1];
		Assert.Equal(3, second.length);
		Assert.DoesNotContain(core.waypointGroup[1].transform, second.Cast<object>());
	}

	static GameObject Driver(string tag)
	{
		// A tagged object with a collider at (0, 0, 50), to be moved onto a trigger.
		var driver = new GameObject(tag);
		driver.tag = tag;
		driver.AddComponent<Collider>();
		driver.transform.position = new Vector3(0, 0, 50);
		return driver;
	}

	[Fact]
	public void OnlyTheJeepDriverStartsAndEndsTheCanyonRun()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		var canyon = Play.Script<AICanyonCharacterController>("AICanyonCharacterController");
		Play.Script<DinosaurMainLoop>("MainLoop").AnimalsUnlocked[canyon.AnimalNo] = true;
		Play.Run("frames 2");
		// The herd's code object is switched off so only the trigger can turn it back on; an
		// untagged walker at the start leaves it off.
		canyon.AnimalCodeObj.SetActive(false);
		GameObject walker = Driver("Untagged");
		walker.transform.position = Play.Script<CanyonRun>("CanyonRun").transform.position;
		Play.Run("frames 2");
		Assert.False(canyon.AnimalCodeObj.activeSelf);
		Driver("JeepDriver");
		Play.MoveTo("JeepDriver", Play.Script<CanyonRun>("CanyonRun").transform);
		Play.Run("frames 2");
		Assert.True(canyon.AnimalCodeObj.activeSelf);
		// Reaching CanyonRunOff turns the canyon herd off.
		Play.MoveTo("JeepDriver", Play.Script<CanyonRunOff>("CanyonRunOff").transform);
		Play.Run("frames 2");
		Assert.False(canyon.AnimalOn);
		// Only the canyon herd: the other animals stay on.
		Assert.True(Play.Script<AICharacterControllerBackUp>("AICharacterControllerBackUp").AnimalOn);
	}

	[Fact]
	public void IceAgeSceneryHidesForTheTutorialAndComesBack()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		var island = Play.Script<IceAgeIslandMainLoop>("Ice Age Scene");
		Assert.All(island.TutorialScenearyObj, o => Assert.False(o.activeSelf));
		Play.Run("send \"Ice Age Scene\" TutorialOff");
		Assert.All(island.TutorialScenearyObj, o => Assert.True(o.activeSelf));
		Play.Run("send \"Ice Age Scene\" TutorialOn");
		Assert.All(island.TutorialScenearyObj, o => Assert.False(o.activeSelf));
	}

	[Fact]
	public void CombineStaticMarksTheObjectsUnderItStatic()
	{
		Play.Scene("DinoSafariScene", "DinoSafariGame");
		GameObject ours = Play.Script<CombineStatic>("StaticScenery").OurObj;
		Assert.True(ours.isStatic);
	}
}
