namespace GooglePlayGames.BasicApi.Quests {

    /// <summary>
    /// Enumeration of the Quest states of a quest.
    /// </summary>
    public enum QuestState {

        /// <summary>
        /// Upcoming (not yet active)
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// Open (available to be accepted).
        /// </summary>
        Open = 2,

        /// <summary>
        /// Accepted (in progress).
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// Completed.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// Expired: for whatever reason, this event can no longer be achieved.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// Failed (user did not complete within the time limit).
        /// </summary>
        Failed = 6
    }
}
