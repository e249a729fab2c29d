/*
 * Callback type receiving an invitation and an auto-accept flag.
 */
namespace GooglePlayGames.BasicApi {

    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
