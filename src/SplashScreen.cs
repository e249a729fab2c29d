/*
 * Shows a splash image that holds for two seconds, then darkens step by step to black. Once dark,
 * it signs the user in through the social platform and loads the Menu scene whatever the sign-in
 * result. Start turns off the splash audio when the stored sound preference is off. It also
 * activates Play Games before the sign-in happens in Update.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class SplashScreen : MonoBehaviour {
	
	private SpriteRenderer splashImage;
	private float timeCounter;
	private float timeToSwitch = 0.01f;
	private float colorPos = 1.0f;	
	private float firstWaitTime = 2.0f;
	private bool firstLoad = true;
	private bool readyForLoad;

    // Use this for initialization
    private void Start () {
		if(UserManager.UserWantsSound() == false){
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
        // recommended for debugging:
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        GooglePlayGames.PlayGamesPlatform.Activate();
        splashImage = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	private void Update () {
		if(!readyForLoad){
			timeCounter +=  Time.deltaTime;
			// This reads as (past 2 s and first step) or (past 0.01 s and a later step). At 60 fps
			// every later frame qualifies, so the roughly 100 darkening steps take about 1.7 s.
			if(timeCounter > firstWaitTime && firstLoad || timeCounter > timeToSwitch && !firstLoad){
				firstLoad = false;
				float alpha = 1.0f;
				// Alpha stays at 1, so the image darkens toward black rather than turning
				// transparent.
				splashImage.color = new Color(colorPos,colorPos,colorPos,alpha);
				colorPos -= 0.01f;
				timeCounter = 0.0f;
			}
			if(colorPos <= 0.0f){
				// This is set before sign-in so that authentication and the scene load start only
				// once.
				readyForLoad = true;
				StartGameAndLogUserIn();
			}
		}
	}
	void StartGameAndLogUserIn(){
        Social.localUser.Authenticate((success) =>
        {
            // load into the game
            SceneManager.LoadScene("Menu");
        });
	}
}
