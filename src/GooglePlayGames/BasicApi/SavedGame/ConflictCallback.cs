/*
 * Declares the saved-game conflict callback. It receives both conflicting metadata and byte
 * payloads, plus a resolver whose ChooseMetadata picks one.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
    public delegate void ConflictCallback(IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

    public interface IConflictResolver {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
