/*
 * Boots to the menu under chosen edition and platform flags. It then checks saved options, shop
 * buying, store purchases, banner ads, the review prompt, and the play and quit buttons through
 * PlayerPrefs and the menu's fields. Menu boots and waits 100 frames before fetching MenuMainLoop.
 * Save clears the save first, so only the one key it sets is stored when the game boots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MenuMainLoop Menu(params string[] flags)
	{
		Play.Boot(flags);
		Play.Run("frames 100");
		return Play.Script<MenuMainLoop>("MenuMainLoop");
	}

	/// <summary>
	/// Fresh must come before SetInt, or clearing the save would drop the key just written.
	/// </summary>
	static void Save(string key, int value)
	{
		Play.Fresh();
		PlayerPrefs.SetInt(key, value);
	}

	[Fact]
	public void MenuStartsWithTheSaveAndShowsThePlatformsPlayButton()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("SungaAmount", 42);
		Program.Boot("DinoSafariGame", "AndroidVersion");
		Play.Run("frames 100");
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		Assert.True(menu.DinoSafariGame && menu.AndroidVersion && !menu.FreeVersion);
		Assert.Equal("42", menu.MenuSungaAmount.text);
		Assert.Equal("42", menu.ShopSungaAmount.text);
		Assert.True(menu.AndroidPlayButtonObj.activeSelf);
		Assert.False(menu.DesktopPlayButtonObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void TheUpdateMovesEachOldItemBoughtToItsNewSlotOnly()
	{
		// Both editions are expected to run the same update, and each pass starts from a fresh
		// save.
		foreach (string game in new[] { "Safari4x4Game", "Safari2Game" })
		{
			// Slot 2 is saved with a count of 2. After boot, that count must appear at slot 3 and
			// nothing at slot 5, with UpdateNewNo saved as 1.
			Save("ShopSQBought2", 2);
			Program.Boot(game, "AndroidVersion");
			Play.Run("frames 100");
			Assert.Equal(2, PlayerPrefs.GetInt("ShopSQBought3"));
			Assert.Equal(0, PlayerPrefs.GetInt("ShopSQBought5"));
			Assert.Equal(1, PlayerPrefs.GetInt("UpdateNewNo"));
		}
	}

	[Fact]
	public void OptionsAreSavedAndTheSliderNeverGoesUnderItsFloor()
	{
		MenuMainLoop menu = Menu("DinoSafariGame", "AndroidVersion");
		Play.Run("send MenuMainLoop MoreClicked");
		Assert.True(menu.MoreUIObj.activeSelf);
		// Widget events set the controls first, then the menu handlers read them. The slider is
		// dragged to 0.01, below its floor, and 0.05 is what gets saved.
		Play.Run("send MusicCheckbox OnClick", "send GyroCheckbox OnClick", "send InvertYCheckbox OnClick", "send SensitivitySliderUI OnDrag 0.01");
		Play.Run("send MenuMainLoop MusicClicked", "send MenuMainLoop GyroClicked", "send MenuMainLoop InvertYClicked", "send MenuMainLoop OnSliderChange", "send MenuMainLoop MoreClosed");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlsMusicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("ControlsGyroOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("ControlsInvertYOn"));
		Assert.Equal(0.05f, PlayerPrefs.GetFloat("ControlsSlider"));
		Assert.False(menu.MoreUIObj.activeSelf);
		// Music was switched off, so even with the volume raised to 0.5 the theme must not be
		// playing 60 frames later.
		menu.MusicTheme.volume = 0.5f;
		Play.Run("frames 60");
		Assert.False(menu.MusicTheme.isPlaying);
	}

	[Fact]
	public void AnItemIsBoughtWithSungasOnlyWhenTheyAreEnough()
	{
		// With 25 sungas, slot 6 is bought at a price of 10, leaving 15 in the save and on the
		// menu label.
		Save("SungaAmount", 25);
		Program.Boot("DinoSafariGame", "AndroidVersion");
		Play.Run("frames 100", "send MenuMainLoop UpgradeItemsClicked", "send MenuMainLoop ShopBuyItemClicked 6");
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		Assert.True(menu.ShopBuyYesObj.activeSelf);
		Assert.Equal("10", menu.ShopBuyAmountLabel.text);
		Play.Run("send MenuMainLoop ClickedBuyYesButton");
		Assert.Equal(15, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal(2, PlayerPrefs.GetInt("ShopSQBought6"));
		Assert.Equal("15", menu.MenuSungaAmount.text);
		// With only 5 sungas, slot 17 does not open the Yes prompt and stays unbought.
		menu.SungaAmount = 5;
		Play.Run("send MenuMainLoop ShopBuyItemClicked 17");
		Assert.False(menu.ShopBuyYesObj.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("ShopSQBought17"));
		Play.Run("send MenuMainLoop ClickedBackButton");
		Assert.False(menu.ShopSQAllItemsObj.activeSelf);
	}

	[Fact]
	public void ASungaPackIsNotPaidByTheStoreAndOnlyASuccessCreditsIt()
	{
		MenuMainLoop menu = Menu("DinoSafariGame", "AndroidVersion", "FreeVersion");
		// The Yes press goes to the store, and the purchase fails here, so an alert line is
		// written and no sungas are added.
		Play.Run("send MenuMainLoop UpgradeItemsClicked", "send MenuMainLoop ClickedSungaShopButton", "send MenuMainLoop ShopSatchelItemClicked", "send MenuMainLoop ClickedBuyYesButton");
		Assert.Contains(Play.Lines, l => l.StartsWith("alert: Purchase Failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("SungaAmount"));
		Play.Run("send MenuMainLoop ShopSatchelItemClicked");
		// Only a raised success for this product id credits 20 sungas. It also sets
		// HaveBoughtSungas to 5 and turns AdRemove on.
		IABAndroidManager.RaiseSucceeded("satchel.20.sungas");
		Assert.Equal(20, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal(5, PlayerPrefs.GetInt("HaveBoughtSungas"));
		Assert.True(menu.AdRemove);
	}

	[Fact]
	public void AFreeEditionShowsTheBannerAndAPaidOneNever()
	{
		// In the free edition the bottom banner shows, and HideAds hides it.
		Menu("DinoSafariGame", "AndroidVersion", "FreeVersion");
		Play.Run("send MenuMainLoop ShowAdsBottom");
		Assert.True(AdMobAndroid.BannerShown);
		Play.Run("send MenuMainLoop HideAds");
		Assert.False(AdMobAndroid.BannerShown);
		Menu("DinoSafariGame", "AndroidVersion");
		// BannerCreated is reset after the paid boot so a banner left from the free run does not
		// count. ShowAds must then leave it hidden.
		AdMobAndroid.BannerCreated = false;
		Play.Run("send MenuMainLoop ShowAds");
		Assert.False(AdMobAndroid.BannerShown);
	}

	[Fact]
	public void AfterTenPlaysTheReviewPromptShowsAndTheAnswerIsKept()
	{
		MenuMainLoop menu = Menu("DinoSafariGame", "AndroidVersion");
		// Nine plays plus this restart make ten, which is expected to bring up the prompt.
		menu.RateMePlayCount = 9;
		Play.Run("send MenuMainLoop MenuRestart");
		Assert.Contains(Play.Lines, l => l.StartsWith("review prompt"));
		// No resets the play count to 0, and Yes is expected to open the store page.
		Play.Run("send MenuMainLoop alertButtonClicked No");
		Assert.Equal(0, PlayerPrefs.GetInt("RateMePlayCount"));
		Play.Run("send MenuMainLoop alertButtonClicked Yes");
		Assert.Contains(Play.Lines, l => l.StartsWith("open URL: itms-apps://"));
	}

	[Fact]
	public void PlayLoadsTheTutorialAndTheEditionsGameScene()
	{
		// The nine loads of this edition's boot come first. The tutorial button then adds the
		// tutorial scene and the edition's own scene.
		Menu("Safari2Game", "AndroidVersion");
		Play.Run("send MenuMainLoop TutorialPlayClicked", "frames 200");
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialNo"));
		Assert.Equal(new[] { "TutuorialScene", "Safari2Scene" }, Play.Loads().Skip(9).ToArray());
	}

	[Fact]
	public void QuitEndsTheStart()
	{
		Menu("DinoSafariGame", "PCVersion");
		// Quit is checked on a PCVersion boot, with five frames given before Application.quit is
		// read.
		Play.Run("send MenuMainLoop DesktopQuitClicked", "frames 5");
		Assert.True(Application.quit);
	}
}
