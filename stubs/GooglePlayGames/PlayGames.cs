// Stand-in for the Play Games service's Unity plugin: a local player signs in at once, scores and
// achievements are kept in memory, and the service's screens are logged.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }

		/// <summary>Best score per leaderboard, unlocked achievements, steps per achievement.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly HashSet<string> unlocked = new HashSet<string>();
		public readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
				scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : long.MinValue);
			callback(authenticated);
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (authenticated && progress >= 100.0)
				unlocked.Add(achievementId);
			callback(authenticated);
		}

		public void IncrementAchievement(string achievementId, int stepsToIncrement, Action<bool> callback)
		{
			if (authenticated)
				steps[achievementId] = (steps.TryGetValue(achievementId, out int n) ? n : 0) + stepsToIncrement;
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board) => Debug.Log("[play games] leaderboard " + board + " shown");

		public void ShowAchievementsUI() => Debug.Log("[play games] achievements shown");
	}

	/// <summary>Named by IClientImpl; nothing here uses it.</summary>
	public interface TokenClient
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	/// <summary>Named by IClientImpl; nothing here uses it.</summary>
	public class PlatformConfiguration
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	/// <summary>Empty: IClientImpl's using names this namespace.</summary>
	static class Placeholder
	{
	}
}
