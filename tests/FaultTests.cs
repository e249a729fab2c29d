/*
 * Plays through the console start and checks outcomes that span scenes and stored files: a
 * finished game's score becomes the leader that a later menu shows, exactly five points shows only
 * the five-point achievement, and a dragged line carries a mover towards its end object.
 */
using UnityEngine;
using Xunit;

public class FaultTests : GameTest
{
	[Fact]
	public void AGamesScoreReachesTheBoardThatTheMenuShows()
	{
		StartGame("bob");
		PlayUntil(() => Score >= 2);
		Assert.True(WaitFor(() => Manager.gameOver, 90));
		int score = Score;
		Run("wait 3");

		// With PLAYERPREFS_FILE pointed at a new path, carol's menu cannot read bob's local prefs,
		// so the leader name and score it shows must come from storage that stays the same, such
		// as the Play Games file set in the base constructor.
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile + ".other");
		StartToMenu("carol");
		Assert.Equal("Leader: bob", TextOf("LeaderUser"));
		Assert.Equal("Leader Score: " + score, TextOf("LeaderScore"));
	}

	[Fact]
	public void FivePointsUnlockTheFivePointAchievementOnly()
	{
		StartGame("alice");
		PlayUntil(() => Score >= 5);
		Assert.Equal(5, Score);
		Run("click Pause", "click Quit", "wait 0.5", "click Achievements", "wait 0.5");
		// Cutting from the last achievements heading keeps output from earlier screens from
		// meeting the assertions.
		string screen = Output.Substring(Output.LastIndexOf("Achievements unlocked by alice"));
		Assert.Contains(GPGSManager.achievement_scored_5, screen);
		Assert.DoesNotContain(GPGSManager.achievement_scored_10, screen);
	}

	[Fact]
	public void SmoothPathFollowsAPathDrawnToTheRight()
	{
		GameStart.Begin();
		Engine.RegisterScene("Path", () =>
		{
			var mover = new GameObject("Mover");
			mover.AddComponent<BoxCollider2D>();
			mover.AddComponent<LineRenderer>();
			mover.AddComponent<SmoothPath>();
			new GameObject("End").transform.position = new Vector3(3, 0, 0);
		});
		UnityEngine.SceneManagement.SceneManager.LoadScene("Path");
		Run("wait 0.1", "drag Mover End", "wait 2");
		Vector2 end = Find("Mover").transform.position;
		// End sits at x = 3, so after two seconds the mover only has to pass x = 1.8 while staying
		// within 0.1 of y = 0.
		Assert.True(end.x > 1.8f, end.ToString());
		Assert.InRange(end.y, -0.1f, 0.1f);
	}
}
