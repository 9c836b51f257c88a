// Plain stand-ins of the services the game talks to (none of them is the real service): Unity's
// Social API and ads, the Google Play Games sign-in and leaderboards, and the Prime31 AdMob banner.
// They print what they are asked, so a run of the player reads as a log; nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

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
	}
}

namespace UnityEngine
{
	/// <summary>Goes through the active platform; until one is activated nobody can sign in.</summary>
	public static class Social
	{
		public static ISocialPlatform Active;

		static ISocialPlatform platform { get { return Active ?? NoPlatform.instance; } }

		public static ILocalUser localUser { get { return platform.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			platform.ReportScore(score, board, callback);
		}

		sealed class NoPlatform : ISocialPlatform, ILocalUser
		{
			public static readonly NoPlatform instance = new NoPlatform();
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// Ready once initialized, or never when PLAYER_ADS_OFFLINE is set (a phone with no network);
	/// showing an ad prints its zone and reports it finished.
	/// </summary>
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			Console.WriteLine("[ads] initialize " + appId + (testMode ? " (test mode)" : ""));
			initialized = true;
		}

		public static bool isReady() { return initialized && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYER_ADS_OFFLINE")); }

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("[ads] show " + zoneId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}

		internal static void reset() { initialized = false; }
	}
}

namespace GooglePlayGames
{
	/// <summary>
	/// Activate makes it Social's platform: a local player signs in, each board keeps its best score.
	/// </summary>
	public sealed class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly BasicApi.PlayGamesLocalUser user = new BasicApi.PlayGamesLocalUser();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get { if (instance == null) instance = new PlayGamesPlatform(); return instance; }
		}

		public static void Activate() { UnityEngine.Social.Active = Instance; }

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok && (!best.ContainsKey(board) || score > best[board])) best[board] = score;
			Console.WriteLine("[play games] report " + score + " to " + board + (ok ? "" : " refused: not signed in"));
			callback(ok);
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Console.WriteLine("[play games] leaderboard " + board + ": best " + (best.TryGetValue(board, out score) ? score.ToString() : "none"));
		}

		internal static void reset() { instance = null; }
	}
}

namespace GooglePlayGames.BasicApi
{
	public sealed class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("[play games] signed in");
			callback(true);
		}
	}
}

namespace Prime31
{
	public enum AdMobBanner { SmartBanner }

	public enum AdMobLocation { BottomCenter }

	public static class AdMob
	{
		public static void createBanner(string iosId, string androidId, AdMobBanner type, AdMobLocation location)
		{
			Console.WriteLine("[banner] " + type + " at " + location + ": android " + androidId + ", ios " + iosId);
		}
	}
}
