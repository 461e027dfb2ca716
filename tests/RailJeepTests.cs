/*
 * Exercises the rail jeep scene, whose main loop moves the jeep between junctions, runs the scoped
 * rifle and saves health and XP. A helper writes a save, loads the scene and runs 60 frames; each
 * test then sends messages to MainLoop and checks its fields, the camera and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RailJeepTests
{
	/// <summary>The rail scene with a save of 38% XP and 50% health and the slots bought.</summary>
	static DinosaurMainLooBpack Rail(params int[] boughtSlots)
	{
		// Every key is written before LoadScene so the scene starts from this save; a bought slot
		// is stored as 2 under ShopSQBought plus its number.
		Play.Fresh();
		PlayerPrefs.SetInt("XPBarNoAmount", 38);
		PlayerPrefs.SetInt("HealthBarNoAmount", 50);
		foreach (int slot in boughtSlots) PlayerPrefs.SetInt("ShopSQBought" + slot, 2);
		PlayerPrefs.SetInt("DinoSafariGame", 1);
		PlayerPrefs.SetInt("AndroidVersion", 1);
		Scenes.Register(new string[0]);
		Engine.LoadScene(Scenes.RailJeep);
		Play.Run("frames 60");
		return Play.Script<DinosaurMainLooBpack>("MainLoop");
	}

	[Fact]
	public void TheTrailStartsAtAJunctionWithAWholeWindscreenAndThreeRounds()
	{
		DinosaurMainLooBpack rail = Rail();
		// RndInt picks the start junction, and the jeep must stand within 1.5 units of it.
		Vector3 junction = rail.PathJuncTransform[rail.RndInt].position;
		Assert.True(Vector3.Distance(junction, rail.JeepTransform.position) < 1.5f);
		Assert.Equal(3, rail.JeepRifleBulletsNo);
		Assert.True(rail.JeepGlassColObj.activeSelf && !rail.JeepGlassObj.activeSelf);
		Assert.True(Play.Script<AIHumanCharacterControllerJS>("PlayerControl").TreasureChestObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void TheArrowsChooseTheNextJunctionAndTheJeepDrivesThere()
	{
		DinosaurMainLooBpack rail = Rail();
		int from = rail.JeepPathJunction;
		// One frame is enough for the left arrow to set the target to PathLeft of the old
		// junction; 100 more frames must bring the jeep over 5 units closer.
		Play.Run("send MainLoop ArrowLeftClicked", "frames 1");
		Assert.Equal(rail.PathLeft[from], rail.JeepPathJunction);
		Vector3 goal = rail.PathJuncTransform[rail.JeepPathJunction].position;
		float before = Vector3.Distance(goal, rail.JeepTransform.position);
		Play.Run("frames 100");
		Assert.True(Vector3.Distance(goal, rail.JeepTransform.position) < before - 5);
	}

	[Fact]
	public void TheStickTurnsTheView()
	{
		DinosaurMainLooBpack rail = Rail();
		float before = rail.CameraTransform.eulerAngles.y;
		Play.Run("input Horizontal 1", "frames 20");
		Assert.NotEqual(before, rail.CameraTransform.eulerAngles.y);
	}

	[Fact]
	public void TheScopeZoomsFromFortyFiveDownToOne()
	{
		DinosaurMainLooBpack rail = Rail();
		Play.Run("send MainLoop ZoomTouched", "frames 5");
		Assert.True(rail.DisplayScope);
		// ZoomKeyY maps onto field of view: 1 gives 1 degree, 0 gives 45.
		rail.ZoomKeyY = 1;
		Play.Run("send MainLoop ZoomKeyTouch");
		Assert.Equal(1f, rail.OurCamera.fieldOfView);
		rail.ZoomKeyY = 0;
		Play.Run("send MainLoop ZoomKeyTouch");
		Assert.Equal(45f, rail.OurCamera.fieldOfView);
		Play.Run("send MainLoop ScopeOff");
		Assert.False(rail.DisplayScope);
	}

	[Fact]
	public void AShotStraightAheadBreaksTheWindscreen()
	{
		DinosaurMainLooBpack rail = Rail();
		// A shot straight ahead from the scoped start hits the windscreen, swapping it for broken
		// glass.
		Play.Run("send MainLoop ZoomTouched", "frames 5", "send MainLoop FireButtonClicked");
		Assert.False(rail.JeepWindScreenObj.activeSelf);
		Assert.True(rail.JeepGlassObj.activeSelf);
	}

	[Fact]
	public void TheRifleFiresThreeRoundsThenReloads()
	{
		DinosaurMainLooBpack rail = Rail();
		Play.Run("send MainLoop ZoomTouched", "frames 5");
		// Each shot is followed by 300 frames, so the reload after the third has finished and the
		// count reads 3 again.
		for (int i = 0; i < 3; i++) Play.Run("send MainLoop FireButtonClicked", "frames 300");
		Assert.Equal(3, rail.JeepRifleBulletsNo);
		Play.NoExceptions();
	}

	[Fact]
	public void TheRifleKillsAnAnimalItsStatsOpenAndTheCurveClosesThem()
	{
		DinosaurMainLooBpack rail = Rail();
		var animal = Play.Script<AICharacterControllerBackUp>("AICharacterControllerBackUp");
		// The player rides in the rail jeep; the animal stands 10 units ahead of the rifle.
		Vector3 seat = rail.JeepTransform.position;
		Play.Run("move Player " + seat.x + " 0 " + seat.z, "send MainLoop ZoomTouched", "frames 5");
		// The first round breaks the windscreen; the rifle reloads after its three.
		for (int i = 0; i < 6; i++)
		{
			// The target point comes from the camera's current position and facing on every pass;
			// six tries leave room for the windscreen round and a reload, and the loop stops once
			// the animal is dying.
			Vector3 at = rail.CameraTransform.position + rail.CameraTransform.TransformDirection(Vector3.forward) * 10;
			Play.Run("move AICharacterControllerBackUp " + at.x + " " + at.y + " " + at.z, "frames 2", "send MainLoop FireButtonClicked", "frames 1");
			if (animal.AnimalDying) break;
			Play.Run("frames 300");
		}
		Assert.True(animal.AnimalDying || animal.AnimalDead);
		// After 100 frames the kill's stats screen is up, and clicking its curve closes it.
		Play.Run("frames 100");
		Assert.True(rail.StatsScreen);
		Play.Run("send MainLoop StatsCurveClicked", "frames 2");
		Assert.False(rail.StatsScreen);
		Play.NoExceptions();
	}

	[Fact]
	public void PauseStopsTheTrailAndExitGoesToTheMenu()
	{
		DinosaurMainLooBpack rail = Rail();
		Play.Run("send MainLoop PauseClicked");
		Assert.True(rail.InPause);
		Play.Run("send MainLoop PauseResumeClicked", "frames 5");
		Assert.False(rail.InPause);
		// Exiting from pause leaves the rail scene for the menu, whose MenuScreen is on.
		Play.Run("send MainLoop PauseClicked", "send MainLoop PauseExitClicked", "frames 5");
		Assert.True(rail.InMenu);
		Assert.True(Play.Script<MenuMainLoop>("MenuMainLoop").MenuScreen);
	}

	[Fact]
	public void HealthAndXPAreSavedAsTheMainLoopSavesThem()
	{
		DinosaurMainLooBpack rail = Rail();
		// An animal's bite, sent to its main loop's object as the animals send it.
		Play.Run("send MainLoop HealthMinus 20");
		// Health 50 less the bite of 20 is saved as 30.
		Assert.Equal(30, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Play.Run("send MainLoop ShotSomething");
		// An award of 30 after a shot brings saved XP from 38 to 68.
		rail.AwardCalc = 30;
		Play.Run("send MainLoop AwardTweenerFinished");
		Assert.Equal(68, PlayerPrefs.GetInt("XPBarNoAmount"));
		// Past 100 the bar wraps once and gives one Sunga; a broken windscreen's point stays lost.
		int sungas = rail.SungaAmount;
		// Trace: 68 + 40 = 108 wraps to 8 with one Sunga, and the following award of 1 still
		// leaves 8 saved.
		rail.AwardCalc = 40;
		Play.Run("send MainLoop AwardTweenerFinished", "send MainLoop AwayTweenerFinished");
		rail.AwardCalc = 1;
		Play.Run("send MainLoop AwardTweenerFinished");
		Assert.Equal(8, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.Equal(sungas + 1, rail.SungaAmount);
	}

	[Fact]
	public void BoughtAnimalsAreSentUpdateOnWithTheirNumbers()
	{
		DinosaurMainLooBpack rail = Rail(2);
		// Buying slot 2 gives three live animals.
		Assert.Equal(3, rail.AnimalsAliveNo);
		Assert.DoesNotContain(Debug.Errors, e => e.Contains("UpdateOn"));
	}
}
