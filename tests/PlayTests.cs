/*
 * Runs the path from menu to game for two editions with a given saved TutorialNo, then checks the
 * loaded scene, the hidden menu and the starting labels. A TutorialNo below 1 means a tutorial run
 * with an empty quest title.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Theory]
	[InlineData("DinoSafariGame", 0)]
	[InlineData("Safari2Game", 5)]
	public void PlayGoesFromTheMenuToTheGame(string edition, int tutorialNo)
	{
		DinosaurMainLoop game = Play.Game(edition, tutorialNo);
		// The scene name comes from the edition, so Safari2Game expects Safari2Scene.
		Assert.Contains(edition.Replace("Game", "Scene"), Play.Loads());
		MenuMainLoop menu = Play.Script<MenuMainLoop>("MenuMainLoop");
		Assert.False(menu.MenuScreen);
		Assert.False(menu.MenuViewObj.activeSelf);
		Assert.Equal("3", game.XPSungaLabel.text);
		Assert.Equal("40%", game.XPPercentLabel.text);
		Assert.Equal("15%", game.HealthPercentLabel.text);
		Assert.Equal(tutorialNo < 1, game.Tutorial);
		Assert.Equal(tutorialNo < 1 ? "" : "Quest : Kill", Play.Script<Quest>("Quest").AnimalQuestTitleLabel.text);
		Play.NoExceptions();
	}
}
