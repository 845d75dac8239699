/*
 * Drives the menu scene, in both its Menu and MenuController forms, through the host's taps,
 * Escape key and waits. It then checks what Host.Show lists, what reaches PlayerPrefs and what the
 * stubs log. Each test starts from a fresh prefs file through Play.Start. A wait of n seconds runs
 * round(n × 60) frames, so timed events are checked by frame count.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Stores the save time as DateTime.ToBinary text. SetString writes the prefs file at once, so
	/// when Host.Start resets the engine on that same file, the value is read back before the
	/// menu's first frames.
	/// </summary>
	static Action SavedAgo(TimeSpan age)
	{
		return () => PlayerPrefs.SetString("SavedTime", DateTime.Now.Subtract(age).ToBinary().ToString());
	}

	[Fact]
	public void MenuShowsTheBalanceAndACollectPaysAndStartsTheCountdown()
	{
		Start(false, SavedAgo(TimeSpan.FromHours(5)));
		Shows("labelkasa: 5000");
		Host.Tap("collectButton");
		// With a save five hours old, the collect is expected to be ready at once. It adds 750 to
		// 5000, and the label then shows a countdown just under four hours.
		Shows("labelkasa: 5750", "collectLabel: 03:59:59");
		Assert.Equal(5750, PlayerPrefs.GetInt("coiny", 0));
		Assert.False(Reach("collectButton"));
	}

	[Fact]
	public void CollectButtonShowsAgainWhenTheCountdownEnds()
	{
		// This leaves two seconds on a four-hour countdown. Wait(2.5) runs 150 frames, which the
		// test expects to carry it past the end.
		Start(false, SavedAgo(TimeSpan.FromHours(4).Subtract(TimeSpan.FromSeconds(2))));
		Assert.False(Reach("collectButton"));
		Host.Wait(2.5);
		Assert.True(Reach("collectButton"));
		Assert.DoesNotContain("collectLabel", Host.Show());
	}

	[Fact]
	public void MenuControllerPaysTwoHundredFiftyAndShowsItWhenTheCoinLands()
	{
		Start(true);
		Shows("moneyLabel: 1,000");
		Host.Tap("collectButton");
		Assert.Equal(1250, PlayerPrefs.GetInt("Money", 0));
		Assert.Equal(1, Logged("collectSound: Play"));
		Shows("moneyLabel: 1,000");
		// 1.5 seconds is 90 frames, more than the 60 frames the stub's one-second tween needs to
		// land. Only then is the new balance expected on the label.
		Host.Wait(1.5);
		Assert.Equal(1, Logged("coinParticle: Emit 30"));
		Shows("moneyLabel: 1,250");

		Host.Tap("collectButton");
		Assert.True(Reach("FreeCoinsClose") && !Reach("playButton"));
		Host.Tap("FreeCoinsClose");
		Assert.True(Reach("playButton") && Reach("collectButton") && !Reach("FreeCoinsMovie"));
	}

	[Fact]
	public void RateOpensTheMarketPageAndPlayLoadsTheTable()
	{
		Start();
		Host.Tap("RateButton");
		Assert.Equal(1, Logged("OpenURL market://details?id=com.example.blackjack"));
		Host.Tap("PlayButton");
		Host.Wait(0.1);
		Assert.True(Reach("DealButton"));
	}

	[Fact]
	public void PanelsOpenAndCloseAndTheBoardBehindStopsTakingTaps()
	{
		Start();
		Host.Tap("BuyButton");
		Assert.True(Reach("MovieButton") && !Reach("PlayButton"));
		Host.Tap("BuyPanelClose");
		Assert.True(Reach("PlayButton") && !Reach("MovieButton"));
		Host.Key();
		Assert.True(Reach("ExitNo") && !Reach("PlayButton"));
		Host.Tap("ExitNo");
		Assert.True(Reach("PlayButton") && !Reach("ExitYes"));

		Host.Tap("PlayButton");
		Host.Wait(0.1);
		Host.Key();
		Assert.True(Reach("ExitYes") && !Reach("Bet1"));
		Host.Tap("ExitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void VideoPaysTheLoadedSceneOnceAlsoAfterATripToTheTable()
	{
		Start();
		Host.Tap("BuyButton");
		Host.Tap("MovieButton");
		// Each video is expected to add 1000 exactly once: 6000 here, 7000 at the table, then 8000
		// back at the menu.
		Shows("labelkasa: 6000");
		// The buy panel is still open, so this tap is refused. Only the next PlayButton tap, after
		// closing the panel, loads the table.
		Host.Tap("PlayButton");
		Host.Tap("BuyPanelClose");
		Host.Tap("PlayButton");
		Host.Wait(0.1);
		Host.Tap("BuyButton");
		Host.Tap("MovieButton");
		Shows("labelkasa: 7000");
		Host.Tap("HomeButton");
		Host.Wait(0.1);
		Host.Tap("BuyButton");
		Host.Tap("MovieButton");
		Shows("labelkasa: 8000");
		Assert.Equal(8000, PlayerPrefs.GetInt("coiny", 0));
	}

	[Fact]
	public void PlayGamesSignsInOpensItsViewsAndReportsOnlyNewBestsAndFirstAchievements()
	{
		Start();
		Assert.Equal(1, Logged("PlayGames: signed in"));
		Host.Tap("LeaderboardButton");
		Host.Tap("AchievementsButton");
		Assert.Equal(1, Logged("PlayGames: ShowLeaderboardUI"));
		Assert.Equal(1, Logged("PlayGames: ShowAchievementsUI"));
		var games = GPgamesScript.Instance;
		games.sendWalletScore(300);
		games.sendWalletScore(200);
		games.sendHighestWin(50);
		Assert.Equal(1, Logged("ReportScore YOUR_WALLET_LEADERBOARD_ID 300"));
		Assert.Equal(0, Logged("ReportScore YOUR_WALLET_LEADERBOARD_ID 200"));
		Assert.Equal(1, Logged("ReportScore YOUR_BIGGEST_WIN_LEADERBOARD_ID 50"));
		// Score 1 expects achievement 5 and score 5 expects achievement 1. Calling each score
		// twice checks that a repeat reports nothing more.
		for (int score = 1; score <= 5; score++)
		{
			games.checkBetAchive(score);
			games.checkBetAchive(score);
			Assert.Equal(1, Logged("ReportProgress YOUR_ACHIEVEMENT_" + (6 - score) + "_ID 100"));
		}
	}

	[Fact]
	public void SignedOutOpensNoViewAndReportsNothingButKeepsTheBest()
	{
		Start(true);
		Host.Tap("LeaderboardButton");
		GPgamesScript.Instance.sendWalletScore(300);
		Assert.Equal(0, Logged("PlayGames"));
		Assert.Equal(300, PlayerPrefs.GetInt("Wallet_LB", -1));
	}

	[Fact]
	public void GooglePlusButtonIsPlacedAtItsObjectAndShownAndHiddenWithIt()
	{
		Start();
		// The stub camera maps the object's (0, −0.5) to screen point (540, 480). The expected
		// 1440 equals 1920 − 480.
		Assert.Equal(1, Logged("setActivity(com.unity3d.player.UnityPlayer.currentActivity, 540, 1440)"));
		Host.Find("GooglePlusButton").SetActive(false);
		Assert.Equal(1, Logged("HideButton"));
		Host.Find("GooglePlusButton").SetActive(true);
		Assert.Equal(1, Logged("ShowButton"));
	}

	[Fact]
	public void TestTransformSpeedLogsTwoTimingsAtTheMenusStart()
	{
		double timing;
		Start();
		Assert.Equal(2, log.ToString().Split(Environment.NewLine).Count(l => double.TryParse(l, NumberStyles.Float, CultureInfo.InvariantCulture, out timing)));
	}
}
