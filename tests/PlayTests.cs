using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>Boots an edition on a save, taps Play and waits for the game.</summary>
	public static DinosaurMainLoop Game(int tutorialNo, params string[] flags)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("TutorialNo", tutorialNo);
		PlayerPrefs.SetInt("SungaAmount", 3);
		PlayerPrefs.SetInt("XPBarNoAmount", 40);
		PlayerPrefs.SetInt("HealthBarNoAmount", 80);
		Program.Boot(flags);
		Play.Run("frames 100", "send MenuMainLoop PlayClicked", "frames 300");
		return Play.Script<DinosaurMainLoop>("MainLoop");
	}

	[Theory]
	[InlineData("DinoSafariGame", 0)]
	[InlineData("Safari2Game", 5)]
	public void PlayGoesFromTheMenuToTheGame(string edition, int tutorialNo)
	{
		DinosaurMainLoop game = Game(tutorialNo, edition, "AndroidVersion", "FreeVersion");
		Assert.Contains(edition.Replace("Game", "Scene"), Play.Loads());
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		Assert.False(menu.MenuScreen);
		Assert.False(menu.MenuViewObj.activeSelf);
		Assert.Equal("3", game.XPSungaLabel.text);
		Assert.Equal("40%", game.XPPercentLabel.text);
		Assert.Equal("80%", game.HealthPercentLabel.text);
		Assert.Equal(tutorialNo < 1, game.Tutorial);
		Assert.Equal(tutorialNo < 1 ? "" : "Quest : Kill", Play.Script<Quest>("Quest").AnimalQuestTitleLabel.text);
		Play.NoExceptions();
	}
}
