// Stand-in for the Google Play Games plug-in: a sign-in stand-in with no service behind it.
// Activate makes it Social's platform; sign-in succeeds, and scores, achievements and the views
// are logged.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		bool signedIn;

		public static void Activate() { Social.Active = new PlayGamesPlatform(); }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("PlayGames: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportScore " + board + " " + score);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportProgress " + achievementID + " " + progress);
			callback(true);
		}

		public void ShowAchievementsUI() { Debug.Log("PlayGames: ShowAchievementsUI"); }

		public void ShowLeaderboardUI() { Debug.Log("PlayGames: ShowLeaderboardUI"); }
	}
}

// Named by the plug-in's delegates in src/GooglePlayGames; nothing calls their members.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener { }
}
