// Stand-in for the Google Play Games plug-in, not the plug-in itself: a local player signs in, the
// best score of each leaderboard and each achievement's progress are kept in memory and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi { }

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		Dictionary<string, long> boards = new Dictionary<string, long>();
		Dictionary<string, double> achievements = new Dictionary<string, double>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
		}

		// The sign-in answers in the next frame, as the service answers later.
		public void Authenticate(Action<bool> callback) => Engine.replies.Add(() =>
		{
			authenticated = true;
			Engine.Print("signed in as Player");
			callback(true);
		});

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
			{
				boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
				Engine.Print("score " + score + " reported to " + board);
			}
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
			{
				achievements[achievementID] = progress;
				Engine.Print("achievement " + achievementID + " at " + progress + "%");
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board) => Engine.Print("leaderboard " + board + ": Player " + boards.GetValueOrDefault(board));
	}
}
