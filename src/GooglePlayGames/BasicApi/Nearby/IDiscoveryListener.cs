namespace GooglePlayGames.BasicApi.Nearby {
    /// <summary>
    /// Found gives full endpoint details but lost gives only the ID, so keep found endpoints keyed
    /// by ID to match them later.
    /// </summary>
    public interface IDiscoveryListener {

        /// <summary>
        /// Called when an endpoint is discovered
        /// </summary>
        /// <param name="discoveredEndpoint">
        /// The endpoint that has just been discovered.
        /// </param>
        void OnEndpointFound (EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an endpoint that was found earlier can no longer be connected to
        /// </summary>
        /// <param name="lostEndpointId">
        /// The id for the endpoint that is no longer available.
        /// </param>
        void OnEndpointLost (string lostEndpointId);
    }
}
