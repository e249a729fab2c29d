namespace GooglePlayGames.BasicApi.Nearby {
    /// <summary>
    /// Messages and disconnects are keyed by remote endpoint ID. The payload is raw bytes, and
    /// isReliableMessage tells which send mode delivered it.
    /// </summary>
    public interface IMessageListener {
        /// <summary>
        /// Called when a message has been received from this endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The identifier for the endpoint.</param>
        /// <param name="data">The message payload.</param>
        /// <param name="isReliableMessage">
        /// <c>true</c> if the message was sent via a reliable message.
        /// </param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when the remote endpoint disconnects from the local endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The id of the endpoint that disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
