// Stand-in for the Unity engine's Social API: Social passes each call to the active platform (Play
// Games once it is activated); before one is active the local user is signed out and every call
// answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		IScore localUserScore { get; }
		void SetUserFilter(string[] userIDs);
		void LoadScores(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class SignedOut : ILocalUser
		{
			public string userName => "";
			public string id => "";
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) => callback(false);
		}

		static readonly ILocalUser signedOut = new SignedOut();

		/// <summary>
		/// Null until set, so calls then fail at once; Unity instead falls back to a built-in
		/// platform when none has been set.
		/// </summary>
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser => Active?.localUser ?? signedOut;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active == null) callback(false);
			else Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active == null) callback(false);
			else Active.ReportProgress(achievementID, progress, callback);
		}

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			if (Active == null) callback(new IUserProfile[0]);
			else Active.LoadUsers(userIDs, callback);
		}
	}
}
