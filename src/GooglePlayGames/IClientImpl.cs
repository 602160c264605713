/*
 * Declares the per-platform hooks the Play Games client relies on. They create a token client,
 * build a native configuration from the client settings, fetch player stats through a native API
 * pointer and set popup gravity.
 */
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames {
  internal interface IClientImpl {
    TokenClient CreateTokenClient(bool reset);

    PlatformConfiguration CreatePlatformConfiguration(
        PlayGamesClientConfiguration clientConfig);

    void GetPlayerStats(IntPtr apiClientPtr,
                        Action<BasicApi.CommonStatusCodes,
                               BasicApi.PlayerStats> callback);

    void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
  }

  /// <summary>
  /// Reports a progress value for an id and calls back with a success flag.
  /// </summary>
  internal delegate void ReportProgress(string id, double progress,
      Action<bool> callback);
}
