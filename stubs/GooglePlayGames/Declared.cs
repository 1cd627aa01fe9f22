// Stand-in for Google Play Games and the Android Games API (not available here): types declared
// only, for the vendored interfaces in src/GooglePlayGames and src/Com, which nothing calls.
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }
	public enum ResponseStatus { }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public abstract class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }
	public class PlayerStats { }
}
