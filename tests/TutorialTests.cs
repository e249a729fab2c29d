/*
 * Walks through the Tutorial scene: a finger shows the first drag, lesson one checks the planet
 * chosen, later lessons advance on time, and tapping the asteroid in lesson four finishes the
 * tutorial and asks where to go next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
	/// <summary>
	/// Each test has new prefs, so the tutorial is not yet marked done and Play opens it.
	/// </summary>
	void StartTutorial()
	{
		StartToMenu();
		Run("click Play", "wait 0.5");
		Assert.Equal("Tutorial", Scene);
	}

	void ToLessonFour()
	{
		StartToMenu();
		Run("click Help", "answer Yes", "wait 0.5");
		// Only lesson one needs an action; the 30-second wait covers the timed steps through
		// lessons two and three.
		Run("drag Rocket GreenPlanet");
		Assert.True(WaitFor(() => TextOf("Header") == "Tutorial Mode: Lesson 4/4", 30));
	}

	[Fact]
	public void PlayOpensTheTutorialUntilItIsDoneAndHelpOpensItAnyTime()
	{
		StartTutorial();
		// Marking the tutorial done stops Play from opening it, but Help still can.
		UserManager.SetUserCompletedTutorial(true);
		StartToMenu();
		Run("click Help", "answer Yes", "wait 0.1");
		Assert.Equal("Tutorial", Scene);
	}

	[Fact]
	public void LessonOneLeadsTheRocketToTheGreenPlanetThenTheLessonsFollow()
	{
		StartTutorial();
		var finger = Find("Finger");
		Vector2 start = finger.transform.position;
		float size = finger.transform.localScale.x;
		Run("wait 0.5");
		Assert.NotEqual(size, finger.transform.localScale.x);
		Run("wait 2");
		// The finger pulses in size and moves towards the green planet.
		Assert.True(Vector2.Distance(finger.transform.position, Find("GreenPlanet").transform.position)
			< Vector2.Distance(start, Find("GreenPlanet").transform.position));

		Run("tap Rocket");
		Assert.Null(Find("Finger"));
		var sound = Find("Rocket").GetComponent<AudioSource>();
		// The pink planet is the wrong one: the Error clip plays and the lesson stays at one.
		Run("drag Rocket PinkPlanet");
		Assert.True(WaitFor(() => sound.isPlaying, 15));
		Assert.Equal("Error", sound.clip.name);
		Assert.Equal("Tutorial Mode: Lesson 1/4", TextOf("Header"));

		Run("drag Rocket GreenPlanet");
		Assert.True(WaitFor(() => TextOf("Header") == "Tutorial Mode: Lesson 2/4", 15));
		Assert.Equal("Success", sound.clip.name);
		Assert.True(sound.isPlaying);
		// Lessons two and three each last about eight seconds.
		Run("wait 8.1");
		Assert.Equal("Tutorial Mode: Lesson 3/4", TextOf("Header"));
		Run("wait 8");
		Assert.Equal("Tutorial Mode: Lesson 4/4", TextOf("Header"));
	}

	[Fact]
	public void LessonFourEndsTheTutorialWhenTheAsteroidIsTapped()
	{
		ToLessonFour();
		Assert.NotNull(Find("AsteroidFinger"));
		Assert.Null(Find("Fire"));
		Assert.False(Find("Rocket").GetComponent<SpriteRenderer>().enabled);
		Run("tap Asteroid");
		Assert.Null(Find("AsteroidFinger"));
		Assert.InRange(Object.FindObjectsOfType<AsteroidParticle>().Length, 5, 14);
		// Completion shows a message about three seconds after the tap.
		Run("wait 3.1");
		Assert.Equal("Tutorial completed successfully!", TextOf("Instructions"));
		Assert.True(UserManager.UserCompletedTutorial());
		Run("wait 3", "answer Yes");
		Assert.Equal("Game", Scene);

		ToLessonFour();
		// 6.2 seconds covers the completion message and the prompt that follows it.
		Run("tap Asteroid", "wait 6.2", "answer \"No, Go to Menu\"");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void TheTutorialSoundsFollowTheSoundSetting()
	{
		UserManager.SetUserSound(false);
		StartTutorial();
		// With sound off, neither the background music nor the rocket's success sound plays.
		Assert.False(Find("BackgroundSound").GetComponent<AudioSource>().enabled);
		Run("drag Rocket GreenPlanet");
		Assert.True(WaitFor(() => TextOf("Header") == "Tutorial Mode: Lesson 2/4", 15));
		Assert.False(Find("Rocket").GetComponent<AudioSource>().isPlaying);
	}
}
