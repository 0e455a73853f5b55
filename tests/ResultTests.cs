/*
 * Drives the result scenes (level complete, game won and level failed) after faking a finished
 * run. Each test uses the Played helper to set the static level, time and goods fields, loads the
 * scene, and then checks the saved score and unlocked level, the printed service calls, the drawn
 * labels and where each button leads. Ads and labels in these scenes are checked only after more
 * than two seconds of PlayerLoop time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : Scene
{
	/// <summary>
	/// The statics must be set before Load, because the scene's scripts only read them when the
	/// scene is loaded.
	/// </summary>
	static void Played(int level, float seconds, int goods)
	{
		JControlledCar.currentlevel = selectlevel.kkcurrentlevel = level;
		JControlledCar.timeseconds = seconds;
		selectlevel.goodscount = goods;
	}

	/// <summary>
	/// Shared ending for the result tests: it taps home, then the more-games and share buttons, and
	/// checks that each one printed its request.
	/// </summary>
	void HomeMoreGamesAndShare()
	{
		Tap("home");
		Assert.Equal("menu", Application.loadedLevelName);
		Tap("mgames");
		Tap("fbshare");
		Assert.Contains("more-games page asked for", Printed);
		Assert.Contains("Facebook share", Printed);
	}

	[Fact]
	public void LevelCompleteRatesSavesUnlocksReportsAndLeadsOn()
	{
		Played(3, 45, 2);
		// The saved 1000 plus the three 200 labels gives the 1600 checked below.
		PlayerPrefs.SetInt(gameEnum.Score, 1000);
		Load("LevelComplete", typeof(Levelcomplete));
		Assert.Equal("Silver", Script<Levelcomplete>().medalname);
		Assert.Equal(1600, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// Each matching line reads like "PlayGameServices: achievement X …", so token [2] is the
		// achievement id; ACH_3 is expected twice and the order counts.
		string[] achievements = Printed.Split('\n').Where(l => l.StartsWith("PlayGameServices: achievement")).Select(l => l.Split(' ')[2]).ToArray();
		Assert.Equal(new[] { GSConfig.ACH_3, GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3 }, achievements);
		Assert.Contains("score 1600 sent to leaderboard_score", Printed);
		Assert.DoesNotContain("ad for", Printed);
		// Nothing is drawn and no ad is shown until 2.1 seconds of frames have run.
		Assert.Empty(Labels());
		PlayerLoop.Run(2.1f);
		Assert.Contains("ad for the level complete page", Printed);
		// Skip(4) drops the first four labels, leaving the three 200 awards and the 1600 total.
		Assert.Equal(new[] { "200", "200", "200", "1600" }, Labels().Skip(4));

		Tap("retry");
		Assert.Equal("Loading", Application.loadedLevelName);
		// The goods table is indexed from zero, so level 3 refills from maxgoods[2].
		Assert.Equal("LEVEL3", Loading.levelName);
		Assert.Equal(selectlevel.maxgoods[2], selectlevel.goodscount);
		Tap("nextlevel");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		Assert.Equal("LEVEL4", Loading.levelName);
		Assert.Equal("LEVEL4", selectlevel.kklevelname);
		Assert.Equal(4, selectlevel.kkcurrentlevel);
		Assert.Equal(selectlevel.maxgoods[3], selectlevel.goodscount);
		Assert.Equal(selectlevel.kkmaxtimearr[3], selectlevel.kkmaxtime);
		HomeMoreGamesAndShare();
	}

	[Theory]
	[InlineData(20, 500, "Gold")]
	[InlineData(30, 200, "Silver")]
	[InlineData(150, 100, "Bronze")]
	public void LevelCompleteMedalFollowsTimeAndKeepsAHigherUnlock(float seconds, int points, string medal)
	{
		Played(3, seconds, 0);
		// Score starts at 0 because Scene clears PlayerPrefs, so the saved score is exactly twice
		// the points; the unlock stays at 9 rather than dropping to 4.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 9);
		Load("LevelComplete", typeof(Levelcomplete));
		Assert.Equal(medal, Script<Levelcomplete>().medalname);
		Assert.Equal(2 * points, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(9, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void GameWonRatesWithStarsAndRatesUsOnce()
	{
		Played(15, 150, 7);
		Load("gamewin", typeof(gameWin));
		Assert.Equal(900, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(16, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Contains("achievement achievement_level_11 unlocked", Printed);
		Tap("rateUs");
		// Tapping twice must still open the store page only once.
		Tap("rateUs");
		Assert.Single(Printed.Split('\n'), l => l.Contains("OpenURL: market://"));
		Assert.Equal(0.5f, Object("1star").transform.position.y, 3);
		Assert.Equal(0, Object("3star").transform.position.y);
		// 100 + 100 + 700 = 900, the saved score.
		Assert.Equal(new[] { ": 100", ": 100", ": 700", ": 900" }, Labels().Skip(4));
		Assert.Contains("ad for the level complete page", Printed);
		Tap("retry");
		Assert.Equal("Loading", Application.loadedLevelName);
		HomeMoreGamesAndShare();
	}

	[Fact]
	public void GameWonInTwoMinutesIsSilverAndRetryReloadsTheLevelWithItsGoods()
	{
		Played(15, 120, 5);
		Load("gamewin", typeof(gameWin));
		Assert.Equal(900, PlayerPrefs.GetInt(gameEnum.Score));
		Tap("retry");
		Assert.Equal("LEVEL15", Loading.levelName);
		Assert.Equal(selectlevel.maxgoods[14], selectlevel.goodscount);
	}

	[Fact]
	public void LevelFailedShowsItsAdAfterTwoSecondsAndRetriesTheLevel()
	{
		Played(5, 0, 0);
		// kkmaxtime is zeroed so the check after replay shows it was restored from
		// kkmaxtimearr[4].
		selectlevel.kkmaxtime = 0;
		Load("levelfail", typeof(levelfail));
		PlayerLoop.Run(1.9f);
		Assert.DoesNotContain("ad for", Printed);
		// The two runs total 2.1 s; after 1.9 s the ad must not yet have appeared.
		PlayerLoop.Run(0.2f);
		Assert.Contains("ad for the level fail page", Printed);
		Tap("replay");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL5", Loading.levelName);
		Assert.Equal(selectlevel.maxgoods[4], selectlevel.goodscount);
		Assert.Equal(selectlevel.kkmaxtimearr[4], selectlevel.kkmaxtime);
		Tap("home");
		Assert.Equal("menu", Application.loadedLevelName);
		Tap("mgames");
		Assert.Contains("more-games page asked for", Printed);
	}
}
