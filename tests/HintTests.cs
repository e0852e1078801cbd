/*
 * Drives the game's hint commands HarfEle, BirHarfAc, IpUcuVer and DogruKelimeGoster through
 * Play's command lines and checks the tiles, slots, gold and saved progress that result; level 1's
 * word is KALEM. Each test first hands itself to Game.RanApart, which reruns it in a fresh load
 * context and returns true, so the outer run returns at once and only the fresh run, with new
 * static state such as GameControl.instance and Items, does the checks.
 */
using System.IO;
using System.Linq;
using Xunit;

public class HintTests
{
	[Fact]
	public void EliminatingHidesATileTheAnswerDoesNotNeed()
	{
		if (Game.RanApart(this))
			return;
		// Spelling KA first puts K and A in slots, so the hint has to pick its tile among those
		// the answer no longer needs.
		new Game().Open().Spell("KA").Run("UiControl.SetIpUcuPanel true", "GameControl.HarfEle");

		var eliminated = Assert.Single(Game.Control.givenLetters, t => t.elendi);
		Assert.False(eliminated.bg.gameObject.activeSelf);
		var shown = string.Concat(Game.Control.givenLetters.Where(t => t.bg.gameObject.activeSelf).Select(t => t.letter.text));
		// Worked count: 12 tiles, minus 2 tapped for K and A, minus 1 eliminated, leaves 9 shown,
		// and L, E and M must still be among them.
		Assert.Equal(9, shown.Length);
		foreach (var letter in "LEM")
			Assert.Contains(letter, shown);
		Assert.Equal(181, Items.GoldCount);
		Assert.False(UiControl.instance.ipUcuPanel.activeSelf);
	}

	[Fact]
	public void RevealedLetterIsAJokerPlacedAgainUntilSolved()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open().Run("GameControl.BirHarfAc");

		var slot = Assert.Single(Game.Control.selectedLetters, s => s.letter.text != "");
		var index = Game.Control.selectedLetters.IndexOf(slot);
		Assert.Equal("KALEM"[index].ToString(), slot.letter.text);
		Assert.Equal(UnityEngine.Color.green, slot.letter.color);
		Assert.Equal(151, Items.GoldCount);
		// The saved reveal is the level number, an underscore and the slot index, e.g. "1_2" for
		// the third slot.
		Assert.Equal("1_" + index, Items.LastLevelHarfAc);
		game.Run("slot " + (index + 1));
		Assert.Equal("KALEM"[index].ToString(), slot.letter.text);

		// After a restart the slots are refilled from the saved reveal alone, so the revealed
		// letter is the only one in them.
		game.Run("GameControl.RestartLevel", "wait 2");
		Assert.Equal("KALEM"[index].ToString(), Game.Slots);
		// Spells the other four letters, e.g. for index 2, "KAEM".
		game.Spell("KALEM".Remove(index, 1));
		Assert.Equal("KALEM", Game.Control.correctWordTxt.text);
		// Solving the level clears the saved reveal.
		Assert.Equal("", Items.LastLevelHarfAc);
	}

	[Fact]
	public void ClueShowsTheLevelsClueAndTheLevelGivesNoGold()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open().Run("GameControl.IpUcuVer");

		Assert.Equal("Yazı yazmaya yarar", Game.Control.ipUcuGosterTxt.text);
		Assert.True(UiControl.instance.ipUcuPopUpPanel.activeSelf);
		// The clue takes gold here, and the later solve plus three seconds leaves it unchanged at
		// 131.
		Assert.Equal(131, Items.GoldCount);
		game.Spell("KALEM").Run("wait 3");
		Assert.Equal(131, Items.GoldCount);
	}

	[Fact]
	public void ShowingTheWordSolvesAfterTwoSecondsWithNoGold()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open().Run("GameControl.DogruKelimeGoster");

		Assert.Equal("KALEM", Game.Slots);
		Assert.True(Game.Control.selectedLetters.TrueForAll(s => s.letter.color == UnityEngine.Color.green));
		Assert.Equal(101, Items.GoldCount);
		// The panel waits off screen until the two seconds pass, then slides to y 0 and level 2
		// becomes the last level.
		Assert.True(UiControl.instance.levelEndPanel.transform.localPosition.y > 100);
		game.Run("wait 2");
		Assert.Equal(0, UiControl.instance.levelEndPanel.transform.localPosition.y);
		Assert.Equal(2, Items.LastLevel);
		game.Run("wait 3");
		Assert.Equal(101, Items.GoldCount);
	}

	[Fact]
	public void EachHintOpensTheMarketWhenGoldIsShort()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Open();

		// Each hint is tried with its own gold amount; none of them may take gold, fill a slot or
		// do anything but open the market.
		foreach (var (hint, gold) in new[] { ("HarfEle", 19), ("BirHarfAc", 49), ("IpUcuVer", 69), ("DogruKelimeGoster", 99) })
		{
			Items.GoldCount = gold;
			game.Run("GameControl." + hint, "wait 3");
			Assert.True(UiControl.instance.marketPanel.activeSelf, hint);
			Assert.Equal(gold, Items.GoldCount);
			Assert.Equal("", Game.Slots);
			game.Run("UiControl.SetMarketPanel false");
		}
	}

	[Fact]
	public void HintsFillCapitalsOnALevelWrittenInSmallLetters()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		File.WriteAllText(Path.Combine(data, "newLevels.txt"), "[{\"levelNumber\":\"101\",\"word\":\"kiraz\",\"clue\":\"Bir meyve\"}]");
		// These saved values point the game at level 101, which exists only in the newLevels.txt
		// written above, with a lower-case word.
		Items.CurrentLevelCount = 102;
		Items.LastLevel = 101;
		Items.LastLevelHarfAc = "101_1";
		var game = new Game(data).Open();
		// With Turkish capitals, kiraz becomes KİRAZ, so the saved reveal "101_1" puts İ in slot
		// 2, and the empty slots add nothing to Slots.
		Assert.Equal("İ", Game.Slots);

		Items.GoldCount = 1000;
		// One more reveal, then seven eliminations with gold to spare.
		game.Run("GameControl.BirHarfAc", "GameControl.HarfEle", "GameControl.HarfEle", "GameControl.HarfEle",
			"GameControl.HarfEle", "GameControl.HarfEle", "GameControl.HarfEle", "GameControl.HarfEle");
		Assert.Equal(2, Game.Slots.Length);
		var left = "KİRAZ".Where(letter => !Game.Slots.Contains(letter)).OrderBy(letter => letter);
		// Worked count: 12 tiles, minus 2 held by the revealed letters, minus 7 eliminated, leaves
		// 3, and these must be exactly the capital letters of KİRAZ not yet in a slot.
		Assert.Equal(left, Game.Control.givenLetters.Where(t => t.bg.gameObject.activeSelf).Select(t => t.letter.text[0]).OrderBy(letter => letter));

		game.Run("GameControl.DogruKelimeGoster", "wait 2");
		Assert.Equal("KİRAZ", Game.Control.correctWordTxt.text);
		// DogruKelimeGoster finishes the level with the capitals as well, and the level-end panel
		// is open after two seconds.
		Assert.Equal(0, UiControl.instance.levelEndPanel.transform.localPosition.y);
	}
}
