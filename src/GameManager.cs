using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Holds the top rocket prefab object.
	/// </summary>
	public GameObject topRocketObj;

	/// <summary>
	/// Holds the left rocket prefab object.
	/// </summary>
	public GameObject leftRocketObj;

	/// <summary>
	/// Holds the bottom rocket prefab object.
	/// </summary>
	public GameObject bottomRocketObj;

	/// <summary>
	/// Holds the right rocket prefab object.
	/// </summary>
	public GameObject rightRocketObj;

	/// <summary>
	/// The text gui that holds the score.
	/// </summary>
	public GameObject score;

	/// <summary>
	/// Holds the game sprite.
	/// Used for flashing the stars.
	/// </summary>
	public SpriteRenderer stars;

	/// <summary>
	/// Rocket sprite.
	/// </summary>
	public Sprite greenRocket;

	/// <summary>
	/// Rocket sprite.
	/// </summary>
	public Sprite blueRocket;

	/// <summary>
	/// Rocket sprite.
	/// </summary>
	public Sprite pinkRocket;

	/// <summary>
	/// Rocket sprite.
	/// </summary>
	public Sprite yellowRocket;

	/// <summary>
	/// Has x values padding.
	/// </summary>
	private float boundaryPadding = 120f;

	/// <summary>
	/// Max width position.
	/// </summary>
	private float maxX;

	/// <summary>
	/// Max height position.
	/// </summary>
	private float maxY;

	/// <summary>
	/// Top Rocket topSpawnLocation prefab object.
	/// </summary>
	public GameObject topSpawnLocation;

	/// <summary>
	/// Top Rocket leftSpawnLocation prefab object.
	/// </summary>
	public GameObject leftSpawnLocation;

	/// <summary>
	/// Top Rocket bottomSpawnLocation prefab object.
	/// </summary>
	public GameObject bottomSpawnLocation;

	/// <summary>
	/// Top Rocket rightSpawnLocation prefab object.
	/// </summary>
	public GameObject rightSpawnLocation;

	/// <summary>
	/// Top Rocket topWarning prefab object.
	/// </summary>
	public GameObject topWarning;

	/// <summary>
	/// Top Rocket leftWarning prefab object.
	/// </summary>
	public GameObject leftWarning;

	/// <summary>
	/// Top Rocket bottomWarning prefab object.
	/// </summary>
	public GameObject bottomWarning;

	/// <summary>
	/// Top Rocket rightWarning prefab object.
	/// </summary>
	public GameObject rightWarning;

	/// <summary>
	/// The gameovary popup.
	/// </summary>
	public GameObject gameOverPopup;

	/// <summary>
	/// The text gui that holds the new highest score.
	/// </summary>
	public GameObject newHighScore;

	/// <summary>
	/// The text gui that holds the score overview.
	/// </summary>
	public GameObject scoreOverview;

	/// <summary>
	/// The restart games button.
	/// </summary>
	public Button btnRestart;

	/// <summary>
	/// The exit out to the main menu.
	/// </summary>
	public Button btnMainMenu;

	/// <summary>
	/// The pause button.
	/// </summary>
	public Button btnPause;

	/// <summary>
	/// The unpause button.
	/// </summary>
	public Button btnUnPause;

	/// <summary>
	/// The exit out to the desktop.
	/// </summary>
	public Button btnQuit;

	/// <summary>
	/// The resume games button.
	/// </summary>
	public Button btnResume;

	/// <summary>
	/// The pause symbol which lets the app go into a paused state.
	/// </summary>
	public GameObject objPause;

	/// <summary>
	/// The unpause symbol which lets the app continue from a paused state.
	/// </summary>
	public GameObject objUnPause;

	public ButtonAndSound buttonSoundManager;

	/// <summary>
	/// Checks if the game is over.
	/// </summary>
	public bool gameOver { get; set; }

	/// <summary>
	/// Checks if the game is Paused.
	/// </summary>
	public bool isPaused { get; set; }

	public GameObject pausePopover;


	public GameObject topLeftAsteroid;
	public GameObject topRightAsteroid;
	public GameObject bottomLeftAsteroid;
	public GameObject bottomRightAsteroid;
	public GameObject sideRightAsteroid;
	public GameObject sideLeftAsteroid;
	
	public Sprite[] asteroidSprites;

	public GameObject RightBorder;
	public GameObject TopBorder;

	/// <summary>
	/// Amount of time between rocket spawn.
	/// </summary>
	private float defaultRocketSpawnTime = 7f;
	private float minRocketSpawnTime = 4f;
	private float reduceRocketSpawnTime = 0.05f;

	/// <summary>
	/// Amount of time before rockets spawn.
	/// </summary>
	private float timeCounter;

	/// <summary>
	/// Speed of the planets.
	/// </summary>
	public float planetSpeed { get; set; }

	/// <summary>
	/// Default score to add.
	/// </summary>
	private int defaultScore = 1;

	/// <summary>
	/// Default score to deduct.
	/// </summary>
	private int defaultDeductScore = 1;

	/// <summary>
	/// Users current score.
	/// </summary>
	private int userScore;

	/// <summary>
	/// Rocket Speed.
	/// </summary>
	private float rocketSpeed = 0.8f;

	/// <summary>
	/// Default score color.
	/// </summary>
	private Color defaultScoreColor;

	/// <summary>
	/// Unity skeleton canvas.
	/// </summary>
	private GameObject canvas;

	/// <summary>
	/// Async main menu.
	/// </summary>
	private AsyncOperation asyncMainMenu;

	/// <summary>
	/// Users highest score.
	/// </summary>
	private int highestScore;

	/// <summary>
	/// Checks if the screen is cleared.
	/// </summary>
	private bool screenCleared;

	/// <summary>
	/// Runs when the class is called.
	/// </summary>
	void Start()
	{
		maxX = RightBorder.transform.localPosition.x - boundaryPadding;
		maxY = TopBorder.transform.localPosition.y - boundaryPadding;
		Debug.Log( "MaxX = " + maxX + " MaxY = " + maxY );

		AudioSource music = gameObject.GetComponent<AudioSource>();

		if( UserManager.UserWantsSound() == false )
		{
			music.enabled = false;
		}

		if( UserManager.AddNeedsShown() == true )
		{
			ShowAd();
			UserManager.SetAddNeedsShown( false );
		}

		highestScore = UserManager.GetHighScore();
		canvas = GameObject.Find( "Canvas" );
		StartCoroutine( LoadMainMenu() );
		CreateRandomRocket();
		timeCounter = defaultRocketSpawnTime;
		defaultScoreColor = score.GetComponent<Text>().color;

		btnRestart.onClick.AddListener( () =>
{
	StartCoroutine( ReloadGame() );
} );

		btnMainMenu.onClick.AddListener( () =>
{
	StartCoroutine( GoToMenu() );
} );

		btnQuit.onClick.AddListener( () =>
{
	StartCoroutine( GoToMenu() );
} );

		btnPause.onClick.AddListener( () =>
{
	Pause();
} );

		btnUnPause.onClick.AddListener( () =>
{
	UnPause();
} );

		btnResume.onClick.AddListener( () =>
{
	UnPause();
} );

		planetSpeed = 0.0001f;

	}

	/// <summary>
	/// Random amount of rockets to spawn.
	/// </summary>
	/// <param name="number">Between 0 and number.</param>
	/// <returns></returns>
	IEnumerator RandomAmountOfRockets( int number )
	{
		int times = 0;
		while( times < number )
		{

			float waitAmount = UnityEngine.Random.Range( 0.5f, 5f );
			yield return new WaitForSeconds( waitAmount );
			CreateRandomRocket();
			times += 1;
		}

	}

	/// <summary>
	/// Random amount of asteroids to spawn.
	/// </summary>
	/// <param name="number">Between 0 and number.</param>
	/// <returns></returns>
	IEnumerator RandomAmountOfAsteroids( int number )
	{

		int times = 0;
		while( times < number )
		{
			float waitAmount = UnityEngine.Random.Range( 0.5f, 5f );
			yield return new WaitForSeconds( waitAmount );
			CreateRandomAsteroid();
			times += 1;
		}

	}

	/// <summary>
	/// Called every frame.
	/// </summary>
	void Update()
	{
		timeCounter = timeCounter - Time.deltaTime;
		if ( timeCounter < 0 )
		{
			if ( userScore < 10 )
			{
				rocketSpeed = 0.8f;
				StartCoroutine( RandomAmountOfRockets( 2 ) );
			}
			else if( userScore < 20 )
			{
				rocketSpeed = 0.87f;
				StartCoroutine( RandomAmountOfRockets( 2 ) );
			}
			else if( userScore < 35 )
			{
				rocketSpeed = 1f;
				StartCoroutine( RandomAmountOfRockets( 2 ) );
			}
			else if( userScore < 50 )
			{
				rocketSpeed = 1f;
				StartCoroutine( RandomAmountOfRockets( 3 ) );
			}
			else
			{
				rocketSpeed = 1.25f;
				StartCoroutine( RandomAmountOfRockets( 3 ) );
			}
			timeCounter = defaultRocketSpawnTime;
		}

		if ( gameOver == false )
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (isPaused)
				{
					UnPause();
				}
				else
				{
					Pause();
				}
			}
		}

	}

	/// <summary>
	/// Creates random rockets.
	/// </summary>
	private void CreateRandomRocket()
	{
		if ( gameOver == false && isPaused == false )
		{
			int rocketTypeNumber = UnityEngine.Random.Range( 1, 5 );

			GameObject result = topRocketObj;
			Vector3 position = result.transform.localPosition;
			GameObject spawnLocation = topSpawnLocation;
			GameObject spawnWarning = topWarning;
			int moveAmount = UnityEngine.Random.Range( 300, 701 );
			int warningAreaBoundary = 50;
			string side = string.Empty;

			switch ( UnityEngine.Random.Range( 1, 5 ) )
			{
				case 1:
					{
						side = "top";
						spawnLocation = topSpawnLocation;
						result = topRocketObj;
						position.x = UnityEngine.Random.Range( -maxX, maxX );
						position.y = moveAmount;

						Vector3 warningPos = topWarning.transform.localPosition;
						warningPos.y = -warningAreaBoundary;
						warningPos.x = position.x;
						GameObject waringObj = Instantiate( topWarning, warningPos, Quaternion.identity ) as GameObject;
						waringObj.SetActive( true );
						waringObj.transform.SetParent( canvas.transform, false );

						spawnWarning = waringObj;
					}
					break;
				case 2:
					{
						side = "left";
						spawnLocation = leftSpawnLocation;
						result = leftRocketObj;
						position.x = -moveAmount;
						position.y = UnityEngine.Random.Range( -maxY, maxY );

						Vector3 warningPos = leftWarning.transform.localPosition;
						warningPos.y = position.y;
						warningPos.x = warningAreaBoundary;
						GameObject waringObj = Instantiate( leftWarning, warningPos, Quaternion.identity ) as GameObject;
						waringObj.SetActive( true );
						waringObj.transform.SetParent( canvas.transform, false );

						spawnWarning = waringObj;
					}
					break;
				case 3:
					{
						side = "bottom";
						spawnLocation = bottomSpawnLocation;
						result = bottomRocketObj;
						position.y = -moveAmount;
						position.x = UnityEngine.Random.Range( -maxX, maxX );

						Vector3 warningPos = bottomWarning.transform.localPosition;
						warningPos.y = warningAreaBoundary;
						warningPos.x = position.x;
						GameObject waringObj = Instantiate( bottomWarning, warningPos, Quaternion.identity ) as GameObject;
						waringObj.SetActive( true );
						waringObj.transform.SetParent( canvas.transform, false );

						spawnWarning = waringObj;
					}
					break;
				case 4:
					{
						side = "right";
						spawnLocation = rightSpawnLocation;
						result = rightRocketObj;
						position.x = moveAmount;
						position.y = UnityEngine.Random.Range( -maxY, maxY );

						Vector3 warningPos = rightWarning.transform.localPosition;
						warningPos.y = position.y;
						warningPos.x = -warningAreaBoundary;
						GameObject waringObj = Instantiate( rightWarning, warningPos, Quaternion.identity ) as GameObject;
						waringObj.SetActive( true );
						waringObj.transform.SetParent( canvas.transform, false );

						spawnWarning = waringObj;
					}
					break;

			}

			switch ( rocketTypeNumber )
			{
				case 1:
					result.tag = "pink";
					result.GetComponent<SpriteRenderer>().sprite = pinkRocket;
					break;
				case 2:
					result.tag = "yellow";
					result.GetComponent<SpriteRenderer>().sprite = yellowRocket;
					break;
				case 3:
					result.tag = "blue";
					result.GetComponent<SpriteRenderer>().sprite = blueRocket;
					break;
				case 4:
					result.tag = "green";
					result.GetComponent<SpriteRenderer>().sprite = greenRocket;
					break;
			}

			GameObject obj = Instantiate( result, position, Quaternion.identity ) as GameObject;

			obj.transform.localScale = new Vector3( 30, 30, 1 );
			obj.transform.SetParent( spawnLocation.transform, false );
			obj.transform.localPosition = position;
			obj.transform.localRotation = spawnLocation.transform.rotation;
			obj.GetComponent<Rigidbody2D>().isKinematic = true;
			obj.GetComponent<Rocket>().enabled = true;
			obj.gameObject.name = "ActiveRocket " + side;
			obj.GetComponent<Rocket>().rocketSpeed = rocketSpeed;
			spawnWarning.GetComponent<WarningIndicator>().parentGameID = obj.GetInstanceID();
		}
	}

	/// <summary>
	/// Adds Score.
	/// Also triggers stars to flash green.
	/// </summary>
	public void AddScore()
	{
		userScore += defaultScore;
		ShowNewScore();
		StartCoroutine( FlashStars( Color.green ) );

		defaultRocketSpawnTime -= reduceRocketSpawnTime;
		if ( defaultRocketSpawnTime < minRocketSpawnTime )
		{
			defaultRocketSpawnTime = minRocketSpawnTime;
		}

		UserManager.CheckForAchievements( userScore );

		AsteroidManager();
		planetSpeed += 0.0001f;
	}

	/// <summary>
	/// Time to spawn asteroids.
	/// </summary>
	private void AsteroidManager()
	{
		switch ( userScore )
		{

			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				StartCoroutine( RandomAmountOfAsteroids( UnityEngine.Random.Range( 0, 2 ) ) );
				break;
			case 10:
			case 12:
			case 15:
			case 19:
			case 22:
			case 24:
			case 26:
			case 28:
				StartCoroutine( RandomAmountOfAsteroids( UnityEngine.Random.Range( 0, 3 ) ) );
				break;
			case 32:
			case 39:
			case 43:
			case 50:
			case 55:
			case 60:
			case 65:
			case 70:
			case 75:
			case 80:
			case 90:
			case 95:
				StartCoroutine( RandomAmountOfAsteroids( UnityEngine.Random.Range( 0, 4 ) ) );
				break;
		}

		if ( userScore > 90 )
		{
			StartCoroutine( RandomAmountOfAsteroids( UnityEngine.Random.Range( 1, 4 ) ) );
		}
	}

	/// <summary>
	/// Deducts score.
	/// Also triggers stars to flash red.
	/// </summary>
	public void DeductScore()
	{
		userScore -= defaultDeductScore;
		ShowNewScore();
		StartCoroutine( FlashStars( Color.red ) );
	}

	/// <summary>
	/// Flashes stars.
	/// </summary>
	/// <param name="color">Color to flash.</param>
	/// <returns></returns>
	private IEnumerator FlashStars( Color color )
	{
		Text scoreText = score.GetComponent<Text>();

		float timeBetween = 0.3f;
		stars.color = color;
		scoreText.color = color;
		yield return new WaitForSeconds( timeBetween );
		stars.color = Color.white;
		scoreText.color = defaultScoreColor;
		yield return new WaitForSeconds( timeBetween );
		stars.color = color;
		scoreText.color = color;
		yield return new WaitForSeconds( timeBetween );
		stars.color = Color.white;
		scoreText.color = defaultScoreColor;
	}

	/// <summary>
	/// Shows the new score.
	/// </summary>
	private void ShowNewScore()
	{
		Text scoreText = score.GetComponent<Text>();
		if ( userScore < 0 )
		{
			scoreText.color = Color.red;
		}
		else
		{
			scoreText.color = defaultScoreColor;
		}

		scoreText.text = "Score = " + userScore.ToString();
	}

	/// <summary>
	/// Game is over.
	/// </summary>
	/// <returns></returns>
	public IEnumerator GameOver()
	{
		objPause.SetActive( false );
		objUnPause.SetActive( false );

		yield return new WaitForSeconds( 1.5f ); // Allow for last rocket to blow up.

		// Blow up all rockets.

		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("pink"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("yellow"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("green"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("blue"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("pink"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("warning"));
		RemoveListofGameObjects(GameObject.FindGameObjectsWithTag("asteroid"));
		StartCoroutine( LastGameOverStep() );
		if ( Social.localUser.authenticated && userScore > 0 )
		{
			Social.ReportScore( userScore, GPGSManager.leaderboard_highest_scores, ( bool success ) =>
{
	if ( success )
	{
		Debug.Log( "Successfully posted score to google play services leaderboard." );
	}
	else
	{
		Debug.Log( "Failed to post score to google play services leaderboard." );
	}
} );
		}

	}


	public void ShowAd()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		
	}

	/// <summary>
	/// Remvoe an entire object from the screen.
	/// </summary>
	/// <param name="gameObjects"></param>
	private void RemoveListofGameObjects( GameObject[] gameObjects )
	{
		foreach( GameObject obj in gameObjects )
		{
			StartCoroutine( FadeAndRemoveSprite( obj ) );
		}
	}

	/// <summary>
	/// Executes the final step in the game over method.
	/// </summary>
	/// <returns></returns>
	private IEnumerator LastGameOverStep()
	{
		while (screenCleared == false)
		{
			yield return null;
		}

		score.SetActive( false );
		gameOverPopup.SetActive( true );
		StartCoroutine( FlyIn( gameOverPopup ) );

		if ( userScore > highestScore )
		{
			Text newHighScoreText = newHighScore.GetComponent< Text >();
				newHighScoreText.text = "New High Score!\r\n" + userScore.ToString();
				UserManager.SetHighScore( userScore );

				newHighScore.SetActive( true );
				scoreOverview.SetActive( false );
		}
		else
		{
			Text scoreOverviewText = scoreOverview.GetComponent< Text >();
				scoreOverviewText.text = "Your Score: " + userScore.ToString() + "\r\nYour Highest Score: " + highestScore.ToString();
				scoreOverview.SetActive( true );
				newHighScore.SetActive( false );
		}
		UserManager.SetAddNeedsShown( true );
	}

	/// <summary>
	/// Fayes out and deletes an image.
	/// </summary>
	/// <param name="obj">Object to fade.</param>
	/// <returns></returns>
	private IEnumerator FadeAndRemoveSprite( GameObject obj )
	{
		float timeToSwitch = 0.01f;
		float colorPos = 1.0f;
		SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
		
		while(colorPos > 0f)
		{
			var maxColor = 1f;
			if ( sprite != null )
			{
				sprite.color = new Color( colorPos, colorPos, colorPos, maxColor );
			}
			colorPos -= 0.01f;
			yield return new WaitForSeconds( timeToSwitch );
		}
		try
		{
			Destroy( obj );
		}
		catch
		{

		}
screenCleared = true;
	}

	/// <summary>
	/// Moves something on screen.
	/// </summary>
	/// <param name="obj">Object to move.</param>
	/// <returns></returns>
	private IEnumerator FlyIn( GameObject obj )
	{
		float timeToSwitch = 0.01f;
		float posToMove = 0.25f;
		while( obj.transform.position.y < 0 )
		{
			obj.transform.position = new Vector3( obj.transform.position.x, obj.transform.position.y + posToMove, obj.transform.position.z );
			yield return new WaitForSeconds( timeToSwitch );
		}
	}

	/// <summary>
	/// Reloads the game.
	/// </summary>
	/// <returns></returns>
	private IEnumerator ReloadGame()
	{
		PlayButtonSound();
		while( buttonSoundManager.finished == false )
		{
			yield return null;
		}

		SceneManager.LoadScene( "Game" );
	}

	/// <summary>
	/// Goes to the main menu.
	/// </summary>
	/// <returns></returns>
	private IEnumerator GoToMenu()
	{
		isPaused = false;
		PlayButtonSound();
		while( buttonSoundManager.finished == false )
		{
			yield return null;
		}

		Time.timeScale = 1;

		asyncMainMenu.allowSceneActivation = true;
	}

	/// <summary>
	/// Pauses the game.
	/// </summary>
	private void Pause()
	{
		gameObject.GetComponent<AudioSource>().Pause();
		objPause.SetActive( false );
		objUnPause.SetActive( true );
		isPaused = true;

		pausePopover.SetActive( true );
		Time.timeScale = 0;

	}

	/// <summary>
	/// Unpauses the game.
	/// </summary>
	private void UnPause()
	{
		PlayButtonSound();
		gameObject.GetComponent<AudioSource>().Play();
		objPause.SetActive( true );
		objUnPause.SetActive( false );
		isPaused = false;

		pausePopover.SetActive( false );
		Time.timeScale = 1;

	}

	/// <summary>
	/// Starts the main menu in async (faster).
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadMainMenu()
	{
		asyncMainMenu = SceneManager.LoadSceneAsync( "Menu" );
		asyncMainMenu.allowSceneActivation = false;
		yield return asyncMainMenu;
	}

	/// <summary>
	/// Creates a random asteroid.
	/// </summary>
	private void CreateRandomAsteroid()
	{
		if( gameOver == false && isPaused == false )
		{
			

			GameObject result = topLeftAsteroid;
			Vector2 position = new Vector2();
			string side = string.Empty;

			switch ( UnityEngine.Random.Range( 1, 7 ) )
			{
				case 1:
					{
						side = "topLeft";
						result = topLeftAsteroid;
					}
					
					break;
				case 2:
					{
						side = "topRight";
						result = topRightAsteroid;
					}
					break;
				case 3:
					{
						side = "bottomLeft";
						result = bottomLeftAsteroid;
					}
					break;
				case 4:
					{
						side = "bottomRight";
						result = bottomRightAsteroid;
					}
					break;
				case 5:
					{
						side = "sideRight";
						result = sideRightAsteroid;
					}
					break;
				case 6:
					{
						side = "sideLeft";
						result = sideLeftAsteroid;
					}
					break;

			}

			Color newColor = Color.white;
			
			string[] allColors = new string[]{"#F9CA8FFF", "#DFA55BFF", "#B5B5B5FF", "#FFFFFFFF"};
			string selectedColor = allColors[ UnityEngine.Random.Range( 0, allColors.Length ) ];
			ColorUtility.TryParseHtmlString( selectedColor, out newColor );

			Sprite selectedSprite = asteroidSprites[ UnityEngine.Random.Range( 0, asteroidSprites.Length ) ];
			float randomScale = UnityEngine.Random.Range(0.8f, 1f);
			GameObject obj = Instantiate( result, position, Quaternion.identity ) as GameObject;

			obj.transform.localScale = new Vector3( randomScale, randomScale, 1f );
			obj.transform.SetParent( result.transform, false );
			obj.transform.localPosition = position;
			obj.transform.localRotation = result.transform.rotation;
			obj.GetComponent<Asteroid>().enabled = true;
			obj.gameObject.name = "ActiveAsteroid " + side;
			obj.GetComponent<SpriteRenderer>().sprite = selectedSprite;
			obj.GetComponent<SpriteRenderer>().color = newColor;
		}
	}

	/// <summary>
	/// Plays the button sound.
	/// </summary>
	private void PlayButtonSound()
	{
		StartCoroutine( buttonSoundManager.PlaySound() );
	}
}
