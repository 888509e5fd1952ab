/*
 * Declares a progress-reporting delegate that takes an id, a double progress and a bool result
 * callback, and an interface that creates a platform configuration and a token client, with a
 * reset flag for the token client.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames {
internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

namespace GooglePlayGames {
internal interface IClientImpl {

  Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

  TokenClient CreateTokenClient(bool reset);
}
}
