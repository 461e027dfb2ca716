/*
 * Drives one play session through Play.Game, command strings run by Play.Run and direct field
 * writes, then checks the saved PlayerPrefs values and the main loop's labels and objects. The
 * numbers passed to Game are shop slots marked as bought before the session starts, so each test
 * picks which items, vehicles and animals are on. Commands such as "send Target Method arg", "move
 * Name x y z" and "frames n" run in the order given. The frame counts between steps are what let
 * timed effects finish before a check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSessionTests
{
	/// <summary>
	/// Forwards the bought slot numbers to Play.Game; with no arguments an empty slot list is
	/// passed.
	/// </summary>
	static DinosaurMainLoop Game(params int[] boughtSlots) { return Play.Game(boughtSlots); }

	[Fact]
	public void SessionStartShowsTheSaveAndTurnsOnWhatIsBought()
	{
		DinosaurMainLoop game = Game(6, 17, 35, 37, 39, 41, 45, 49);
		// The expected "15%" is built from "80%" by swapping the digits, and it matches the saved
		// HealthBarNoAmount of 15 checked next.
		Assert.Equal("80%".Replace("80", "15"), game.HealthPercentLabel.text);
		Assert.Equal(15, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.Equal("2", game.MediKitsNoLabel.text);
		Assert.Equal("1", game.GasCansNoLabel.text);
		Assert.Equal("100%", game.GasCansPercentLabel.text);
		Assert.Equal("3", game.GunClipsNoLabel.text);
		// The weapon starts with 7 bullets, and the clip image at that same index is expected to
		// be shown.
		Assert.Equal(7, game.OurWeaponStateController.bullets);
		Assert.True(game.GunClipBullets[7].activeSelf);
		Assert.True(game.OurCarMain.JeepOn && game.OurBikeMain.BikeOn && game.OurNGUIMessages.MapHorseOn);
		Assert.True(game.OurQuest.BuildIBaughtPickAxe && game.OurWeaponStateController.UnlimitedClips);
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		Assert.True(player.MediKitsUnlocked && player.MinesUnlocked && player.PistolCrossbowUnlocked);
		// Not every item comes on with this set of slots: the gas canister is expected to stay
		// locked.
		Assert.False(player.GasCanisterUnlocked);
		Assert.Equal(3, PlayerPrefs.GetInt("ProxMineCount"));
		// Only the first two animals are expected to be unlocked with these slots, and index 2
		// must stay locked.
		Assert.True(game.AnimalsUnlocked[0] && game.AnimalsUnlocked[1] && !game.AnimalsUnlocked[2]);
		Assert.Equal("Quest : Kill", game.OurQuest.AnimalQuestTitleLabel.text);
		Play.NoExceptions();
		// The Assassin edition takes every bought slot, up to the last.
		game = Play.Game("AssassinGame", 5, 36, 62);
		// Play.Game here takes the edition name before the slots, and both the middle slot and the
		// highest one must show as unlocked animals.
		Assert.True(game.AnimalsUnlocked[36] && game.AnimalsUnlocked[62]);
		Play.NoExceptions();
	}

	[Fact]
	public void TheTutorialGuidesFromBottlesToPickUpsToArcheryAndEnds()
	{
		// Play.Fresh clears the save, so no TutorialNo is stored. The frame counts give the menu
		// and then the tutorial scene time to load before MainLoop is looked up.
		Play.Fresh();
		Program.Boot("IceAgeGame", "AndroidVersion");
		Play.Run("frames 100", "send MenuMainLoop TutorialPlayClicked", "frames 300");
		DinosaurMainLoop game = Play.Script<DinosaurMainLoop>("MainLoop");
		StarBurstController guide = game.OurStarBurstController;
		Assert.True(game.Tutorial && guide.BottlesDid);
		// The portal must follow the saved ShopSQBought36 value: it is on only when that slot
		// count is at least 1.
		Assert.True(game.OurAIPortalMirror.PortalActivate == (PlayerPrefs.GetInt("ShopSQBought36") >= 1));
		// Every piece of Ice Age scenery kept for the tutorial must be off while the tutorial
		// scene object is on.
		Assert.All(Play.Script<IceAgeIslandMainLoop>("Ice Age Scene").TutorialScenearyObj, o => Assert.False(o.activeSelf));
		Assert.True(game.TutorialSceneObj.activeSelf);
		// Bottles 1 to 3 are shot in turn, and index 0 is not used. Each shot aims at the bottle's
		// x, at y 0, 5 units short along z, and fires with a double tap.
		for (int i = 1; i < 4; i++)
		{
			Vector3 bottle = guide.BottleObj[i].transform.position;
			Play.Run("move GunAimer " + bottle.x + " 0 " + (bottle.z - 5), "send PlayerControl DoubleTapFireClicked");
			Assert.True(guide.BottleSmashObj[i].activeSelf);
		}
		// Two frames after the last smash let the guide move from the bottles to the pick-up step.
		Play.Run("frames 2");
		Assert.True(guide.PickUpsDid);
		Assert.True(guide.SpeechPickUpsObj.activeSelf);
		// Three pick-ups each of gas, gun clips and scrolls are walked onto, with two frames each
		// so the touch registers. Archery must still be off after all nine.
		foreach (Transform[] pickups in new[] { guide.PickUpGasTransform, guide.PickUpGunClipsTransform, guide.PickUpScrollsTransform })
			for (int i = 0; i < 3; i++) { Vector3 p = pickups[i].position; Play.Run("move Player " + p.x + " " + p.y + " " + p.z, "frames 2"); }
		Assert.False(guide.ArcheryDid);
		// Medi kit 0 is the last pick-up, and archery is expected to start right after it.
		Vector3 medi = guide.PickUpMediTransform[0].position;
		Play.Run("move Player " + medi.x + " " + medi.y + " " + medi.z, "frames 2");
		Assert.True(guide.ArcheryDid);
		// Three arrows at the archery target, each hit's view closed with a tap.
		Vector3 target = GameObject.Find("ArcheryTarget").transform.position;
		Play.Run("send PlayerControl UseCompoundBow");
		// For each arrow, the arrow transform is put 5 units short of the target and 0.3 above its
		// centre. The arrow is fired, the test waits 10 frames, taps to close the hit view and
		// waits 50 more frames before the next arrow.
		for (int i = 0; i < 3; i++)
			Play.Run("move FPSArrowTransform " + target.x + " " + (target.y + 0.3f) + " " + (target.z - 5), "send PlayerControl DoubleTapFireClicked", "frames 10", "send PlayerControl ArrowTouchScreen", "frames 50");
		Assert.Equal(3, game.OurAIHumanCharController.TutorialArcheryHits);
		Assert.True(guide.SpeechCompleteObj.activeSelf);
		// TutorialEnd is sent directly, and the 100 frames give it time before the saved
		// TutorialNo of 5 is read.
		Play.Run("send MainLoop TutorialEnd", "frames 100");
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialNo"));
		Assert.False(game.Tutorial || game.TutorialSceneObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void HitsLowerTheSavedHealthAndNoneLeftKillsThePlayer()
	{
		DinosaurMainLoop game = Game();
		// Health starts at the saved 15, so a hit of 10 leaves 5. That shows as 5% with a bar
		// scale of 10 on x.
		Play.Run("send MainLoop HealthMinus 10");
		Assert.Equal(5, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.Equal("5%", game.HealthPercentLabel.text);
		Assert.Equal(10f, game.HealthBarTransform.localScale.x);
		Assert.False(game.OurAIHumanCharController.RangerDead);
		Play.Run("send MainLoop HealthTempShow");
		Assert.True(game.HealthAllObj.activeSelf);
		// A hit of 9 against the 5 left would go below zero. The saved value is expected to stop
		// at 0, and that marks both the character and the scene controller as dead.
		Play.Run("send MainLoop HealthMinus 9");
		Assert.Equal(0, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.True(game.OurAIHumanCharController.RangerDead);
		Assert.True(game.OurSceneController.RangerDead);
		// Continue stays hidden until BloodFinished is sent, so the death view plays out first.
		Assert.False(game.ContinueObj.activeSelf);
		Play.Run("send MainLoop BloodFinished");
		Assert.True(game.ContinueObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void AwardsFillTheXPBarAndAHundredGivesASunga()
	{
		DinosaurMainLoop game = Game();
		// AwardCalc is set by hand so the award in flight is a known 70. From the 40 XP and 3
		// sungas a session starts with, 40 + 70 = 110: a full hundred turns into a fourth sunga
		// and 10 is left on the bar.
		game.AwardCalc = 70;
		Play.Run("send MainLoop ShotSomething");
		Assert.True(game.SungaAwardTweenGUIObj.activeSelf);
		Play.Run("send MainLoop AwardTweenerFinished");
		Assert.Equal(10, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.Equal(4, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal("4", game.XPSungaLabel.text);
		Assert.Equal("10%", game.XPPercentLabel.text);
		// AwayTweenerBegin shows the loss as -5XP, and finishing it takes 5 off the bar's 10,
		// leaving 5.
		Play.Run("send MainLoop AwayTweenerBegin");
		Assert.Equal("-5XP", game.SungaAwayLabel.text);
		Play.Run("send MainLoop AwayTweenerFinished");
		Assert.Equal(5, PlayerPrefs.GetInt("XPBarNoAmount"));
		// With AwardMinusCalc raised to 20 and only 5 on the bar, the result is expected to stop
		// at 0 rather than go negative.
		game.AwardMinusCalc = 20;
		Play.Run("send MainLoop AwayTweenerFinished");
		Assert.Equal(0, PlayerPrefs.GetInt("XPBarNoAmount"));
	}

	[Fact]
	public void MapAreasLoadAsThePlayerComesNear()
	{
		DinosaurMainLoop game = Game();
		// Map3 is not loaded at the start. The player is then put 100 units along z from area 3,
		// and 40 frames later that area must be loaded and flagged.
		Assert.DoesNotContain("Map3", Play.Loads());
		Vector3 area = game.MapArea[3].position;
		Play.Run("move Player " + area.x + " 0 " + (area.z + 100), "frames 40");
		Assert.Contains("Map3", Play.Loads());
		Assert.True(game.MapAreaLoaded[3]);
	}

	[Fact]
	public void ASuppyDropBurstsWhenShotAndItsRewardsArePickedUp()
	{
		DinosaurMainLoop game = Game();
		// ParachuteCount is set one short of its max, so the drop is due within the next two
		// frames.
		game.ParachuteCount = game.ParachuteCountMax - 1;
		Play.Run("frames 2");
		Assert.True(game.ParachuteObj.activeSelf && !game.ParachuteOff);
		Vector3 crate = game.ParachuteTransform.position;
		// Aiming 5 units short of the crate along z and double tapping shoots it.
		Play.Run("move GunAimer " + crate.x + " " + crate.y + " " + (crate.z - 5), "send PlayerControl DoubleTapFireClicked");
		Assert.True(game.ParachuteShot && game.ParachuteBoxObj.activeSelf);
		Assert.True(game.ParachuteRewardsObj[0].activeSelf);
		// Reward 0 shows at once while reward 3 stays hidden.
		Assert.False(game.ParachuteRewardsObj[3].activeSelf);
		// The rewards burst from the crate and fall to the ground below it.
		Play.Run("frames 290");
		Vector3 clip = game.ParachuteRewardsTransform[0].position;
		// Ground is taken as y 0 with 0.05 slack either way. The distance check ignores height and
		// allows up to 5 units from the crate.
		Assert.InRange(clip.y, -0.05f, 0.05f);
		Assert.InRange(Vector3.Distance(new Vector3(clip.x, 0, clip.z), new Vector3(crate.x, 0, crate.z)), 0f, 5f);
		Play.Run("move Player " + clip.x + " " + clip.y + " " + clip.z, "frames 2");
		Assert.False(game.ParachuteRewardsObj[0].activeSelf);
		// Touching the landed clip raises the saved clips from 3 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("GunClipsNo"));
	}

	[Fact]
	public void InGameOptionsOpenTheMenusOptionsAndReadThemBack()
	{
		DinosaurMainLoop game = Game();
		// Options in a session open the menu's More panel and hide the in-game interface until
		// MoreClosed is sent.
		Play.Run("send MainLoop OptionsClicked");
		Assert.True(Play.Script<MenuMainLoop>("MenuMainLoop").MoreUIObj.activeSelf);
		Assert.False(game.NGUIAllObj.activeSelf);
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		// Widget events set the checkbox and slider first, then the menu's handlers read them back
		// into the session.
		Play.Run("send GyroCheckbox OnClick", "send SensitivitySliderUI OnDrag 0.5");
		Play.Run("send MenuMainLoop GyroClicked", "send MenuMainLoop OnSliderChange", "send MenuMainLoop MoreClosed");
		Assert.True(game.GyroOn);
		Assert.Equal(0.5f, game.OurShooterGameCamera.AimSensitivity);
		Assert.True(game.NGUIAllObj.activeSelf);
	}

	[Fact]
	public void BackToTheMenuAndPlayAgain()
	{
		DinosaurMainLoop game = Game();
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		// The play count is read before leaving so its rise by one on return to the menu can be
		// checked.
		int plays = menu.RateMePlayCount;
		// Leaving takes two steps: GameFadeOut starts the menu fade, and FadeOutEndMenu is what
		// switches to the menu.
		Play.Run("send MainLoop GameFadeOut");
		Assert.True(menu.FadeInMenuObj.activeSelf);
		Play.Run("send MenuMainLoop FadeOutEndMenu");
		Assert.True(game.InMenu);
		Assert.False(game.NGUIAllObj.activeSelf);
		Assert.True(menu.MenuScreen && menu.MenuViewObj.activeSelf);
		Assert.Equal(plays + 1, PlayerPrefs.GetInt("RateMePlayCount"));
		// 60 frames let the menu settle before Play is pressed, and 200 more let the session come
		// back.
		Play.Run("frames 60", "send MenuMainLoop PlayClicked", "frames 200");
		Assert.False(game.InMenu);
		Assert.True(game.NGUIAllObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void TheRadarFollowsTheRangerFromBelowTurningWithItsHeading()
	{
		DinosaurMainLoop game = Game();
		// The heading is given a tilt on x and z, but the radar should take only the 90 degree
		// turn around y.
		game.RadarLookAtTransform.rotation = Quaternion.Euler(30, 90, 10);
		// Moving the player to (10, 5, 20) is expected to put the radar at the same x and z but at
		// -35 on y, which is 40 below the player's 5.
		Play.Run("move Player 10 5 20", "frames 1");
		Assert.Equal(new Vector3(10, -35, 20), game.RadarTransform.position);
		Vector3 turn = game.RadarTransform.eulerAngles;
		// Angles are compared to 2 decimal places, which allows small float drift in the turn.
		Assert.Equal(90, turn.y, 2);
		Assert.Equal(0, turn.x, 2);
	}
}
