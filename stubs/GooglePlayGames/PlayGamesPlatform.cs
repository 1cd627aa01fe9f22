// Stand-in for Google Play Games (a sign-in service, not available here), written from what src/
// calls: signing in always succeeds, the best score of each leaderboard and the progress of each
// achievement are kept, and the screens that Play Games would show are logged from those records.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() => Social.Active = Instance;

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : score);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ShowLeaderboardUI(string board) => Debug.Log("Play Games leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? best.ToString() : "no score"));

		public void ShowAchievementsUI() => Debug.Log("Play Games achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));
	}
}
