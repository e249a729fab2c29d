namespace GooglePlayGames.BasicApi.Nearby {

    /// <summary>
    /// The initialization status code returned in the <c>OnInitialized</c> callback
    /// of <c>Callbacks</c>.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// This device supports Connections and the Connections implementation was
        /// initialized successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// This device supports Connections, but a library update is required for it to
        /// function.<p/>Most applications will not need to handle this code on their
        /// own.  Automatic-Manager-Support will prompt for the update or turn off
        /// Connections if the user cancels the update.  Applications may use this
        /// code to turn off their Connections usage or give an app-specific prompt
        /// for the update.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// The Connections implementation was unable to start due to an internal error.
        /// Applications may turn off their Connections usage in this case.
        /// </summary>
        InternalError = 2
    }
}
