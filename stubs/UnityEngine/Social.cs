// Stand-in for Unity's Social API: it forwards to Social.Active, which a service such as Play Games
// sets; until then a local platform whose user is not signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>No service: nobody signs in, nothing is reported.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser => this;
		public bool authenticated => false;

		public void Authenticate(Action<bool> callback) => callback(false);
		public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
		public void ShowAchievementsUI() => Debug.Log("[social] no achievements to show");
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		/// <summary>iOS only: does nothing here.</summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new SocialPlatforms.Impl.Local();
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
