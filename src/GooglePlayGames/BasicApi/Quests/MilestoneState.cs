namespace GooglePlayGames.BasicApi.Quests {

    /// <summary>
    ///  Enumeration of states a milestone can be in.
    /// </summary>
    public enum MilestoneState {
        /// <summary>
        /// Values start at 1 and follow a milestone's progress, ending at Claimed.
        /// </summary>
        NotStarted = 1,
        NotCompleted = 2,
        CompletedNotClaimed = 3,
        Claimed = 4
    }
}
