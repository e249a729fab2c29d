namespace GooglePlayGames.BasicApi.SavedGame {

    // Defines what ConflictCallback does.
    // These values are defined on Google+, to see the descriptions
    // please follow the links below.
    // https://developers.google.com/games/services/common/concepts/state#conflicts
    // https://developers.google.com/games/services/android/savedgames#handling_conflicts
    /// <summary>SavedGame conflict resolution strategy.</summary>
    public enum ConflictResolutionStrategy {
        /// <summary>UseLongestPlaytime</summary>
        UseLongestPlaytime = 0,
        /// <summary>UseOriginal</summary>
        UseOriginal = 1,
        /// <summary>UseUnmerged</summary>
        UseUnmerged = 2,
    }
}
