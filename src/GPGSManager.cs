/*
 * Holds the Google Play Games achievement and leaderboard identifiers as public string constants.
 * The six achievement IDs pair with score thresholds from 5 to 200. Their values match the private
 * copies that UserManager.CheckForAchievements reports against.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.Multiplayer;

public static class GPGSManager
{
	public const string achievement_scored_5 = "YOUR_ACHIEVEMENT_SCORED_5_ID";
	public const string achievement_scored_10 = "YOUR_ACHIEVEMENT_SCORED_10_ID";
	public const string achievement_scored_25 = "YOUR_ACHIEVEMENT_SCORED_25_ID";
	public const string achievement_scored_50 = "YOUR_ACHIEVEMENT_SCORED_50_ID";
	public const string achievement_scored_100 = "YOUR_ACHIEVEMENT_SCORED_100_ID";
	public const string achievement_scored_200 = "YOUR_ACHIEVEMENT_SCORED_200_ID";

	public const string leaderboard_highest_scores = "YOUR_LEADERBOARD_HIGHEST_SCORES_ID";
}
