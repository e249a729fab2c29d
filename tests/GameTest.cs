using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew through the start, with its own PlayerPrefs and Play Games files,
/// a fixed random seed, and the console output kept to be read.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly string prefsFile, playGamesFile;

	protected GameTest()
	{
		Directory.CreateDirectory(folder);
		prefsFile = Path.Combine(folder, "PlayerPrefs.txt");
		playGamesFile = Path.Combine(folder, "PlayGames.txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		Environment.SetEnvironmentVariable("PLAYGAMES_FILE", playGamesFile);
		UnityEngine.Random.InitState(3);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}

	protected string Output => output.ToString();

	protected void Run(params string[] commands)
	{
		foreach (var command in commands) GameStart.Run(command);
	}

	/// <summary>Starts the game and answers the Splash's sign-in, which opens the Menu.</summary>
	protected void StartToMenu(string account = "No")
	{
		GameStart.Begin();
		Run("wait 4", "answer " + account, "wait 0.5");
		Assert.Equal("Menu", Scene);
	}

	protected void StartGame(string account = "No")
	{
		UserManager.SetUserCompletedTutorial(true);
		StartToMenu(account);
		Run("click Play", "wait 0.5");
		Assert.Equal("Game", Scene);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>The running scene, known by an object that only it has.</summary>
	protected static string Scene => Find("SplashScreen") != null ? "Splash" : Find("Tutorial") != null ? "Tutorial"
		: Find("GameManager") != null ? "Game" : Find("MainMenu")?.GetComponent<MainMenu>() != null ? "Menu" : null;
	protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

	protected static GameManager Manager => Find("GameManager").GetComponent<GameManager>();
	protected static int Score => int.Parse(Manager.score.GetComponent<Text>().text.Replace("Score = ", ""));

	protected static bool OnScreen(GameObject go) =>
		Math.Abs(go.transform.position.x) < 5.4f && Math.Abs(go.transform.position.y) < 9.6f;

	protected static GameObject[] Rockets() =>
		UnityEngine.Object.FindObjectsOfType<Rocket>().Where(r => r.enabled).Select(r => r.gameObject).ToArray();

	protected static string PlanetOf(GameObject rocket) => char.ToUpper(rocket.tag[0]) + rocket.tag.Substring(1) + "Planet";

	protected static readonly string[] Planets = { "PinkPlanet", "YellowPlanet", "BluePlanet", "GreenPlanet" };

	/// <summary>True when a straight path from one object to another passes no planet on the way.</summary>
	protected static bool ClearPath(GameObject from, GameObject to)
	{
		Vector2 a = from.transform.position, b = to.transform.position, ab = b - a;
		foreach (var planet in Planets.Select(Find).Where(p => p != null && p != to))
		{
			Vector2 p = planet.transform.position;
			float t = Math.Clamp(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / (ab.x * ab.x + ab.y * ab.y), 0, 1);
			if (Vector2.Distance(p, a + ab * t) < 1.2f) return false;
		}
		return true;
	}

	/// <summary>Waits until the condition holds, a frame at a time, for at most the given seconds.</summary>
	protected static bool WaitFor(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) GameStart.Wait(1 / 60f);
		return condition();
	}

	/// <summary>Plays as a player would: every rocket that comes in is led to its own planet and
	/// every asteroid on the screen is tapped, a new game after each crash, until the condition holds.</summary>
	protected void PlayUntil(Func<bool> condition, float seconds = 300)
	{
		for (int i = 0; i < seconds * 4 && !condition(); i++)
		{
			if (Manager.gameOver)
			{
				WaitFor(() => Find("Restart") != null, 10);
				Run("click Restart", "wait 0.5");
			}
			foreach (var asteroid in UnityEngine.Object.FindObjectsOfType<Asteroid>().Where(a => a.enabled && OnScreen(a.gameObject)).ToList())
				if (Find(asteroid.name) == asteroid.gameObject) Run("tap \"" + asteroid.name + "\"");
			foreach (var rocket in Rockets().Where(r => OnScreen(r) && !r.GetComponent<DrawLine>().hasLine).ToList())
				if (Find(rocket.name) == rocket) Run("drag \"" + rocket.name + "\" " + PlanetOf(rocket));
			Run("wait 0.25");
		}
		Assert.True(condition());
	}
}
