namespace Com.Google.Android.Gms.Games.Stats {

    /// <summary>
    /// An interface for retrieving a user's stats.
    /// </summary>
    public interface Stats {
        /// <summary>
        /// Asynchronously load player stats for the currently signed-in user.
        /// </summary>
        /// <param name="apiClient">The GoogleApiClient to use for this request.</param>
        /// <param name="forceReload">Whether to force reload of information from the server.
        /// If set to true, will ignore any locally cached information and force a
        /// refresh of the player stats from the server if and only if the application
        /// has network access.  If set to false, the locally cached data, if any, is
        /// accessed, which may be older than the server data.</param>
        /// <returns>The stats data loaded from either the local cache or the server</returns>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
    }

    /// <summary>
    /// The result of a load stats request.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
        /// <summary>
        /// Get the Stats information as a PlayerStats.
        /// </summary>
        /// <returns>A PlayerStats object containing the player stats data.</returns>
        PlayerStats getPlayerStats();
    }
}
