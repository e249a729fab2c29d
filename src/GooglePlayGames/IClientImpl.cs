/*
 * Declares platform hooks for building a platform configuration, creating a TokenClient for a
 * player ID, and fetching player stats through a callback.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
                            Action<CommonStatusCodes, PlayerStats> callback);
    }
}
