/*
 * Declares Java-style interfaces that mirror Play Games result types. A result exposes a status, a
 * typed callback receives a result, and a stats loader returns a pending result that carries
 * player stats.
 */
namespace Com.Google.Android.Gms.Common.Api {
  public interface Result {
    global::Com.Google.Android.Gms.Common.Api.Status getStatus();
  }
  /// <summary>
  /// R must implement Result, so every callback value carries a status.
  /// </summary>
  public interface ResultCallback<R> where R : global::Com.Google.Android.Gms.Common.Api.Result {
    void onResult(R arg_Result_1);
  }
}

namespace Com.Google.Android.Gms.Games.Stats {
  public interface Stats {
    global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
  }
  public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {
    global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
  }
}
