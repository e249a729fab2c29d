/*
 * Drives the Game scene through console commands and checks play as seen from outside: settings
 * chosen before Play, rockets arriving with warnings, scoring and losing points by where a rocket
 * is led, asteroids breaking up, collisions ending the game, and pausing. Rockets and planets are
 * found by name, so several tests first wait for a rocket whose name resolves to that very object
 * and whose straight path is clear of other planets before dragging it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void PlayOpensTheGameWithTheMusicAndTheAdThatTheSettingsAsk()
	{
		// Settings are written before StartGame so the Game scene reads them when it loads.
		UserManager.SetUserSound(false);
		UserManager.SetAddNeedsShown(true);
		StartGame();
		Assert.Contains("[ad shown]", Output);
		// Showing the ad clears the flag, so the next start shows none unless it is set again.
		Assert.False(UserManager.AddNeedsShown());
		Assert.False(Find("GameManager").GetComponent<AudioSource>().enabled);

		UserManager.SetUserSound(true);
		UserManager.SetAddNeedsShown(true);
		UserManager.SetUserNoAdIAP(true);
		StartGame();
		// The first game's "[ad shown]" is still in the output, so exactly one match proves the
		// no-ads purchase stopped a second ad even though the flag was set.
		Assert.Single(Regex.Matches(Output, @"\[ad shown\]"));
		Assert.True(Find("GameManager").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void RocketsComeInFromTheSidesWithAWarningThatPulsesAndGoes()
	{
		StartGame();
		var rocket = Rockets().Single();
		Assert.Matches("ActiveRocket (top|left|bottom|right)", rocket.name);
		// OnScreen means |x| < 5.4 and |y| < 9.6, so a new rocket starts outside those bounds.
		Assert.False(OnScreen(rocket));
		// The warning is tied to its rocket through parentGameID, which holds the rocket's
		// instance id.
		var warning = Object.FindObjectsOfType<WarningIndicator>().Single(w => w.parentGameID == rocket.GetInstanceID());
		Assert.True(OnScreen(warning.gameObject));
		float size = warning.transform.localScale.x;
		Run("wait 0.3");
		Assert.NotEqual(size, warning.transform.localScale.x);

		// A destroyed warning compares equal to null here, so this waits for it to go away.
		Assert.True(WaitFor(() => warning == null, 10));
		Assert.True(OnScreen(rocket));
		Assert.True(WaitFor(() => Rockets().Length > 1, 15));

		// Speeds above 0.8 are reached only after play, and the following assertion demands at
		// least ten points by then.
		PlayUntil(() => Rockets().Any(r => r.GetComponent<Rocket>().rocketSpeed > 0.8f));
		Assert.True(Score >= 10);
	}

	[Fact]
	public void ARocketLedToItsPlanetScoresAndToAnotherPlanetLoses()
	{
		StartGame();
		GameObject rocket = null;
		// The rocket must be on screen, be the object its own name finds so the drag reaches it,
		// and have no other planet within 1.2 units of the straight line to its planet.
		Assert.True(WaitFor(() => (rocket = Rockets().FirstOrDefault(r => OnScreen(r) && Find(r.name) == r && ClearPath(r, Find(PlanetOf(r))))) != null, 60));
		int start = Score;
		Run("drag \"" + rocket.name + "\" " + PlanetOf(rocket));
		Assert.True(rocket.GetComponent<DrawLine>().hasLine);
		Assert.True(WaitFor(() => Score == start + 1, 25));
		// Scoring turns both the stars and the score text green.
		Assert.Equal(Color.green, Manager.stars.color);
		Assert.Equal(Color.green, Find("Score").GetComponent<Text>().color);
		var plusOne = Find("PlusOne(Clone)");
		Assert.NotNull(plusOne);
		Assert.True(WaitFor(() => plusOne == null, 5));

		GameObject next = null;
		string wrong = null;
		// wrong is set inside the lambda to the first planet that is not the rocket's own and has
		// a clear path, so it belongs to the rocket that was found.
		Assert.True(WaitFor(() => (next = Rockets().FirstOrDefault(r => OnScreen(r) && Find(r.name) == r
			&& (wrong = Planets.FirstOrDefault(p => p != PlanetOf(r) && ClearPath(r, Find(p)))) != null)) != null, 60));
		int before = Score;
		Run("drag \"" + next.name + "\" " + wrong);
		Assert.True(WaitFor(() => Score == before - 1, 25));
		Assert.Equal(Color.red, Manager.stars.color);
		Assert.Contains("[vibrate]", Output);
		Assert.NotNull(Find("MinusOne(Clone)"));

		GameObject[] twins = null;
		// Waits for two on-screen rockets that share one name, grouped in FindObjectsOfType order.
		Assert.True(WaitFor(() => (twins = Rockets().Where(OnScreen).GroupBy(r => r.name).FirstOrDefault(g => g.Count() > 1)?.ToArray()) != null, 60));
		// The "#2" suffix picks the second object with that name; the assertion expects it to be
		// twins[1] and leaves twins[0] without a line.
		Run("drag \"" + twins[1].name + "#2\" " + PlanetOf(twins[1]));
		Assert.True(twins[1].GetComponent<DrawLine>().hasLine && !twins[0].GetComponent<DrawLine>().hasLine);
	}

	[Fact]
	public void TappingAnAsteroidBreaksItIntoParticlesThatFade()
	{
		StartGame();
		PlayUntil(() => Object.FindObjectsOfType<Asteroid>().Any(a => a.enabled && OnScreen(a.gameObject)));
		var asteroid = Object.FindObjectsOfType<Asteroid>().First(a => a.enabled && OnScreen(a.gameObject));
		Assert.StartsWith("ActiveAsteroid", asteroid.name);
		// A tap while paused must leave the asteroid whole, as the next assertion checks.
		Run("click Pause", "tap \"" + asteroid.name + "\"", "click Resume");
		Assert.Empty(Object.FindObjectsOfType<AsteroidParticle>());
		Run("tap \"" + asteroid.name + "\"");
		var particles = Object.FindObjectsOfType<AsteroidParticle>();
		Assert.InRange(particles.Length, 5, 14);
		Run("wait 0.5");
		// After half a second the pieces are more than one unit from the asteroid on average and
		// have faded below 0.9 alpha.
		Assert.True(particles.Average(p => Vector2.Distance(p.transform.position, asteroid.transform.position)) > 1f);
		Assert.True(particles.All(p => p.GetComponent<SpriteRenderer>().color.a < 0.9f));
		Run("wait 2");
		Assert.True(asteroid == null);
		Assert.Empty(Object.FindObjectsOfType<AsteroidParticle>());
	}

	[Fact]
	public void RocketsThatMeetFlashYellowThenCrashAndTheGameEndsWithItsScore()
	{
		UserManager.SetHighScore(100);
		StartGame();
		GameObject[] pair = null;
		// Needs exactly two usable rockets with a clear line between them, so dragging each onto
		// the other makes them meet.
		Assert.True(WaitFor(() => (pair = Rockets().Where(r => OnScreen(r) && Find(r.name) == r).ToArray()).Length == 2 && ClearPath(pair[0], pair[1]), 60));
		Run("drag \"" + pair[0].name + "\" \"" + pair[1].name + "\"", "drag \"" + pair[1].name + "\" \"" + pair[0].name + "\"");
		Assert.True(WaitFor(() => pair.Any(r => r.GetComponent<SpriteRenderer>().color == Color.yellow), 10));
		Assert.True(WaitFor(() => Manager.gameOver, 20));
		// By the time the game is over, one of the pair has turned red.
		var wreck = pair.First(r => r.GetComponent<SpriteRenderer>().color == Color.red);
		Assert.Contains("[vibrate]", Output);
		Assert.True(WaitFor(() => Find("GameOverPopup") != null && Find("GameOverPopup").transform.position.y >= 0, 10));
		Assert.True(wreck == null);
		Assert.Empty(GameObject.FindGameObjectsWithTag("pink"));
		// A stored best of 100 is above any score reached here, so the overview shows it and no
		// new high score appears.
		Assert.Equal("Your Score: " + Score + "\r\nYour Highest Score: 100", TextOf("ScoreOverview"));
		Assert.Null(Find("NewHighScore"));

		// A best of -100 means the first point is already a new high score, which is then stored.
		UserManager.SetHighScore(-100);
		Run("click Restart", "wait 0.5");
		Assert.False(Manager.gameOver);
		PlayUntil(() => Score >= 1);
		Assert.True(WaitFor(() => Find("GameOverPopup") != null && Find("GameOverPopup").transform.position.y >= 0, 90));
		Assert.Equal("New High Score!\r\n" + Score, TextOf("NewHighScore"));
		Assert.Null(Find("ScoreOverview"));
		Assert.Equal(Score, UserManager.GetHighScore());
		Run("click MainMenu", "wait 0.5");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void PauseStopsTheGameUntilResumedAndQuitGoesToTheMenu()
	{
		StartGame();
		var rocket = Rockets().Single();
		Run("click Pause");
		Assert.NotNull(Find("PausePopover"));
		Vector2 at = rocket.transform.position;
		Run("wait 1");
		// A second of waiting while paused must not move the rocket at all.
		Assert.Equal(at, (Vector2)rocket.transform.position);
		Run("click Resume", "wait 1");
		Assert.Null(Find("PausePopover"));
		Assert.NotEqual(at, (Vector2)rocket.transform.position);

		// Escape pauses as the Pause button does, and UnPause is another way out.
		Run("key Escape");
		Assert.True(Manager.isPaused);
		Run("click UnPause");
		Assert.False(Manager.isPaused);
		Run("key Escape", "click Quit", "wait 0.5");
		Assert.Equal("Menu", Scene);
		// Quitting from a pause brings time scale back to 1 before the menu opens.
		Assert.Equal(1, Time.timeScale);
	}
}
