/*
 * Stores the high score and several yes/no preferences in PlayerPrefs. Each value passes through
 * Encryption.ProcessPassword when written and read. The class also reports score achievements to
 * the active social platform. Booleans are saved as their "True"/"False" text and ints as decimal
 * text. Every read falls back to a caller default whenever decryption or parsing throws. All
 * members are static, so no state is kept beyond PlayerPrefs itself.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class UserManager {

	// Keys
	private const string highScoreKey = "JFikd893kdLLopi";
	private const string userSoundOn = "NNkkd8do32lnnB";
	private const string addNeedShownKey = "89RLNH8idnd7kdbs43";
	private const string userPurchasedNoAdsIAPKey = "Kmdkdoel8edmdud8id8";
	private const string remindToReviewKey = "Y6Jhek8jejoIkejjOkebBBmek";
	private const string completedTutorialKey = "83kJggBjdmIkejjZkrDBmek";

	// Store User High Score
	public static int GetHighScore(){
		// This returns 0 when nothing usable is stored, because GetSecureInt turns any decrypt or
		// parse failure into the default.
		return GetSecureInt(highScoreKey, 0);
	}
	public static void SetHighScore(int score){
		SetSecureInt(highScoreKey, score);
	}

	// Login in to google play when user taps button
	public static bool LoginToGooglePlay(){
		bool successReturn = false;
		Social.localUser.Authenticate((success) =>
        {
			successReturn = success;
        });
		// The value returned is only what the callback set before Authenticate returned; otherwise
		// it stays false.
		return successReturn;
	}

	// User sound preference
	public static bool UserWantsSound(){
		bool b = true;
		string s = GetSecureString(userSoundOn, "true");
		// TryParse overwrites b, so decrypted text other than "true"/"false" (any case) gives
		// false. A decrypt failure gives the "true" default, so sound stays on.
		Boolean.TryParse(s, out b);
		return b;
	}
	public static void SetUserSound(bool soundOn){
		SetSecureString(userSoundOn, soundOn.ToString());
	}

	// User completed tutorial?
	public static bool UserCompletedTutorial(){
		bool completed = false;
		string s = GetSecureString(completedTutorialKey, "false");
		Boolean.TryParse(s, out completed);
		return completed;
	}
	public static void SetUserCompletedTutorial(bool completed){
		SetSecureString(completedTutorialKey, completed.ToString());
	}


	// Track Ad need
	public static bool AddNeedsShown(){
		bool addNeed = false;
		// After a no-ads purchase this always returns false, whatever flag is stored.
		if(PurchasedNoAdIAP() == false){
			string s = GetSecureString(addNeedShownKey, "false");
			Boolean.TryParse(s, out addNeed);
		}
		return addNeed;
	}
	public static void SetAddNeedsShown( bool addNeedShown){
		SetSecureString(addNeedShownKey, addNeedShown.ToString());
	}

	// Check users IAP status 
	public static bool PurchasedNoAdIAP(){
		bool purchased = false;
		string s = GetSecureString(userPurchasedNoAdsIAPKey, "false");
		Boolean.TryParse(s, out purchased);
		return purchased;
	}
	public static void SetUserNoAdIAP(bool purchased){
		SetSecureString(userPurchasedNoAdsIAPKey, purchased.ToString());
	}

	// Remind User to Review app
	public static bool RemindUserToReviewApp(){
		bool remind = false;
		string s = GetSecureString(remindToReviewKey, "false");
		Boolean.TryParse(s, out remind);
		return remind;
	}
	public static void SetReminderForUserToReviewApp(bool remindMe){
		SetSecureString(remindToReviewKey, remindMe.ToString());
	}


/************************************************************/
	
	// Encrypted Values for storing User made purchases and saves
	private static string GetSecureString(string key, string defaultString){
        try{
            // When the key is missing, the default itself goes through decryption; any exception
            // from that returns the default as is.
            string s = Encryption.ProcessPassword(PlayerPrefs.GetString(key, defaultString), "Decrypt");
            return s;
        }catch{
            return defaultString;
        }
	}
	private static void SetSecureString(string key, string value){
		string v = Encryption.ProcessPassword(value, "Encrypt");
		PlayerPrefs.SetString(key, v);
	}

	private static int GetSecureInt(string key, int defaultInt){
        try{
            // A missing key, a decrypt failure or non-numeric text all end in the catch and return
            // defaultInt.
            string s = Encryption.ProcessPassword(PlayerPrefs.GetString(key), "Decrypt");
            int i = Int32.Parse(s);
            return i;
        }catch{
            return defaultInt;
        }
	}
	private static void SetSecureInt(string key, int value){
		// The int is saved as decimal text so that GetSecureInt can Int32.Parse it after
		// decrypting.
		string v = Encryption.ProcessPassword(value.ToString(), "Encrypt");
		PlayerPrefs.SetString(key, v.ToString());
	}

    /// <summary>
    /// These hold the same values as the public constants in GPGSManager; this method reports
    /// against these private copies.
    /// </summary>
    private const string
    achievement_scored_5 = "YOUR_ACHIEVEMENT_SCORED_5_ID",
    achievement_scored_10 = "YOUR_ACHIEVEMENT_SCORED_10_ID",
    achievement_scored_25 = "YOUR_ACHIEVEMENT_SCORED_25_ID",
    achievement_scored_50 = "YOUR_ACHIEVEMENT_SCORED_50_ID",
    achievement_scored_100 = "YOUR_ACHIEVEMENT_SCORED_100_ID",
    achievement_scored_200 = "YOUR_ACHIEVEMENT_SCORED_200_ID";
	
	public static void CheckForAchievements(int userScore){

        Debug.Log("Checking achievements " + userScore+" "+Social.localUser.authenticated);
		// Nothing is reported when signed out or when the score is 0 or less. Every threshold met
		// is reported again on each call: a score of 65 reports the first four.
		if(Social.localUser.authenticated && userScore > 0){
			// 5
			if(userScore >= 5){
				// A progress of 100 marks the achievement fully unlocked. The callback only logs
				// on success, so failures pass silently.
				Social.ReportProgress(achievement_scored_5, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 5pts.");}
				});
			}
			// 10
			if(userScore >= 10){
				Social.ReportProgress(achievement_scored_10, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 10pts.");}
				});
			}
			// 25
			if(userScore >= 25){
				Social.ReportProgress(achievement_scored_25, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 25pts.");}
				});
			}
			// 50
			if(userScore >= 50){
				Social.ReportProgress(achievement_scored_50, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 50pts.");}
				});
			}
			// 100
			if(userScore >= 100){
				Social.ReportProgress(achievement_scored_100, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 100pts.");}
				});
			}
			// 200
			if(userScore >= 200){
				Social.ReportProgress(achievement_scored_200, 100.0f, (bool success) => {
					if(success){Debug.Log("Achievement unlocked: 200pts.");}
				});
			}
		}
	}
}
