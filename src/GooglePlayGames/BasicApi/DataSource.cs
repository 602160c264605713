namespace GooglePlayGames.BasicApi {
/// <summary>
/// Which data source to read from; used in quest, achievements,
/// and leaderboard loading methods
/// </summary>
public enum DataSource {
    /// <summary>
    /// Read from the cache, and if data is not present or not up to date,
    /// try to fetch updated data over the network.  Optimized for speed.
    /// </summary>
    ReadCacheOrNetwork,
    /// <summary>
    /// Only read from the server; this does not use the cache. Used when
    /// up-to-date data is needed; this is slower
    /// </summary>
    ReadNetworkOnly
  }
}
