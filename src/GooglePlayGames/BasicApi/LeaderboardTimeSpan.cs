/*
 * Leaderboard time windows: daily (1), weekly (2) and all-time (3).
 */
namespace GooglePlayGames.BasicApi {
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}
