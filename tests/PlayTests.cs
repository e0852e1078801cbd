/*
 * Tests for basic play, each launching a fresh Game, driving it with Open, Spell and script
 * commands, and checking Game.Slots, UI text and Items statics. They cover the launch screen,
 * level 1's layout and tutorial, a correct solve with its delayed gold gift, a wrong answer's
 * penalty, and returning a tile by tapping its slot.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void LaunchShowsDifficultyGoldSoundAndPackPrices()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game();

		Assert.Equal("KOLAY", Game.Control.difficultyText.text);
		Assert.Contains("goldCountText text \"200\"", game.Output);
		Assert.False(Camera.main.GetComponent<AudioSource>().mute);
		// All four pack prices must be written at launch, before any level is opened.
		foreach (var price in new[] { "pack1Price text \"4.99 TL\"", "pack2Price text \"9.99 TL\"", "pack3Price text \"14.99 TL\"", "pack4Price text \"19.99 TL\"" })
			Assert.Contains(price, game.Output);
	}

	[Fact]
	public void OpenLevelShowsLevelOneWithSlotsTilesBannerAndTutorial()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open();

		Assert.Contains("levelTxt text \"1\"", game.Output);
		Assert.Contains("ad: banner shown", game.Output);
		Assert.Equal(5, Game.Control.selectedLetters.Count);
		Assert.Equal("", Game.Slots);
		foreach (var letter in "KALEM")
			Assert.Contains(Game.Control.givenLetters, t => t.letter.text == letter.ToString());
		// Every tile holds exactly one character, and the five letters of KALEM are among them.
		Assert.True(Game.Control.givenLetters.TrueForAll(t => t.letter.text.Length == 1));
		Assert.True(UiControl.instance.mainPanelAnim.transform.localPosition.y > 100);
		Assert.DoesNotContain("error", game.Output);

		game.Run("wait 1");
		Assert.True(UiControl.instance.tutorialPopUp.activeSelf);
		// The tutorial popup appears after a second, and the IsTutorial flag is cleared.
		Assert.False(Items.IsTutorial);
	}

	[Fact]
	public void SolvingEndsTheLevelAndGivesGoldAfterTheGift()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		var game = new Game(data).Open().Spell("KALEM");

		Assert.Equal(0, UiControl.instance.levelEndPanel.transform.localPosition.y);
		Assert.Equal("KALEM", Game.Control.correctWordTxt.text);
		Assert.Equal("00:00:00", Game.Control.toplamSureTxt.text);
		Assert.Equal("1000", Game.Control.puanTxt.text);
		Assert.Contains("sound solved", game.Output);
		Assert.Contains("ad: interstitial requested", game.Output);
		// Gold does not change at once; the +5 gift lands within the 3 second wait, giving 205.
		Assert.Equal(200, Items.GoldCount);
		game.Run("wait 3");
		Assert.Equal(205, Items.GoldCount);
		Assert.Equal("+5", Game.Control.giftCountTxt.text);

		// Reopening on the same data folder starts level 2, so progress was saved.
		new Game(data).Open();
		Assert.Equal("2", Game.Control.levelTxt.text);
	}

	[Fact]
	public void WrongWordTurnsRedShakesAndCostsOneGold()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open().Spell("MALEK");

		Assert.Contains("levelPanel shakes", game.Output);
		Assert.True(Game.Control.selectedLetters.TrueForAll(s => s.letter.color == Color.red));
		// Tapping a slot while the letters are red is ignored, and the word stays MALEK.
		game.Run("slot 1");
		Assert.Equal("MALEK", Game.Slots);

		// After a second the slots accept taps again, and tapping all five clears them and resets
		// the colour to black.
		game.Run("wait 1", "slot 1", "slot 2", "slot 3", "slot 4", "slot 5");
		Assert.True(Game.Control.selectedLetters.TrueForAll(s => s.letter.color == Color.black));
		game.Spell("KALEM").Run("wait 3");
		Assert.Equal("1", Game.Control.yanlisCevapTxt.text);
		// One wrong answer lowers the score from 1000 to 949, and gold ends at 204, the 5 gift
		// less 1.
		Assert.Equal("949", Game.Control.puanTxt.text);
		Assert.Equal(204, Items.GoldCount);
	}

	[Fact]
	public void RemovingALetterGivesTheTileBack()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open().Spell("KA");
		// givenLetter links a filled slot back to the tile it came from.
		var tile = Game.Control.selectedLetters[1].givenLetter;
		Assert.False(tile.bg.gameObject.activeSelf);

		game.Run("slot 2");

		Assert.True(tile.bg.gameObject.activeSelf);
		Assert.Equal("K", Game.Slots);
		// The tap command is 1-based, hence IndexOf plus one.
		game.Run("tap " + (Game.Control.givenLetters.IndexOf(tile) + 1));
		Assert.Equal("KA", Game.Slots);
	}
}
