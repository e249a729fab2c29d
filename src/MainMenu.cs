using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.Linq;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{

    public ButtonAndSound buttonSoundManager;

    public Button playButton;
    public Button leaderboardButton;
    public Button achievementButton;
    public Button rateButton;
    public Button soundButton;
    public Button removeAdsButton;
    public Button helpButton;

    public GameObject removeAdsObj;
    public GameObject titleObj;

    public Sprite soundOn;
    public Sprite soundOff;

    public Text yourHighestScore;
    public Text leaderScore;
    public Text leaderUser;

    Text title;

    AsyncOperation async;

    AudioSource audioSrc;

    bool allowHelpPopup = true;
    bool allowRemoveAds = true;
    bool allowSoundClick = true;
    bool allowRateApp = true;
    bool allowShowAchievements = true;
    bool allowShowLeaderBoard = true;
    bool allowPlayButton = true;

    void Start()
    {
        //Enabling debug mode allows you to see debug messages from Google Play Games Services
        PlayGamesPlatform.DebugLogEnabled = true;

        //Activate the google play games platform
        PlayGamesPlatform.Activate();

        //Get sound manager object
        audioSrc = gameObject.GetComponent<AudioSource>();

        //Gets users high score from google play leaderboard, sets the players highest score to the google play high
        //score if its higher.
        GetUsersHighestScoreFromGooglePlay();

        //Gets the world's highest score, and sets the text for the main menu
        GetWorldsHighestScore();

        //Sets the local users high score on the main menu, called after GetUsersHighestScore()
        SetUserHighestScoreText();

        //Set script to be called on button press
        playButton.onClick.AddListener(() => StartCoroutine(PlayButton_Click()));
        leaderboardButton.onClick.AddListener(() => StartCoroutine(ShowLeaderBoard()));
        achievementButton.onClick.AddListener(() => StartCoroutine(ShowAchievementUI()));
        rateButton.onClick.AddListener(() => RateApp());
        soundButton.onClick.AddListener(() => StartCoroutine(Sound_Click()));
        removeAdsButton.onClick.AddListener(() => StartCoroutine(RemoveAds_Click()));
        helpButton.onClick.AddListener(() => Help());

        title = titleObj.GetComponent<Text>();
        StartCoroutine(ColorTitle());

        StartLoading();

        //Sets the sound button depending on the user wanting sound or not.
        SetSoundButton();

        //Gets the user boolean value if they want to be reminded to rate
        if (UserManager.RemindUserToReviewApp())
        {
            RateApp();
        }
    }

    void Update()
    {
        //Checks if the current user wants no adds, and removes the game objects and removes objects if they exist
        CheckIfNoAdIAPWasPurchased();

        //Escape keycode == Back button on android
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    IEnumerator ColorTitle()
    {
        while (true)
        {
            var gameName = new string[] { "R", "O", "C", "K", "E", "T " , "R", "I", "O", "T" };
            var colors = new string[] { "731CC1E2", "ffffffff", "00F73FFF", "CAC400FF", "D000CAF1", "00B6C6FF", "FF6161FF" };

            string newTitle = string.Empty;

            //Take each letter from the title, and change its color to a random choice 
            foreach (var letter in gameName)
            {
                var color = colors[Random.Range(0, colors.Length)]; //Get random color

                //Ressign itsellf, but adds the new colored letter of the string to the string
                newTitle += "<color=#" + color + ">" + letter + "</color>";
            }

            //Assign the new title of the game
            title.text = newTitle;

            //Wait 1/2 a second to resign a new color word
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator PlayButton_Click()
    {
        if (allowPlayButton)
        {
            allowPlayButton = false;

            //Play button sound
            PlayButtonSound();

            //Wait for jingle before loading new screen
            while (!buttonSoundManager.finished)
            {
                yield return null;
            }

            if (UserManager.UserCompletedTutorial())
            {
                allowPlayButton = true;
                ActivateScene();
            }
            else
            {
                allowPlayButton = true;
                SceneManager.LoadScene("Tutorial");
            }
        }
    }

    public void StartLoading()
    {
        StartCoroutine(LoadGame());
    }

    IEnumerator LoadGame()
    {
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;
        yield return async;
    }

    void ActivateScene()
    {
        async.allowSceneActivation = true;
    }

    public IEnumerator ShowLeaderBoard()
    {
        if (allowShowLeaderBoard)
        {
            allowShowLeaderBoard = false;

            //Play button sound
            PlayButtonSound();

            //Wait for jingle before loading new screen
            while (!buttonSoundManager.finished)
            {
                yield return null;
            }

            if (Social.localUser.authenticated)
            {
                ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(GPGSManager.leaderboard_highest_scores);
            }
            else
            {
                //User is not signed in, bring up dialogue giving user option to login or not
                var dialog = new MobileNativeDialog("Warning!", "You must be logged in to access the leaderboard. Would you like to login now?", "Yes", "No Thanks");
                dialog.OnComplete += OnDialogClose;
            }

            allowShowLeaderBoard = true;
        }
    }

    void OnDialogClose(MNDialogResult result)
    {
        //Parse result
        switch (result)
        {
            case MNDialogResult.YES:
                //Try to login to google play for leaderboards
                UserManager.LoginToGooglePlay();
                Debug.Log("Yes button pressed");
                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }
    }

    void OnHelpDialogClose(MNDialogResult result)
    {
        //Parse result
        switch (result)
        {
            case MNDialogResult.YES:
                allowHelpPopup = true;
                SceneManager.LoadScene("Tutorial");
                Debug.Log("Yes button pressed");
                break;
            case MNDialogResult.NO:
                allowHelpPopup = true;
                Debug.Log("No button pressed");
                break;
        }
    }

    public IEnumerator ShowAchievementUI()
    {

        if (allowShowAchievements)
        {
            allowShowAchievements = false;

            //Play button sound
            PlayButtonSound();

            //Wait for jingle before loading new screen
            while (!buttonSoundManager.finished)
            {
                yield return null;
            }

            if (Social.localUser.authenticated)
            {
                ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
            }
            else
            {
                //User is not signed in, bring up dialogue giving user option to login or not
                var dialog = new MobileNativeDialog("Warning!", "You must be logged in to access your achievements. Would you like to login now?", "Yes", "No Thanks");
                dialog.OnComplete += OnDialogClose;
            }

            allowShowAchievements = true;
        }
    }

    void RateApp()
    {
        if (allowRateApp)
        {
            allowRateApp = false;

            //Play button sound
            PlayButtonSound();

            var dialog = new MobileNativeRateUs("Like this game?", "Please rate to support future updates!", "Rate Now", "Remind Me", "No Thanks");
            dialog.SetAppleId(Configuration.iosGameURL);
            dialog.SetAndroidAppUrl(Configuration.androidGameURL);
            dialog.OnComplete += OnRatePopUpClose;
            dialog.Start();
        }
    }

    void Help()
    {
        if (allowHelpPopup)
        {
            allowHelpPopup = false;

            //Help/tutorial button sound
            PlayButtonSound();

            //Bring up dialogue giving user option to view the tutorial or not
            var dialog = new MobileNativeDialog("Need Help?", "Would you like to view the tutorial?", "Yes", "No Thanks");
            dialog.OnComplete += OnHelpDialogClose;
        }
    }

    void OnRatePopUpClose(MNDialogResult result)
    {
        //parse result
        switch (result)
        {
            case MNDialogResult.RATED:
                //Set to false, they rated it, we dont need them to rate it again so no remind them
                UserManager.SetReminderForUserToReviewApp(false);
                allowRateApp = true;
                Debug.Log("Rate Option picked");
                break;
            case MNDialogResult.REMIND:
                //Set to true, they asked to be reminded to review app
                UserManager.SetReminderForUserToReviewApp(true);
                allowRateApp = true;
                Debug.Log("Remind Option picked");
                break;
            case MNDialogResult.DECLINED:
                //Set to false, they declined review app, we dont need them to rate it again so no remind them
                UserManager.SetReminderForUserToReviewApp(false);
                allowRateApp = true;
                Debug.Log("Declined Option picked");
                break;
        }
    }

    IEnumerator Sound_Click()
    {
        if (allowSoundClick)
        {
            allowSoundClick = false;

            //Play button sound
            PlayButtonSound();

            //Wait for jingle before loading new screen
            while (!buttonSoundManager.finished)
            {
                yield return null;
            }

            UserManager.SetUserSound(!UserManager.UserWantsSound());
            SetSoundButton();

            allowSoundClick = true;
        }
    }

    void SetSoundButton()
    {
        if (UserManager.UserWantsSound())
        {
            soundButton.image.sprite = soundOn; //Switch to a sound on sprite

            //Enable sound manager
            audioSrc.enabled = true;
        }
        else
        {
            soundButton.image.sprite = soundOff; //Switch to a sound off sprite

            //Disable sound manager
            audioSrc.enabled = false;
        }
    }

    IEnumerator RemoveAds_Click()
    {
        if (allowRemoveAds)
        {
            allowRemoveAds = false;

            //Play button sound
            PlayButtonSound();

            //Wait for jingle before loading new screen
            while (!buttonSoundManager.finished)
            {
                yield return null;
            }

            IAP iap = removeAdsObj.GetComponent<IAP>();
            iap.BuyNonConsumable();

            CheckIfNoAdIAPWasPurchased();

            allowRemoveAds = true;
        }
    }

    void CheckIfNoAdIAPWasPurchased()
    {
        if (UserManager.PurchasedNoAdIAP())
        {
            removeAdsObj.SetActive(false);
        }
    }

    void SetUserHighestScoreText()
    {
        yourHighestScore.text = "Your Highest Score: " + UserManager.GetHighScore().ToString();
    }

    void GetWorldsHighestScore()
    {
        //Disable current texts before refreshing it with new leaderboard
        leaderScore.enabled = false;
        leaderUser.enabled = false;

        //called when the user successfully signs in
        if (Social.localUser.authenticated)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.LoadScores(
            GPGSManager.leaderboard_highest_scores, LeaderboardStart.TopScores, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime,
            (data) =>
            {
                string userName = string.Empty;
                string highestScore = string.Empty;

                //Attempts to get leaderboard information, if the google play service id is the same id
                //in our API, and they are the highest scorer in the world, we can get user
                //information and score and pass it to the UI
                try
                {
                    //Local variable, get the userid of highest leaderboard amount
                    string userID = data.Scores[0].userID;

                    Debug.Log("UserID " + userID);

                    //Create array
                    string[] users = new string[] { userID };

                    //Get "highest score" and assign to variable
                    highestScore = data.Scores[0].value.ToString();

                    //Get user with correlating GUID to userid
                    Social.LoadUsers(users, (users2) =>
                    {
                        //Local variable, go through users array of objects
                        foreach (var user in users2)
                        {
                            //User that has the highest score
                            userName = user.userName;

                            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(highestScore))
                            {
                                leaderScore.enabled = true;
                                leaderUser.enabled = true;

                                leaderScore.text = "Leader Score: " + highestScore;
                                leaderUser.text = "Leader: " + userName;
                            }
                        }
                    });

                    Debug.Log("UserName: " + userName + " HighScore: " + highestScore);
                }
                catch
                {
                    Debug.Log("Could not find leaderboard user.");
                }
            });

        }
    }

    void GetUsersHighestScoreFromGooglePlay()
    {
        if (Social.localUser.authenticated)  //called when the user successfully signs in
        {
            string[] userResults = { Social.localUser.id };

            ILeaderboard HighScoreLeaderboard = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();  //Create the ILeaderboard obj

            HighScoreLeaderboard.id = GPGSManager.leaderboard_highest_scores;                                   //GUID given to our leaderboard
            HighScoreLeaderboard.SetUserFilter(userResults);                                                   //Here we set the filter to the local user so that we are pulling this users score over another
            HighScoreLeaderboard.LoadScores((bool RWResult) =>                                                 //Returns a function when executed that tells us if our result has worked.  So we are loading the players scores for this leaderboard
            {
                //Get users high score from loaded scores
                if (RWResult)
                {
                    long googleHighScore = 0;
                    int localHighScore = UserManager.GetHighScore();

                    try
                    {
                        googleHighScore = HighScoreLeaderboard.localUserScore.value;

                        Debug.Log("Google Score: " + googleHighScore);
                    }
                    catch
                    {

                    }

                    //google play number is higher, update local score to match play
                    if (googleHighScore > localHighScore)
                    {
                        try
                        {
                            UserManager.SetHighScore(int.Parse(googleHighScore.ToString()));
                        }
                        catch
                        {
                            Debug.Log("Error converting google score to local int score.");
                        }
                    }
                    //Local number is higher, update score on google play, global high scores
                    //will be updated by other players in the world
                    else if (localHighScore > googleHighScore)
                    {
                        //Post score to google play leaderboards
                        Social.ReportScore(localHighScore, GPGSManager.leaderboard_highest_scores, (success) => {
                            if (success)
                            {
                                Debug.Log("Successfully posted score to google play services leaderboard.");
                            }
                            else
                            {
                                Debug.Log("Failed to post score to google play services leaderboard.");
                            }
                        });
                    }

                    SetUserHighestScoreText();

                    //Post achievements associated with the score
                    UserManager.CheckForAchievements(UserManager.GetHighScore());
                }
            });

        }
    }

    void PlayButtonSound()
    {
        StartCoroutine(buttonSoundManager.PlaySound());
    }
}
