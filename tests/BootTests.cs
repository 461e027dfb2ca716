/*
 * Boots the game under edition and platform flag names and runs a set number of frames. It then
 * checks what the boot saved to PlayerPrefs, which loading symbols it lit, and the exact order of
 * the scenes and bundles it loaded. Each test starts from its own Play.Boot call, and Play.Loads
 * is read only after the frames have run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootWritesFlagsLightsSymbolsAndLoadsBundlesThenMenu()
	{
		Play.Boot("DinoSafariGame", "AndroidVersion", "FreeVersion");
		Play.Run("frames 20");
		Assert.Equal(1, PlayerPrefs.GetInt("DinoSafariGame"));
		Assert.Equal(1, PlayerPrefs.GetInt("FreeVersion"));
		Assert.Equal(0, PlayerPrefs.GetInt("Safari2Game"));
		UISprite[] symbols = Play.Script<LoadMainLoop>("LoadingMainLoop").LoadingSymbolGUIImage;
		// Skip(1).Take(11) checks symbols 1 through 11 only, so the first symbol is left out of
		// the alpha check.
		Assert.All(symbols.Skip(1).Take(11), s => Assert.Equal(1f, s.color.a));
		var loads = Play.Loads();
		Assert.Equal(new[] { "LoadingScene", "MenuBundle1Scene", "MenuBundle2Scene", "MenuBundle3Scene", "DinoTreeBundle1", "DinoTreeBundle2", "Dino4x4AreaBundle", "DinoSafariMenuScene" }, loads);
		Play.NoExceptions();
	}

	[Fact]
	public void OtherEditionsLoadWaterSafariAndIceBundlesNotTrees()
	{
		Play.Boot("Safari2Game", "AndroidVersion");
		Play.Run("frames 20");
		var loads = Play.Loads();
		Assert.Equal(new[] { "LoadingScene", "MenuBundle1Scene", "MenuBundle2Scene", "AssassinWaterBundle", "SafariAreaBundle", "IceAgeAreaBundle", "MenuBundle3Scene", "DinoAreaBundle", "Safari2MenuScene" }, loads);
	}

	[Fact]
	public void ADesktopBuildRunsFullScreenInLandscape()
	{
		Play.Boot("DinoSafariGame", "PCVersion");
		Assert.True(Screen.fullScreen);
		Assert.Equal(1024, Screen.width);
		Assert.Equal(768, Screen.height);
	}
}
