// Stands in for Prime31's Play Game Services plug-in (namespace Prime31: PlayGameServices, GPGManager, GPGScore,
// GPGPlayerInfo, GPGLeaderboardTimeScope). Signed out until authenticate(), which signs in a local player and raises
// authenticationSucceededEvent on a later frame; with DeclineSignIn (the start's --signed-out) the player declines the
// first one. Submitted scores are kept in memory (best per leaderboard) and the score loads answer from them. Prints
// "[playgames] ..." per call reaching the service. Resets on Engine.Cleared.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum GPGLeaderboardTimeScope { AllTime, ThisWeek }

	public class GPGPlayerInfo
	{
		public string playerId;
	}

	public class GPGScore
	{
		public long value;
		public string displayName;
	}

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;
		public static Action<List<GPGScore>> loadScoresSucceededEvent;

		static GPGManager()
		{
			Engine.Cleared += () => { authenticationSucceededEvent = null; loadCurrentPlayerLeaderboardScoreSucceededEvent = null; loadScoresSucceededEvent = null; };
		}
	}

	public static class PlayGameServices
	{
		const string LocalPlayerId = "local_player", LocalPlayerName = "You";
		static bool signedIn;
		public static bool DeclineSignIn;
		static Dictionary<string, long> bestScores = new Dictionary<string, long>();

		static PlayGameServices() { Engine.Cleared += () => { signedIn = false; DeclineSignIn = false; bestScores.Clear(); }; }

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			if (DeclineSignIn)
			{
				DeclineSignIn = false;
				Console.WriteLine("[playgames] sign in declined");
				return;
			}
			Console.WriteLine("[playgames] sign in");
			ServiceFrames.Later(1, () => { signedIn = true; GPGManager.authenticationSucceededEvent?.Invoke(LocalPlayerId); });
		}

		public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { playerId = LocalPlayerId }; }

		/// <summary>Answers only when a score was submitted to that leaderboard.</summary>
		public static void loadCurrentPlayerLeaderboardScore(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool friendsOnly)
		{
			if (bestScores.TryGetValue(leaderboardId, out long best))
				ServiceFrames.Later(1, () => GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent?.Invoke(new GPGScore { value = best, displayName = LocalPlayerName }));
		}

		/// <summary>Answers with the local player's submitted score, the only one known here (empty if none).</summary>
		public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool friendsOnly, bool playerCentered)
		{
			var scores = new List<GPGScore>();
			if (bestScores.TryGetValue(leaderboardId, out long best))
				scores.Add(new GPGScore { value = best, displayName = LocalPlayerName });
			ServiceFrames.Later(1, () => GPGManager.loadScoresSucceededEvent?.Invoke(scores));
		}

		public static void submitScore(string leaderboardId, long score, string metadata)
		{
			Console.WriteLine("[playgames] submit score " + score + " to " + leaderboardId);
			bestScores[leaderboardId] = bestScores.TryGetValue(leaderboardId, out long best) ? Math.Max(best, score) : score;
		}

		public static void showLeaderboard(string leaderboardId) { Console.WriteLine("[playgames] show leaderboard " + leaderboardId); }

		public static void incrementAchievement(string achievementId, int numSteps) { Console.WriteLine("[playgames] increment achievement " + achievementId + " by " + numSteps); }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Console.WriteLine("[playgames] unlock achievement " + achievementId); }
	}
}
