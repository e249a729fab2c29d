/*
 * Selects public (1) or social (2) leaderboard entries.
 */
namespace GooglePlayGames.BasicApi {
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }
}
