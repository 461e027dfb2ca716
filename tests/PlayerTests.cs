/*
 * Drives the player's weapons, items, pick-ups, treasure chest, daily bottle and death. It uses
 * Play.Game sessions, commands sent to PlayerControl and direct moves of the player or aimer, then
 * reads the results from PlayerPrefs and the controllers. The slot constants choose which animal
 * is present for the weapon tests, and Aim puts the gun aimer just short of a target. Frame counts
 * between commands let timed effects such as arrow flight, the gas canister and the chest rewards
 * finish before the checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Shop slots passed to Play.Game so that the meerkat or the monkey is present.
	/// </summary>
	const int MeerkatSlot = 8, MonkeySlot = 9;

	static void Aim(Transform at)
	{
		Vector3 p = at.position;
		// The aimer keeps the target's x and y and sits 0.75 units short of it along z, so the
		// next shot goes at it.
		Play.Script<GunAimer>("GunAimer").transform.position = new Vector3(p.x, p.y, p.z - 0.75f);
	}

	[Fact]
	public void WeaponsSwitchAndThePistolCountsItsBulletsAndHitsWhatItAimsAt()
	{
		DinosaurMainLoop game = Play.Game(MeerkatSlot);
		WeaponStateController weapons = game.OurWeaponStateController;
		// Each weapon choice turns the others off, and UsePistol ends with neither the bow nor the
		// crossbow on.
		Play.Run("send PlayerControl UseCompoundBow");
		Assert.True(weapons.CompoundBowOn && !weapons.gunOn && !weapons.PistolCrossbowOn);
		Play.Run("send PlayerControl UsePistolCrossbow");
		Assert.True(weapons.PistolCrossbowOn && !weapons.CompoundBowOn);
		Play.Run("send PlayerControl UsePistol");
		Assert.False(weapons.PistolCrossbowOn || weapons.CompoundBowOn);
		var meerkat = Play.Script<AIMeerkatCharacterController>("AIMeerkatCharacterController");
		Aim(meerkat.AnimalRigidbody.transform);
		// A press and release fires one pistol shot, taking the count to 6 both in the weapon and
		// in the save, and the meerkat counts one hit.
		Play.Run("send PlayerControl FirePressed", "send PlayerControl FireReleased", "frames 1");
		Assert.Equal(6, weapons.bullets);
		Assert.Equal(6, PlayerPrefs.GetInt("bullets"));
		Assert.Equal(1, meerkat.AnimalHitCount);
		weapons.bullets = 0;
		// A double tap with an empty gun reloads: 6 bullets come back and the saved clips drop to
		// 2.
		Play.Run("send PlayerControl DoubleTapFireClicked");
		Assert.Equal(6, weapons.bullets);
		Assert.Equal(2, PlayerPrefs.GetInt("GunClipsNo"));
		Assert.Equal("2", game.GunClipsNoLabel.text);
		weapons.bullets = 0;
		weapons.GunClipsNo = 0;
		// With no bullets and no clips the double tap cannot reload, so the count stays 0.
		Play.Run("send PlayerControl DoubleTapFireClicked");
		Assert.Equal(0, weapons.bullets);
		Play.NoExceptions();
	}

	[Fact]
	public void AnArrowFliesFromThePoolAndHitsAnAnimalInItsPath()
	{
		DinosaurMainLoop game = Play.Game(MonkeySlot);
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		var monkey = Play.Script<AIMonkeyCharacterController>("AIMonkeyCharacterController");
		// The player is put on the monkey and given five frames so the animal is active before the
		// shot.
		Play.MoveTo("Player", monkey.transform);
		Play.Run("frames 5");
		Assert.True(monkey.AnimalObj.activeSelf);
		Vector3 body = monkey.AnimalRigidbody.transform.position;
		// The arrow starts 4 units short of the body and 0.2 above it, and identity rotation faces
		// it along +z, so its path crosses the body.
		player.FPSArrowTransform.position = new Vector3(body.x, body.y + 0.2f, body.z - 4);
		player.FPSArrowTransform.rotation = Quaternion.identity;
		Play.Run("send PlayerControl UseCompoundBow", "send PlayerControl CompoundFirePressed", "send PlayerControl FireReleased", "frames 1");
		// After one frame the arrow may still be flying or may already have hit, so either state
		// passes.
		Assert.True(player.ArrowReleased || monkey.AnimalHitCount > 0);
		// An ArrowUseNo of 1 shows the first pooled arrow was taken. 30 frames later that arrow
		// object is off again after the hit.
		Assert.Equal(1, player.ArrowUseNo);
		Play.Run("frames 30");
		Assert.Equal(1, monkey.AnimalHitCount);
		Assert.False(player.ArrowObj[1].activeSelf);
	}

	[Fact]
	public void ACrossbowBoltHitsTheAnimalItIsAimedAt()
	{
		DinosaurMainLoop game = Play.Game(MonkeySlot, 49);
		var monkey = Play.Script<AIMonkeyCharacterController>("AIMonkeyCharacterController");
		Play.MoveTo("Player", monkey.transform);
		// Arrows are picked up before the crossbow is chosen, and the single bolt fired leaves 2
		// saved.
		Play.Run("frames 5", "send PlayerControl PickUpPistolArrows", "send PlayerControl UsePistolCrossbow");
		Aim(monkey.AnimalRigidbody.transform);
		Play.Run("send PlayerControl DoubleTapFireClicked", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("CrossbowArrowsNo"));
		// The hit may already have turned into dying, so either state passes.
		Assert.True(monkey.AnimalHitCount == 1 || monkey.AnimalDying);
	}

	[Fact]
	public void ItemsViewMediKitsGasAndMines()
	{
		DinosaurMainLoop game = Play.Game(44, 45);
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// Health 15 minus 10 leaves 5 before the items view opens. A medi kit then restores health
		// to 100, leaves 1 kit saved and closes the view.
		Play.Run("send MainLoop HealthMinus 10", "send PlayerControl ItemVeiwSetUp");
		Assert.True(player.ItemsView && player.ItemMediKitObj.activeSelf);
		Play.Run("send PlayerControl UseMediKit");
		Assert.Equal(100, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.Equal("100%", game.HealthPercentLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("MediKitsNo"));
		Assert.False(player.ItemsView);
		// With no kits saved, another hit of 10 from 100 gives 90, and UseMediKit is expected not
		// to heal.
		PlayerPrefs.SetInt("MediKitsNo", 0);
		Play.Run("send MainLoop HealthMinus 10", "send PlayerControl UseMediKit");
		Assert.Equal(90, PlayerPrefs.GetInt("HealthBarNoAmount"));
		// The 1600 frames are long enough for the placed canister to run out and be hidden.
		Play.Run("send PlayerControl UseGasCanister", "frames 40");
		Assert.True(player.GasCanisterObj.activeSelf && player.EnterCounterObj.activeSelf);
		Play.Run("frames 1600");
		Assert.False(player.GasCanisterObj.activeSelf);
		// Placing a mine drops the saved count to 2 and uses mine object 1.
		Play.Run("send PlayerControl UseProxMine", "frames 40");
		Assert.Equal(2, PlayerPrefs.GetInt("ProxMineCount"));
		Assert.True(player.ProxMineObj[1].activeSelf);
		// Standing on the player's own mine for 95 frames is expected to kill the player.
		Play.MoveTo("Player", player.ProxMineTransform[1]);
		Play.Run("frames 95");
		Assert.True(player.RangerDead);
	}

	[Fact]
	public void PickUpsUpToTheirCapsThenTheyStayLying()
	{
		DinosaurMainLoop game = Play.Game();
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// The first active gun clip is chosen, so the check does not depend on which pick-ups are
		// out.
		int clip = Enumerable.Range(0, player.GunClipTrans.Length).First(i => player.PickUpGunClipActive[i]);
		Vector3 was = player.GunClipTrans[clip].position;
		Play.MoveTo("Player", player.GunClipTrans[clip]);
		Play.Run("frames 2");
		Assert.Equal(4, PlayerPrefs.GetInt("GunClipsNo"));
		// A taken clip is expected to move at least 65 units from where it lay.
		Assert.True(Vector3.Distance(was, player.GunClipTrans[clip].position) >= 65);
		// Gas cans are set to 9, the cap here, so walking onto one leaves it active and the count
		// unchanged.
		PlayerPrefs.SetInt("GasCansNo", 9);
		int can = Enumerable.Range(0, player.GasCanTrans.Length).First(i => player.PickUpGasCanActive[i]);
		Play.MoveTo("Player", player.GasCanTrans[can]);
		Play.Run("frames 2");
		Assert.True(player.PickUpGasCanActive[can]);
		Assert.Equal(9, PlayerPrefs.GetInt("GasCansNo"));
		// FirstOrDefault gives 0 when no scroll is active, so the check below reads the flag again
		// and skips when none is.
		int scroll = Enumerable.Range(0, player.QuestScrollTrans.Length).FirstOrDefault(i => player.PickUpQuestScrollActive[i]);
		if (player.PickUpQuestScrollActive[scroll])
		{
			game.AwardCalc = 0;
			Play.MoveTo("Player", player.QuestScrollTrans[scroll]);
			Play.Run("frames 2");
			// Picking up a scroll is expected to add 2 to the award.
			Assert.Equal(2f, game.AwardCalc);
		}
	}

	[Fact]
	public void TheTreasureChestOpensNearAndGrantsItsRewards()
	{
		DinosaurMainLoop game = Play.Game();
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// Standing at the chest opens it at once. 260 frames later it counts as found and the
		// saved clips are 4.
		Play.MoveTo("Player", player.TreasureChestTransform);
		Play.Run("frames 2");
		Assert.True(player.TreasureChestOpened);
		Assert.True(player.TreasureChestRewardsObj[0].activeSelf);
		Play.Run("frames 260");
		Assert.True(player.TreasureChestFound);
		Assert.Equal(4, PlayerPrefs.GetInt("GunClipsNo"));
	}

	[Fact]
	public void TheDailyBottlePausesAsksForTheLoginAndPaysOnlyOnAFinishedPost()
	{
		DinosaurMainLoop game = Play.Game();
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// The bottle pauses the game and asks for a login, and no award comes while the dialog
		// waits.
		Play.MoveTo("Player", player.BottleTransform);
		Play.Run("frames 2");
		Assert.True(game.OurSceneController.GamePaused);
		Assert.Contains("twitter: login dialog", Play.Lines);
		Play.Run("frames 80");
		Assert.Equal(0f, game.AwardCalc);
		// Closing the dialog unpauses the game. Only a finished request after that pays, setting
		// the streak level to 1 and the award to today's value.
		Play.Run("send PlayerControl TweetCloseClicked", "frames 80");
		Assert.False(game.OurSceneController.GamePaused);
		TwitterManager.RaiseRequestDidFinish(null);
		Assert.Equal(1, PlayerPrefs.GetInt("DayRwardLevelNo"));
		Assert.Equal(player.TodaysRewardValue, game.AwardCalc);
		Assert.True(game.AwardCalc > 0);
	}

	[Fact]
	public void TheDayAfterTheBottleKeepsTheStreakLevelAndDrawsTodaysRewardAtIt()
	{
		Play.Fresh();
		// A TutorialNo of 5 skips the tutorial, so PlayClicked starts a normal session.
		PlayerPrefs.SetInt("TutorialNo", 5);
		PlayerPrefs.SetInt("StoredDate", 5);
		// The day before by the game's own rule: the yyyyMMdd numbers differ by one.
		PlayerPrefs.SetString("Bottle_Date", (long.Parse(System.DateTime.Now.ToString("yyyyMMdd")) - 1).ToString());
		PlayerPrefs.SetInt("DayRwardLevelNo", 2);
		Program.Boot("Safari2Game", "AndroidVersion", "FreeVersion");
		Play.Run("frames 100", "send MenuMainLoop PlayClicked", "frames 300");
		AIHumanCharacterControllerJS player = Play.Script<DinosaurMainLoop>("MainLoop").OurAIHumanCharController;
		Assert.Equal(2, player.DayRwardLevelNo);
		Assert.Equal(2, PlayerPrefs.GetInt("DayRwardLevelNo"));
		// Using DayRewardMax[2] - 1 as the top of the range means the maximum itself is never
		// expected as a reward.
		Assert.InRange(player.TodaysRewardValue, player.DayRewardMin[2], player.DayRewardMax[2] - 1);
	}

	[Fact]
	public void DeathDropsTheRagdollAndActivateBringsThePlayerBack()
	{
		DinosaurMainLoop game = Play.Game();
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// Dying at (200, 0, 200) drops the ragdoll at that same spot.
		Play.Run("move Player 200 0 200", "send PlayerControl OnDie");
		Assert.True(player.RangerDead && player.BloodSlashGUIObj.activeSelf && game.BloodSlashGUIObj.activeSelf);
		Assert.Equal(new Vector3(200, 0, 200), player.OurRagdollInstantiator.Ragdoll.transform.position);
		// One frame after death, Activate revives the player, removes the ragdoll and puts the
		// player at a spawn point instead of the death spot.
		Play.Run("frames 1", "send PlayerControl Activate", "frames 1");
		Assert.False(player.RangerDead);
		// Unity's == on objects is used, so a destroyed ragdoll counts as null.
		Assert.True(player.OurRagdollInstantiator.Ragdoll == null);
		// Null spawn entries are skipped before the positions are compared.
		Assert.Contains(player.HumanSpawnTransform, t => t != null && t.position == player.HumanTransform.position);
		Assert.NotEqual(new Vector3(200, 0, 200), player.HumanTransform.position);
	}

	[Fact]
	public void TheRangerHolstersADrawnGun()
	{
		DinosaurMainLoop game = Play.Game();
		var ranger = Play.Script<AIRangerCharacterControllerJS>("Ranger");
		// A drawn gun is set by hand, and one frame later the ranger is expected to have put it
		// away.
		ranger.OurWeaponStateController.gunOn = true;
		Play.Run("frames 1");
		Assert.False(ranger.OurWeaponStateController.gunOn);
	}
}
