/*
 * Drives the main game through Play to check the animal quest, the quest scroll, build sites, the
 * share bonus and the pause map. Each test starts a fresh game, sends messages by object and
 * method name or runs frames, then reads fields and PlayerPrefs. Several tests first send
 * QuestClose and wait so the scroll is gone before the next step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests
{
	[Fact]
	public void KillsCountTowardTheQuestAndTheLastPaysItsReward()
	{
		DinosaurMainLoop game = Play.Game();
		Quest quest = game.OurQuest;
		Assert.True(quest.AnimalQuestOn[quest.AnimalQuestNo]);
		Assert.InRange(quest.AnimalQuestKillNo, 1, 5);
		// Lowering the kill target to 2 lets two matching QuestCheck calls finish the quest.
		quest.AnimalQuestKillNo = 2;
		int reward = quest.AnimalQuestAwardAmount;
		// A kill of a different animal number must leave the count at 0.
		quest.AnimalKilledNo = quest.AnimalQuestNo + 1;
		Play.Run("send Quest QuestCheck");
		Assert.Equal(0, quest.AnimalQuestCurrentKillNo);
		// Killing the quest's own animal counts, so the label reads 1/2.
		quest.AnimalKilledNo = quest.AnimalQuestNo;
		Play.Run("send Quest QuestCheck");
		Assert.StartsWith("1/2 ", quest.AnimalNameLabel.text);
		Assert.True(quest.QuestOpening || quest.AnimalQuestShowing);
		// Zeroing the award first means AwardCalc afterwards holds only this quest's reward, paid
		// when the second matching kill reaches 2/2.
		game.AwardCalc = 0;
		Play.Run("send Quest QuestCheck");
		Assert.Equal((float)reward, game.AwardCalc);
		// The finished kill quest hands over to a find quest, whose scrolls are then set to be
		// picked up.
		Assert.Equal("Quest : Find", quest.AnimalQuestTitleLabel.text);
		Assert.True(game.OurAIHumanCharController.PickUpQuestScrollActive.Any(a => a));
		Play.NoExceptions();
	}

	[Fact]
	public void TheScrollSlidesInAndOutAndClosesOnPause()
	{
		DinosaurMainLoop game = Play.Game();
		Quest quest = game.OurQuest;
		Play.Run("frames 100");
		Assert.True(quest.AnimalQuestShowing);
		// Each close and open is followed by 100 frames so the slide has ended before visibility
		// is read.
		Play.Run("send Quest QuestClose", "frames 100");
		Assert.False(quest.AnimalQuestShowing || quest.QuestObj.activeSelf);
		Play.Run("send Quest QuestOpen", "frames 100");
		Assert.True(quest.AnimalQuestShowing && quest.QuestObj.activeSelf);
		Play.Run("send NGUIMessages PauseClicked", "frames 100");
		Assert.False(quest.AnimalQuestShowing);
	}

	[Fact]
	public void ABuildSiteTakesItsXPAndIsBuiltWhenItsTimeIsUp()
	{
		DinosaurMainLoop game = Play.Game(37);
		Quest quest = game.OurQuest;
		Play.Run("send Quest QuestClose", "frames 100");
		// With the scroll closed, standing on site 3's transform opens its build panel once the
		// frames run.
		Play.MoveTo("Player", quest.BuildTransform[3]);
		Play.Run("frames 100");
		Assert.Equal(3, quest.BuildItemNo);
		Assert.Equal("Site 3", quest.BuldNameSmallLabel.text);
		Assert.Equal("-10 XP", quest.BuldCostLabel.text);
		Assert.True(quest.BuildObj.activeSelf && !quest.BuildShopDescriptionObj.activeSelf);
		// Building takes the 10 XP shown, leaving 30, stores 5 as site 3's progress value and
		// stamps a start time.
		Play.Run("send Quest QuestBuildNow", "send MainLoop AwayTweenerFinished");
		Assert.Equal(30, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.Equal(5, PlayerPrefs.GetInt("Quest_Build_In_Porgress3"));
		Assert.NotEqual("", PlayerPrefs.GetString("Quest_Date_Time_3"));
		// The stamp uses yyyyMMddHHmmss; moving it 61 seconds back makes Restart find the time up,
		// so 5 moves to the built key.
		PlayerPrefs.SetString("Quest_Date_Time_3", System.DateTime.Now.AddSeconds(-61).ToString("yyyyMMddHHmmss"));
		Play.Run("send Quest Restart", "frames 60");
		Assert.True(quest.Quest_Build_Built[3]);
		Assert.Equal(5, PlayerPrefs.GetInt("Quest_Build_Built3"));
		// With only 5 XP left, the build at site 5 is refused.
		PlayerPrefs.SetInt("XPBarNoAmount", 5);
		Play.MoveTo("Player", quest.BuildTransform[5]);
		Play.Run("frames 100", "send Quest QuestBuildNow");
		Assert.False(quest.Quest_Build_In_Porgress[5]);
	}

	[Fact]
	public void WithoutThePickAxeTheShopHintShows()
	{
		DinosaurMainLoop game = Play.Game();
		Quest quest = game.OurQuest;
		Play.Run("send Quest QuestClose", "frames 100");
		Play.MoveTo("Player", quest.BuildTransform[3]);
		Play.Run("frames 100");
		// In the default game the shop hint shows in place of the build-now button.
		Assert.True(quest.BuildShopDescriptionObj.activeSelf && !quest.BuldNowObj.activeSelf);
		// Nor does the desktop's return key build there.
		game = Play.Game(new[] { "Safari2Game", "PCVersion" }, 5);
		Play.Run("send Quest QuestClose", "frames 100");
		Play.MoveTo("Player", game.OurQuest.BuildTransform[3]);
		Play.Run("frames 100", "input return 1", "frames 2", "input return 0", "frames 100");
		// After the return key the site still has no progress and XP stays at 40.
		Assert.Equal(0, PlayerPrefs.GetInt("Quest_Build_In_Porgress3"));
		Assert.Equal(40, PlayerPrefs.GetInt("XPBarNoAmount"));
	}

	[Fact]
	public void TheShareBonusWaitsForTheSocialNetworkAndPaysOnlyWhenShared()
	{
		DinosaurMainLoop game = Play.Game();
		Quest quest = game.OurQuest;
		// The yes path pauses and shows a wait panel, and 100 frames alone don't resume the game.
		Play.Run("send Quest FacebookYesClickedUpdate");
		Assert.True(game.OurSceneController.GamePaused && quest.FacebookWaitObj.activeSelf);
		Play.Run("frames 100");
		Assert.True(game.OurSceneController.GamePaused);
		Play.Run("send Quest FacebookNoClicked");
		Assert.False(game.OurSceneController.GamePaused);
		quest.BonusRewardAmount = 30;
		quest.AnimalQuestAwardAmount = 2;
		game.AwardCalc = 0;
		// A share pays bonus plus quest award, 30 + 2 = 32, and hides the bonus panel.
		Play.Run("send Quest FacebookShared");
		Assert.Equal(32f, game.AwardCalc);
		Assert.False(quest.FacebookBonusObj.activeSelf);
	}

	[Fact]
	public void ThePauseMapPausesTheGameAndResumeRestoresIt()
	{
		DinosaurMainLoop game = Play.Game();
		NGUIMessages messages = game.OurNGUIMessages;
		Play.Run("move Player 130 0 60", "send NGUIMessages PauseClicked");
		Assert.True(game.OurSceneController.GamePaused && messages.MapScrollObj.activeSelf);
		Assert.True(AdMobAndroid.BannerShown);
		Play.Run("frames 100");
		Assert.True(messages.MapObj.activeSelf);
		// The map marks the player, the jeep and the bike where they stand.
		Vector3 jeep = game.OurCarMain.JeepTransform.position, bike = game.OurBikeMain.BikeTransform.position;
		// Each marker takes the x and z of what it marks at a fixed height: 14 for the player, 13
		// for the jeep, 12 for the bike.
		Assert.Equal(new Vector3(130, 14, 60), messages.MapGCRangerTransform.position);
		Assert.Equal(new Vector3(jeep.x, 13, jeep.z), messages.MapGCJeepTransform.position);
		Assert.Equal(new Vector3(bike.x, 12, bike.z), messages.MapGCBikeTransform.position);
		Play.Run("send NGUIMessages PauseClicked");
		Play.Run("send NGUIMessages PauseResumeClicked", "frames 100");
		Assert.False(game.OurSceneController.GamePaused);
		// Resuming hides the banner again and brings back the weapons GUI.
		Assert.False(AdMobAndroid.BannerShown);
		Assert.True(messages.WeaponsGUIObj.activeSelf);
		// With the ranger dead the pause click leaves the game running.
		game.OurAIHumanCharController.RangerDead = true;
		Play.Run("send NGUIMessages PauseClicked");
		Assert.False(game.OurSceneController.GamePaused);
		Play.NoExceptions();
	}
}
