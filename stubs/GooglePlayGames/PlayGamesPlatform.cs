// Stand-in for the Google Play Games plugin's platform. Sign-in asks the player for an account name
// (No cancels). Each account's best score per leaderboard and its unlocked achievements are kept in
// a file (PLAYGAMES_FILE, default PlayGames.txt). Calls made while signed out answer false;
// callbacks are called at once. The Play Games screens are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class Player : ILocalUser
		{
			public string account;
			public string userName => account ?? "";
			public string id => account ?? "";
			public bool authenticated => account != null;

			// A new sign-in starts signed out and waits for the player's answer.
			public void Authenticate(Action<bool> callback)
			{
				account = null;
				Prompts.Ask("[Play Games] Sign in: answer an account name, or No", text => text.Trim().Length > 0, text =>
				{
					bool cancelled = text.Trim().Equals("No", StringComparison.OrdinalIgnoreCase);
					account = cancelled ? null : text.Trim();
					callback(!cancelled);
				});
			}
		}

		class Profile : IUserProfile
		{
			public string userName { get; set; }
			public string id { get; set; }
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			string[] userFilter;
			public string id { get; set; }
			public IScore localUserScore { get; private set; }

			public void SetUserFilter(string[] userIDs) => userFilter = userIDs;

			public void LoadScores(Action<bool> callback)
			{
				if (!Instance.localUser.authenticated) { callback(false); return; }
				var scores = Scores(id).Where(s => userFilter == null || userFilter.Contains(s.userID)).ToArray();
				localUserScore = scores.FirstOrDefault(s => s.userID == Instance.localUser.id);
				callback(true);
			}
		}

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }

		readonly Player player = new Player();

		public ILocalUser localUser => player;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		static string path => Environment.GetEnvironmentVariable("PLAYGAMES_FILE") ?? "PlayGames.txt";

		static List<string[]> Records() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToList() : new List<string[]>();

		static void Save(List<string[]> records) => File.WriteAllLines(path, records.Select(r => string.Join("\t", r)));

		// Best first.
		static IScore[] Scores(string board) => Records().Where(r => r[0] == "score" && r[1] == board)
			.Select(r => new Score { userID = r[2], value = long.Parse(r[3]) }).OrderByDescending(s => s.value).ToArray();

		static string[] Achievements(string account) => Records().Where(r => r[0] == "achievement" && r[1] == account).Select(r => r[2]).ToArray();

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!player.authenticated) { callback(false); return; }
			var records = Records();
			var best = records.FirstOrDefault(r => r[0] == "score" && r[1] == board && r[2] == player.account);
			if (best == null) records.Add(new[] { "score", board, player.account, score.ToString() });
			else if (score > long.Parse(best[3])) best[3] = score.ToString();
			Save(records);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!player.authenticated) { callback(false); return; }
			if (progress >= 100 && !Achievements(player.account).Contains(achievementID))
			{
				var records = Records();
				records.Add(new[] { "achievement", player.account, achievementID });
				Save(records);
			}
			callback(true);
		}

		/// <summary>
		/// Each profile's userName is just its id in this stub, whereas the plugin loads the
		/// player's display name.
		/// </summary>
		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) => callback(player.authenticated
			? userIDs.Select(id => (IUserProfile)new Profile { id = id, userName = id }).ToArray() : new IUserProfile[0]);

		public ILeaderboard CreateLeaderboard() => new Leaderboard();

		/// <summary>
		/// start, collection and timeSpan are ignored in this stub, which gives the top rowCount
		/// scores of all time from the file; the plugin uses them to choose the first row, the
		/// players and the period.
		/// </summary>
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			var scores = player.authenticated ? Scores(leaderboardId).Take(rowCount).ToArray() : new IScore[0];
			callback(new LeaderboardScoreData { Scores = scores });
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			if (!player.authenticated) return;
			Console.WriteLine("[Play Games] Leaderboard " + leaderboardId);
			var scores = Scores(leaderboardId);
			for (int i = 0; i < scores.Length; i++) Console.WriteLine("  " + (i + 1) + ". " + scores[i].userID + " " + scores[i].value);
		}

		public void ShowAchievementsUI()
		{
			if (!player.authenticated) return;
			Console.WriteLine("[Play Games] Achievements unlocked by " + player.account + ":");
			foreach (var achievement in Achievements(player.account)) Console.WriteLine("  " + achievement);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class LeaderboardScoreData
	{
		public IScore[] Scores { get; internal set; }
	}
}
