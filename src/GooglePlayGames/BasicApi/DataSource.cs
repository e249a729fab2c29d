/*
 * Chooses whether a read may use the cache or the network.
 */
namespace GooglePlayGames.BasicApi {
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
