/*
 * Tests for downloading new levels, run against a local "web" folder beside the test binaries. The
 * first test launches with an empty data folder: the game offers two levels, writes newLevels.txt,
 * then downloads the pictures and raises the level count. The second test puts the level file and
 * some pictures on disk by hand, then plays the downloaded level. The third test shows that a
 * level count of 102 set before launch stops both the offer and the file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelDownloadTests
{
	/// <summary>
	/// Root of the served files; the second test copies its fixtures from here directly, without
	/// any download.
	/// </summary>
	static readonly string server = Path.Combine(AppContext.BaseDirectory, "web");

	[Fact]
	public void LaunchOffersNewLevelsAndDownloadsTheirPictures()
	{
		// Every test starts with this guard and returns when it is true.
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		// A 0.1 second wait is already enough for the offer text and the update button to appear.
		var game = new Game(data).Run("wait 0.1");
		Assert.Contains("newLevelText text \"Müjde! 2 yeni level geldi. İndirmek ister misin?\"", game.Output);
		Assert.Contains("updateButton shown", game.Output);
		// The level list is saved to disk before the player has accepted the offer.
		Assert.True(File.Exists(Path.Combine(data, "newLevels.txt")));

		game.Run("LevelDownloader.GetLevelDatas", "wait 1");
		// Progress is checked at its first step, 12.5% (one eighth), and at 100%, not at the steps
		// in between.
		Assert.Contains("loadingPercentage text \"12.5%\"", game.Output);
		Assert.Contains("loadingPercentage text \"100%\"", game.Output);
		Assert.Contains("resultPanel shown", game.Output);
		// This 102 is the count that, set before launch in the third test, stops the offer.
		Assert.Equal(102, Items.CurrentLevelCount);
		// Only pictures 1 and 4 of each of the two new levels are checked.
		foreach (var picture in new[] { "mantar1", "mantar4", "salincak1", "salincak4" })
			Assert.True(File.Exists(Path.Combine(data, picture + ".jpg")), picture);
	}

	[Fact]
	public void DownloadedLevelPlaysWithPicturesFromTheDevice()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		// levels-1.cfg is copied under the name the downloader writes, so the game reads it as an
		// already downloaded list.
		File.Copy(Path.Combine(server, "config.example/upload/ayarlar/levels-1.cfg"), Path.Combine(data, "newLevels.txt"));
		// Picture 3 is left out on purpose; the final assertion shows the game fetches it while
		// opening the level.
		foreach (var picture in new[] { "mantar1", "mantar2", "mantar4" })
			File.Copy(Path.Combine(server, "images.example/levels", picture + ".jpg"), Path.Combine(data, picture + ".jpg"));
		Items.CurrentLevelCount = 102;
		// With LastLevel at 101 the next level to open is the downloaded one, shown as "101" in
		// levelTxt.
		Items.LastLevel = 101;

		new Game(data).Open().Spell("MANTAR");

		Assert.Equal("101", Game.Control.levelTxt.text);
		Assert.Equal("MANTAR", Game.Control.correctWordTxt.text);
		Assert.NotNull(Game.Control.picture1.texture);
		Assert.NotNull(Game.Control.picture3.texture);
		Assert.True(File.Exists(Path.Combine(data, "mantar3.jpg")));
	}

	[Fact]
	public void LaunchOffersNothingWhenTheLevelsAreThere()
	{
		if (Game.RanApart(this))
			return;
		var data = Game.NewData();
		Items.CurrentLevelCount = 102;

		var game = new Game(data).Run("wait 1");

		// Neither the offer text, the button nor the file appears, even after a full second.
		Assert.DoesNotContain("newLevelText", game.Output);
		Assert.False(Game.Control.GetComponent<LevelDownloader>().updateButton.activeSelf);
		Assert.False(File.Exists(Path.Combine(data, "newLevels.txt")));
	}
}
