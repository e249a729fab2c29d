/*
 * Delegate type that reports progress for an ID, then calls back with a bool.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;

    delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
