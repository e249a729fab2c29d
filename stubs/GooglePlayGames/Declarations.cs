// Stand-in for the Google Play Games plugin's types that the plugin files in src/GooglePlayGames and
// src/Com name and nothing calls: bare declarations, so that those files build.
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { Success = 0 }
	public enum ResponseStatus { Success = 1 }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	internal class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }
	public class PlayerStats { }
}
