/*
 * Checks the Splash and Menu through console commands: the splash fades and asks to sign in, the
 * title recolours itself, best scores and the leader are shown, and each menu button leads to its
 * prompt, store call, setting or scene. Prompts are answered with "answer" commands, and each
 * StartToMenu begins the game again with the same prefs file, so settings carry between starts
 * within a test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashFadesToBlackThenOffersSignInAndOpensTheMenuEitherWay()
	{
		GameStart.Begin();
		var splash = Find("SplashScreen").GetComponent<SpriteRenderer>();
		Run("wait 3");
		// Three seconds in, the red channel lies between 0 and 1, so the fade is still under way.
		Assert.True(splash.color.r > 0 && splash.color.r < 1);
		Run("wait 1");
		// Compared to two decimal places, the splash has reached black by four seconds.
		Assert.Equal(0, splash.color.r, 2);
		Assert.Contains("Sign in", Output);
		Run("answer No", "wait 0.1");
		Assert.Equal("Menu", Scene);
		Assert.False(Social.localUser.authenticated);

		// Answering with an account name signs in, where "No" stayed signed out.
		StartToMenu("alice");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void TitleLettersTakeNewColoursEveryHalfSecond()
	{
		StartToMenu();
		string before = TextOf("Title");
		// Ten colour tags and ten visible characters once tags and spaces are removed, so each
		// letter has its own colour.
		Assert.Equal(10, Regex.Matches(before, "<color=#[0-9A-Fa-f]{8}>").Count);
		Assert.Equal(10, Regex.Replace(before, "<[^>]*>| ", "").Length);
		Run("wait 0.5");
		Assert.NotEqual(before, TextOf("Title"));
	}

	[Fact]
	public void MenuShowsTheStoredBestAndTheLeaderAndLevelsTheTwoBests()
	{
		UserManager.SetHighScore(30);
		StartToMenu("alice");
		Assert.Equal("Your Highest Score: 30", TextOf("YourHighestScore"));
		Assert.Equal("Leader: alice", TextOf("LeaderUser"));
		Assert.Equal("Leader Score: 30", TextOf("LeaderScore"));

		UserManager.SetHighScore(5);
		// The stored 5 is below alice's leader score of 30, and the menu shows 30 as her best.
		StartToMenu("alice");
		Assert.Equal("Your Highest Score: 30", TextOf("YourHighestScore"));

		StartToMenu();
		// Signed out, the leader name text is disabled.
		Assert.False(Find("LeaderUser").GetComponent<Text>().enabled);
	}

	[Fact]
	public void LeaderboardAndAchievementsAskToSignInWhenSignedOut()
	{
		StartToMenu();
		Run("click Leaderboard", "wait 0.5");
		Assert.Contains("You must be logged in to access the leaderboard", Output);
		// "Yes" accepts signing in and the next answer gives the account name.
		Run("answer Yes", "answer dave");
		Assert.True(Social.localUser.authenticated);
		Run("click Leaderboard", "wait 0.5", "click Achievements", "wait 0.5");
		Assert.Contains("[Play Games] Leaderboard", Output);
		Assert.Contains("Achievements unlocked by dave", Output);
	}

	[Fact]
	public void RateRemindsOnlyWhenAskedTo()
	{
		StartToMenu();
		Run("click Rate", "answer \"Remind Me\"");
		StartToMenu();
		// Choosing Remind Me leaves a prompt waiting at the next start.
		Assert.True(Prompts.anyWaiting);
		Run("answer \"Rate Now\"");
		Assert.Contains("[store] " + Configuration.androidGameURL, Output);
		StartToMenu();
		// After Rate Now, later starts ask no more, and the same holds after No Thanks below.
		Assert.False(Prompts.anyWaiting);

		Run("click Rate", "answer \"Remind Me\"");
		StartToMenu();
		Run("answer \"No Thanks\"");
		StartToMenu();
		Assert.False(Prompts.anyWaiting);
	}

	[Fact]
	public void SoundTogglesTheSettingTheSpriteAndTheMusic()
	{
		StartToMenu();
		var music = Find("MainMenu").GetComponent<AudioSource>();
		Assert.True(music.enabled);
		Run("click Sound", "wait 0.5");
		Assert.False(UserManager.UserWantsSound());
		Assert.Equal("SoundOff", Find("Sound").GetComponent<Image>().sprite.name);
		Assert.False(music.enabled);
		Run("click Sound", "wait 0.5");
		Assert.True(UserManager.UserWantsSound());
		Assert.Equal("SoundOn", Find("Sound").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void RemoveAdsIsDeclinedByTheStoreAndHidesOnceNoAdsIsOwned()
	{
		StartToMenu();
		Run("click RemoveAds", "wait 0.5");
		Assert.Contains("PaymentDeclined", Output);
		Assert.False(UserManager.PurchasedNoAdIAP());
		Assert.NotNull(Find("RemoveAds"));

		UserManager.SetUserNoAdIAP(true);
		Run("wait 0.1");
		// Owning no-ads removes the button within a tenth of a second, with no further click.
		Assert.Null(Find("RemoveAds"));
	}

	[Fact]
	public void HelpOffersTheTutorial()
	{
		StartToMenu();
		Run("click Help", "answer \"No Thanks\"", "wait 0.5");
		Assert.Equal("Menu", Scene);
		Run("click Help", "answer Yes", "wait 0.1");
		Assert.Equal("Tutorial", Scene);
	}

	[Fact]
	public void BackQuitsTheGame()
	{
		StartToMenu();
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AWrongCommandSaysSoAndTheGameGoesOn()
	{
		StartToMenu();
		// Each bad command writes its message and play goes on; "Maybe" leaves the Help prompt
		// still waiting.
		Run("click Nowhere", "tap Nowhere", "answer Yes", "jump", "click Help", "answer Maybe");
		Assert.Contains("No active button named Nowhere", Output);
		Assert.Contains("No active object named Nowhere", Output);
		Assert.Contains("Nothing is waiting for an answer.", Output);
		Assert.Contains("Unknown command: jump", Output);
		Assert.Contains("\"Maybe\" is not an answer to what waits.", Output);
		// The Help prompt from before still waits, so this answer opens the Tutorial.
		Run("answer Yes", "wait 0.1");
		Assert.Equal("Tutorial", Scene);
	}
}
