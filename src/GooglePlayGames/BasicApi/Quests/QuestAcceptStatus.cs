namespace GooglePlayGames.BasicApi.Quests {

    /// <summary>
    /// Enumeration of status codes for <see cref="AcceptQuestCallback.OnComplete"/>.
    /// </summary>
    public enum QuestAcceptStatus {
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
        /// The Quest could not be accepted because the user is not authorized.
        /// Nothing was loaded.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// A network error occurred. No network operation was willing to wait. Nothing was loaded.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// This Quest is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// This Quest hasn't started yet.
        /// </summary>
        QuestNotStarted = 6
    }
}
