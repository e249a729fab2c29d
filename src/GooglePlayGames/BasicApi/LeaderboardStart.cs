/*
 * Selects whether a leaderboard view starts at top scores or player-centered.
 */
namespace GooglePlayGames.BasicApi {
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }
}
