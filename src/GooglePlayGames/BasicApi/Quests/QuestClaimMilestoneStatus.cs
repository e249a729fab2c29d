namespace GooglePlayGames.BasicApi.Quests {

    /// <summary>
    /// Enumeration of status codes for <see cref="ClaimMilestoneCallback.OnComplete"/>.
    /// </summary>
    public enum QuestClaimMilestoneStatus {
        /// <summary>
        /// The request succeeded.
        /// </summary>
        Success = 0,

        /// <summary>
        /// One or more of the arguments you passed were invalid.
        /// Nothing was loaded.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// An internal error occurred. Nothing was loaded.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The milestone could not be claimed because the user isn't authorized to claim the milestone
        /// (the user isn't the Quest acceptor).
        /// Nothing was loaded.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// A network error occurred. No network operation was willing to wait.
        /// Nothing was loaded.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The milestone cannot be claimed because it has been claimed previously.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// The milestone cannot be claimed because it cannot be verified to be in the
        /// state <see cref="MilestoneState.CompletedNotClaimed"/>.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
