// The four scenes, built as the engine would load them: each scene's objects with their components
// and wired fields. Art and sounds are blank placeholders: a sprite or a material is a name, a
// sound a name and a length. The screen is 1080 x 1920 pixels; a Canvas at scale 0.01 holds the
// objects laid out in pixels, with the origin at the centre of the screen.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Each name must match the string given to LoadScene or LoadSceneAsync; Engine.Reset drops
		// all registrations, so this runs again after every reset.
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Tutorial", Tutorial);
		Engine.RegisterScene("Game", Game);
	}

	static void Splash()
	{
		var splash = Make("SplashScreen");
		Look(splash, "Splash");
		Sound(splash, "SplashJingle", 3f);
		splash.AddComponent<SplashScreen>();
	}

	static void Menu()
	{
		// The canvas turns layout pixels into world units: a child at x 300 sits 3 units from the
		// centre.
		var canvas = Make("Canvas", null, 0, 0, 0.01f);
		// Each scene makes its own ButtonSound object, since loading a scene destroys everything
		// of the one before.
		var buttonAndSound = ButtonSound();

		var title = Label("Title", canvas, 0, 700, "");
		var menu = Make("MainMenu");
		Sound(menu, "MenuMusic", 60f);
		var main = menu.AddComponent<MainMenu>();
		// Wiring fields after AddComponent is fine: Engine.Awaken does nothing while a builder
		// runs, and Load wakes the scene once it returns, so every field set here is in place
		// before Awake.
		main.buttonSoundManager = buttonAndSound;
		main.titleObj = title.gameObject;
		main.playButton = Press("Play", canvas, 0, 300);
		main.leaderboardButton = Press("Leaderboard", canvas, -300, 0);
		main.achievementButton = Press("Achievements", canvas, 300, 0);
		main.rateButton = Press("Rate", canvas, -300, -300);
		main.soundButton = Press("Sound", canvas, 300, -300);
		main.helpButton = Press("Help", canvas, -300, -600);
		main.removeAdsButton = Press("RemoveAds", canvas, 300, -600);
		// The IAP script goes on the Remove Ads button's own object, beside its Button and Image.
		main.removeAdsObj = main.removeAdsButton.gameObject;
		main.removeAdsObj.AddComponent<IAP>();
		main.soundOn = new Sprite("SoundOn");
		main.soundOff = new Sprite("SoundOff");
		main.yourHighestScore = Label("YourHighestScore", canvas, 0, 550, "");
		main.leaderScore = Label("LeaderScore", canvas, 0, 500, "");
		main.leaderUser = Label("LeaderUser", canvas, 0, 450, "");
	}

	static void Tutorial()
	{
		var canvas = Make("Canvas", null, 0, 0, 0.01f);
		var header = Label("Header", canvas, 0, 850, "Tutorial Mode: Lesson 1/4");
		var instructions = Label("Instructions", canvas, 0, 750, "Draw a path from the rocket to the planet of its colour.");
		// The rocket is given the GreenRocket sprite, so the green planet, handed to the guide
		// below, is the one matching it.
		var greenPlanet = Planet("GreenPlanet", canvas, 250, -500, "green");
		Planet("PinkPlanet", canvas, -250, -500, "pink");

		// The rocket has no parent, so (0, 3) and scale 0.3 are world values, not layout pixels.
		var rocket = Make("Rocket", null, 0, 3, 0.3f);
		var tutorial = rocket.AddComponent<RocketTutorial>();
		tutorial.rocketTouchCollider = RocketParts(rocket, "GreenRocket");
		tutorial.header = header;
		tutorial.insturctions = instructions;
		tutorial.success = Clip("Success", 1f);
		tutorial.error = Clip("Error", 1f);

		// The one finger object goes to both the rocket tutorial and the guide.
		var finger = Make("Finger", canvas, 0, 300, 60);
		Look(finger, "Finger");
		finger.AddComponent<FingerFlash>();
		tutorial.finger = finger;
		var guide = Make("Tutorial").AddComponent<Tutorial>();
		guide.finger = finger;
		guide.planet = greenPlanet;

		// No parent: the asteroid sits at the world origin at scale 1.
		var asteroid = Make("Asteroid");
		Look(asteroid, "Asteroid");
		Sound(asteroid, "AsteroidBreak", 0.5f);
		asteroid.AddComponent<CircleCollider2D>();
		var asteroidFinger = Make("AsteroidFinger", canvas, 60, -60, 60);
		Look(asteroidFinger, "Finger");
		asteroidFinger.AddComponent<FingerFlash>();
		var asteroidTutorial = asteroid.AddComponent<AsteroidTutorial>();
		asteroidTutorial.asteroidFinger = asteroidFinger;
		asteroidTutorial.instructions = instructions;
		asteroidTutorial.success = Clip("Success", 1f);
		// Both start inactive, so their scripts get neither Awake nor Start until something
		// activates them; Engine.Awaken skips inactive objects.
		asteroid.SetActive(false);
		asteroidFinger.SetActive(false);
		tutorial.asteroid1 = asteroid;
		tutorial.fingerasteroid1 = asteroidFinger;

		var background = Make("BackgroundSound");
		Sound(background, "TutorialMusic", 60f);
		background.AddComponent<TutorialBGSound>();
	}

	static void Game()
	{
		var canvas = Make("Canvas", null, 0, 0, 0.01f);
		var managerObject = Make("GameManager");
		Sound(managerObject, "GameMusic", 60f);
		var manager = managerObject.AddComponent<GameManager>();

		manager.buttonSoundManager = ButtonSound();

		// Scale 1080 matches the 1080-pixel screen width.
		manager.stars = Look(Make("Stars", canvas, 0, 0, 1080), "Stars");
		manager.score = Label("Score", canvas, 0, 880, "Score = 0").gameObject;

		// Thin boxes along the four screen edges (x ±540, y ±960, half of 1080 x 1920), each 10
		// pixels thick and as long as its edge, all tagged border.
		var borders = new[] { ("LeftBorder", -540f, 0f, 10f, 1920f), ("RightBorder", 540f, 0f, 10f, 1920f), ("TopBorder", 0f, 960f, 1080f, 10f), ("BottomBorder", 0f, -960f, 1080f, 10f) };
		foreach (var (name, x, y, width, height) in borders)
		{
			var border = Make(name, canvas, x, y);
			border.tag = "border";
			border.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		}
		// Looked up by name among the objects just built; only the right and top borders go to the
		// manager.
		manager.RightBorder = GameObject.Find("RightBorder");
		manager.TopBorder = GameObject.Find("TopBorder");

		// Spawn points sit at the midpoints of the four screen edges.
		manager.topSpawnLocation = Make("TopSpawn", canvas, 0, 960);
		manager.leftSpawnLocation = Make("LeftSpawn", canvas, -540, 0);
		manager.bottomSpawnLocation = Make("BottomSpawn", canvas, 0, -960);
		manager.rightSpawnLocation = Make("RightSpawn", canvas, 540, 0);
		// Each warning is anchored at its edge's midpoint and offset 50 pixels inward: down from
		// the top, right from the left, up from the bottom, left from the right.
		manager.topWarning = Warning("TopWarning", canvas, new Vector3(0, 960, 0), 0, -50);
		manager.leftWarning = Warning("LeftWarning", canvas, new Vector3(-540, 0, 0), 50, 0);
		manager.bottomWarning = Warning("BottomWarning", canvas, new Vector3(0, -960, 0), 0, 50);
		manager.rightWarning = Warning("RightWarning", canvas, new Vector3(540, 0, 0), -50, 0);

		// A label with no parent, so not on the canvas; Prefab takes it out of the scene before
		// Load wakes the scene, so this +1 template never wakes and serves only as a copy, colour
		// included.
		var plusOne = Prefab(Label("PlusOne", null, 0, 0, "+1").gameObject);
		plusOne.GetComponent<Text>().color = Color.green;
		plusOne.AddComponent<ScoreTween>();
		var minusOne = Prefab(Label("MinusOne", null, 0, 0, "-1").gameObject);
		minusOne.GetComponent<Text>().color = Color.red;
		minusOne.AddComponent<ScoreTween>();
		// All four containers share the same +1 and -1 templates; each planet's tag is its colour.
		foreach (var (name, x, y, colour) in new[] { ("PinkPlanet", -300f, 450f, "pink"), ("YellowPlanet", 300f, 450f, "yellow"), ("BluePlanet", -300f, -450f, "blue"), ("GreenPlanet", 300f, -450f, "green") })
		{
			var container = Planet(name, canvas, x, y, colour).AddComponent<ContainerCollision>();
			container.success = Clip("Success", 1f);
			container.failure = Clip("Failure", 1f);
			container.plusOne = plusOne;
			container.minusOne = minusOne;
		}

		manager.asteroidSprites = new[] { new Sprite("Asteroid1"), new Sprite("Asteroid2"), new Sprite("Asteroid3") };
		// Asteroids sit 100 pixels outside the screen (x ±640 against the ±540 edge, y ±1060
		// against ±960) and, unlike the rockets, stay in the scene.
		manager.topLeftAsteroid = Asteroid("AsteroidTopLeft", canvas, -640, 1060);
		manager.topRightAsteroid = Asteroid("AsteroidTopRight", canvas, 640, 1060);
		manager.bottomLeftAsteroid = Asteroid("AsteroidBottomLeft", canvas, -640, -1060);
		manager.bottomRightAsteroid = Asteroid("AsteroidBottomRight", canvas, 640, -1060);
		manager.sideLeftAsteroid = Asteroid("AsteroidSideLeft", canvas, -640, 0);
		manager.sideRightAsteroid = Asteroid("AsteroidSideRight", canvas, 640, 0);

		// Every rocket template starts with the GreenRocket sprite; the four colour sprites are
		// handed to the manager apart.
		manager.greenRocket = new Sprite("GreenRocket");
		manager.blueRocket = new Sprite("BlueRocket");
		manager.pinkRocket = new Sprite("PinkRocket");
		manager.yellowRocket = new Sprite("YellowRocket");
		manager.topRocketObj = GameRocket("TopRocket");
		manager.leftRocketObj = GameRocket("LeftRocket");
		manager.bottomRocketObj = GameRocket("BottomRocket");
		manager.rightRocketObj = GameRocket("RightRocket");

		// Pause and UnPause share the spot (440, 880); only Pause starts active.
		manager.btnPause = Press("Pause", canvas, 440, 880);
		manager.objPause = manager.btnPause.gameObject;
		manager.btnUnPause = Press("UnPause", canvas, 440, 880);
		manager.objUnPause = manager.btnUnPause.gameObject;
		manager.objUnPause.SetActive(false);

		// The popover starts inactive, and its Resume and Quit buttons with it.
		manager.pausePopover = Make("PausePopover", canvas);
		manager.btnResume = Press("Resume", manager.pausePopover, 0, 100);
		manager.btnQuit = Press("Quit", manager.pausePopover, 0, -100);
		manager.pausePopover.SetActive(false);

		// Placed at y -2000, past the screen's bottom edge at -960, as well as inactive;
		// NewHighScore and ScoreOverview share one spot.
		manager.gameOverPopup = Make("GameOverPopup", canvas, 0, -2000);
		manager.newHighScore = Label("NewHighScore", manager.gameOverPopup, 0, 200, "").gameObject;
		manager.scoreOverview = Label("ScoreOverview", manager.gameOverPopup, 0, 200, "").gameObject;
		manager.btnRestart = Press("Restart", manager.gameOverPopup, 0, 0);
		manager.btnMainMenu = Press("MainMenu", manager.gameOverPopup, 0, -200);
		manager.gameOverPopup.SetActive(false);
	}

	/// <summary>
	/// SetParent with false keeps the local values, and position and scale are then set as local
	/// ones; z scale stays 1, so scale stretches only x and y.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float scale = 1)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(scale, scale, 1);
		return go;
	}

	/// <summary>
	/// Hands back the same object, now out of the scene with all its children, to serve as a copy
	/// template.
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		Engine.KeepAsPrefab(go);
		return go;
	}

	/// <summary>
	/// Each call makes a new clip, so equal names do not share one object.
	/// </summary>
	static AudioClip Clip(string name, float length) => new AudioClip(name, length);

	static AudioSource Sound(GameObject go, string clip, float length)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip, length);
		return source;
	}

	static SpriteRenderer Look(GameObject go, string sprite)
	{
		var renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite(sprite);
		return renderer;
	}

	static Text Label(string name, GameObject parent, float x, float y, string text)
	{
		var label = Make(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The Image sprite is the name plus Button, as PlayButton for Play; the Button is returned and
	/// its GameObject reached through it.
	/// </summary>
	static Button Press(string name, GameObject parent, float x, float y)
	{
		var go = Make(name, parent, x, y);
		go.AddComponent<Image>().sprite = new Sprite(name + "Button");
		return go.AddComponent<Button>();
	}

	static ButtonAndSound ButtonSound()
	{
		var buttonSound = Make("ButtonSound");
		Sound(buttonSound, "ButtonClick", 0.3f);
		return buttonSound.AddComponent<ButtonAndSound>();
	}

	/// <summary>
	/// Scale 150 on the canvas; the sprite takes the object's name and the tag is the colour.
	/// </summary>
	static GameObject Planet(string name, GameObject canvas, float x, float y, string colour)
	{
		var planet = Make(name, canvas, x, y, 150);
		planet.tag = colour;
		Look(planet, name);
		Sound(planet, "PlanetSound", 1f);
		planet.AddComponent<CircleCollider2D>();
		return planet;
	}

	// A rocket's engine parts; gives back its touch collider, which the scripts ignore.
	static GameObject RocketParts(GameObject rocket, string sprite)
	{
		Look(rocket, sprite);
		Sound(rocket, "RocketSound", 1f);
		rocket.AddComponent<Rigidbody2D>();
		rocket.AddComponent<BoxCollider2D>();
		rocket.AddComponent<LineRenderer>();
		rocket.AddComponent<DrawLine>();
		var touchCollider = Make("TouchCollider", rocket);
		var touchBox = touchCollider.AddComponent<BoxCollider2D>();
		touchBox.size = new Vector2(3, 3);
		touchBox.enabled = false;
		// Fire sits 0.7 below the rocket's centre in the rocket's own units, at scale 0.6,
		// starting on Fire1 of the three frames handed to RocketFire.
		var fire = Make("Fire", rocket, 0, -0.7f, 0.6f);
		Look(fire, "Fire1");
		fire.AddComponent<RocketFire>().sprites = new[] { new Sprite("Fire1"), new Sprite("Fire2"), new Sprite("Fire3") };
		return touchCollider;
	}

	/// <summary>
	/// The Rocket script starts disabled, and the whole rocket, children included, becomes a
	/// template, so none of its parts stays in the scene.
	/// </summary>
	static GameObject GameRocket(string name)
	{
		var rocket = Make(name);
		var script = rocket.AddComponent<Rocket>();
		script.enabled = false;
		script.rocketTouchCollider = RocketParts(rocket, "GreenRocket");
		script.greenLine = new Material("GreenLine");
		script.blueLine = new Material("BlueLine");
		script.yellowLine = new Material("YellowLine");
		script.pinkLine = new Material("PinkLine");
		script.crash = Clip("Crash", 1f);
		script.hitborder = Clip("HitBorder", 1f);
		return Prefab(rocket);
	}

	// A marker kept at the edge of the screen (its anchor), copied for each rocket that comes in.
	static GameObject Warning(string name, GameObject canvas, Vector3 anchor, float x, float y)
	{
		// Scale 2.5 on the canvas; it starts inactive, so its WarningIndicator neither wakes nor
		// starts until activated.
		var warning = Make(name, canvas, x, y, 2.5f);
		warning.transform.anchor = anchor;
		warning.tag = "warning";
		Look(warning, "Warning");
		Sound(warning, "WarningBeep", 2f);
		warning.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
		warning.AddComponent<WarningIndicator>();
		warning.SetActive(false);
		return warning;
	}

	static GameObject Asteroid(string name, GameObject canvas, float x, float y)
	{
		// The smaller circle (radius 0.4) is the body; the larger one (0.8) is handed to the
		// script as its touch collider.
		var asteroid = Make(name, canvas, x, y, 100);
		asteroid.tag = "asteroid";
		Look(asteroid, "Asteroid1");
		Sound(asteroid, "AsteroidBreak", 0.5f);
		asteroid.AddComponent<CircleCollider2D>().radius = 0.4f;
		var touchCollider = asteroid.AddComponent<CircleCollider2D>();
		touchCollider.radius = 0.8f;
		var script = asteroid.AddComponent<Asteroid>();
		script.currentTouchCollider = touchCollider;
		// Disabled, so the engine gives the script neither Start nor Update until it is enabled.
		script.enabled = false;
		return asteroid;
	}
}
