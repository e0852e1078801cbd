/*
 * Tests for options, controls and shortcuts, each driving a fresh Game through script commands
 * such as "wait", "key", "slot" and Component.Method calls, then reading UI fields and the Items
 * statics. Settings written by one Game survive into a second Game built on the same data folder,
 * which is how difficulty and sound persistence are checked. One test follows a full hard level,
 * in which covers lift at 10, 20 and 30 seconds. Others cover picture scaling, restart/quit/reset,
 * time formatting past an hour, social links and debug keys.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void HardModeIsKeptAndLiftsCoversAt10_20And30Seconds()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		// The difficulty is switched in one session; the next Game, on the same data folder, must
		// come up in hard mode.
		new Game(data).Run("GameControl.ChangeDifficultyLevel");
		Assert.True(Items.lastDifficulty);

		var game = new Game(data).Open();
		Assert.Equal("ZOR", Game.Control.difficultyText.text);
		Assert.Contains("hardKapak3 shown", game.Output);
		Assert.Contains("hardTimer1 text \"10\"", game.Output);
		// At 9.5 seconds the first cover has already lifted, but the second, due at 20, has not.
		game.Run("wait 9.5");
		Assert.False(Game.Control.hardKapak1.activeSelf);
		Assert.True(Game.Control.hardKapak2.activeSelf);
		// Total is now 29.5 seconds, past the third cover; its countdown was last shown as "1".
		game.Run("wait 20");
		Assert.False(Game.Control.hardKapak3.activeSelf);
		Assert.Contains("hardTimer3 text \"1\"", game.Output);

		game.Spell("KALEM");
		// Solving after all covers lift gives 30 seconds, 4 opened pictures and 670 points,
		// against 1000 for an instant easy solve.
		Assert.Equal("00:00:30", Game.Control.toplamSureTxt.text);
		Assert.Equal("4", Game.Control.acilanResimTxt.text);
		Assert.Equal("670", Game.Control.puanTxt.text);
	}

	[Fact]
	public void ScalingAPictureEnlargesItAndTheNextCallShrinksIt()
	{
		if (Game.RanApart(this))
			return;
		// Scaling moves the picture under scaleParent at 2.025 times size.
		var game = new Game().Open().Run("GameControl.ScalePicture picture2");
		Assert.Equal(new Vector3(2.025f, 2.025f, 2.025f), Game.Control.picture2.transform.localScale);
		Assert.Equal(Game.Control.scaleParent, Game.Control.picture2.transform.parent);

		// Scaling another picture first puts picture2 back to unit scale under unScaleParent.
		game.Run("GameControl.ScalePicture picture3");
		Assert.Equal(Vector3.one, Game.Control.picture2.transform.localScale);
		Assert.Equal(Game.Control.unScaleParent, Game.Control.picture2.transform.parent);
	}

	[Fact]
	public void RestartQuitAndReset()
	{
		if (Game.RanApart(this))
			return;
		// Restart empties the two filled slots and keeps level 1 in play.
		var game = new Game().Open().Spell("KA").Run("GameControl.RestartLevel", "wait 2");
		Assert.Equal("", Game.Slots);
		Assert.Equal("1", Game.Control.levelTxt.text);
		Assert.True(Game.Control.playing);

		game.Run("GameControl.QuitLevel");
		Assert.Contains("ad: banner hidden", game.Output);
		// Quitting hides the banner and brings the main panel back to y 0.
		Assert.Equal(0, UiControl.instance.mainPanelAnim.transform.localPosition.y);
		Assert.False(Game.Control.playing);

		// Levelling up and taking a hint are followed by a reset, after which the level is 1 and
		// gold 200 again.
		game.Open().Run("GameControl.DubugLevelUp", "UiControl.SetIpUcuPanel true", "GameControl.IpUcuVer", "GameControl.OyunuSifirla false");
		Assert.Equal(1, Items.LastLevel);
		Assert.Equal(200, Items.GoldCount);
		Assert.Equal(0, UiControl.instance.mainPanelAnim.transform.localPosition.y);
	}

	[Fact]
	public void SoundOffMutesTheCameraAndHoldsAtTheNextLaunch()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		var game = new Game(data).Run("SoundControl.SesAcKapa").Open().Spell("KA");
		var sound = Host.Find("SoundControl").GetComponent<SoundControl>();
		Assert.Equal(sound.sesKapali, sound.sesBtn.sprite);
		Assert.False(Items.soundOpen);
		// While muted, no "sound" line is written to the output at all.
		Assert.DoesNotContain("\nsound ", game.Output);

		// A new Game on the same data folder must start with the muted sprite and a muted camera
		// AudioSource.
		game = new Game(data);
		sound = Host.Find("SoundControl").GetComponent<SoundControl>();
		Assert.Equal(sound.sesKapali, sound.sesBtn.sprite);
		Assert.True(Camera.main.GetComponent<AudioSource>().mute);
		game.Run("SoundControl.SesAcKapa", "GameControl.ChangeDifficultyLevel");
		Assert.Equal(sound.sesAcik, sound.sesBtn.sprite);
		// Turning sound back on lets the next button press play its "tus" sound.
		Assert.Contains("\nsound tus", game.Output);
	}

	[Fact]
	public void LevelTimePastAnHourShowsHoursMinutesAndSeconds()
	{
		if (Game.RanApart(this))
			return;
		// 3726.5 seconds of waiting shows as zero-padded 01:02:05 when the level is solved by
		// spelling.
		new Game().Run("GameControl.OpenLevel", "wait 3726.5").Spell("KALEM");
		Assert.Equal("01:02:05", Game.Control.toplamSureTxt.text);

		// The same wait ended with the L shortcut shows the unpadded form 1:2:5.
		new Game().Run("GameControl.OpenLevel", "wait 3726.5", "key L");
		Assert.Equal("1:2:5", Game.Control.toplamSureTxt.text);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		if (Game.RanApart(this))
			return;
		var game = new Game().Run("GameControl.OpenFaceBook", "GameControl.OpenTw");
		Assert.Contains("open URL http://social.example/facebook\nopen URL http://social.example/twitter", game.Output);
	}

	[Fact]
	public void TestShortcuts()
	{
		if (Game.RanApart(this))
			return;
		// Key L solves the current level at once: the end panel is shown, LastLevel becomes 2, and
		// gold stays 200 with no gift wait.
		var game = new Game().Open().Run("key L");
		Assert.Equal(0, UiControl.instance.levelEndPanel.transform.localPosition.y);
		Assert.Equal("KALEM", Game.Control.correctWordTxt.text);
		Assert.Equal(2, Items.LastLevel);
		Assert.Equal(200, Items.GoldCount);

		// Key K opens a three-slot level whose word is BİR.
		game.Run("key K");
		Assert.Equal(3, Game.Control.selectedLetters.Count);
		game.Spell("BİR");
		Assert.Equal("BİR", Game.Control.correctWordTxt.text);
		// Key J gives nine slots, and the tiles hold at least three each of A, B and C.
		game.Run("key J");
		Assert.Equal(9, Game.Control.selectedLetters.Count);
		foreach (var letter in "ABC")
			Assert.True(Game.Control.givenLetters.FindAll(t => t.letter.text == letter.ToString()).Count >= 3);
		Assert.DoesNotContain("error", game.Output);

		// After the two shortcut levels, the debug level-up leaves LastLevel at 5.
		game.Run("GameControl.DubugLevelUp");
		Assert.Equal(5, Items.LastLevel);

		var tile = Game.Control.givenLetters[2];
		// The argument tile3 is 1-based, so it names givenLetters[2]; the tile's letter moves to
		// denemeSlot and its background is hidden.
		game.Run("Deneme.DenemeAl tile3");
		Assert.Equal(tile.letter.text, Host.Find("denemeSlot").GetComponent<SelectedLetter>().letter.text);
		Assert.False(tile.bg.gameObject.activeSelf);
	}
}
