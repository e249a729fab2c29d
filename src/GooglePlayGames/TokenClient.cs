/*
 * Declares synchronous email and access-token getters, callback-based email and ID-token requests,
 * and a rationale setter.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;

    internal interface TokenClient
    {
        string GetEmail();

        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();

        void GetIdToken (string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
