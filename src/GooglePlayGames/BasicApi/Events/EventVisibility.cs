/*
 * Two event visibility states: hidden (1) and revealed (2).
 */
namespace GooglePlayGames.BasicApi.Events {
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2,
    }
}
