// Stands in for the second Google Play Games plug-in SocialControl uses (global GooglePlayServicesBinding,
// GooglePlayServicesListener, LeaderboardTimeSpan, LeaderboardCollection), behaving like the Prime31 stand-in: signed out
// until signIn(), submitted scores kept in memory and answered back. Prints "[playgames] ...". Resets on Engine.Cleared.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeaderboardTimeSpan { Alltime = 2 }

public enum LeaderboardCollection { Global = 0 }

public static class GooglePlayServicesListener
{
	public class LeaderboardData
	{
		public string playerId;
		public string playerName;
		public string score;
	}

	public static Action onSignInSucceededEvent;
	public static Action<long, string> receiveLeaderboardRankForIdEvent;
	public static Action<LeaderboardData[]> onReceiveLeaderboardDataSuccessEvent;

	static GooglePlayServicesListener()
	{
		Engine.Cleared += () => { onSignInSucceededEvent = null; receiveLeaderboardRankForIdEvent = null; onReceiveLeaderboardDataSuccessEvent = null; };
	}
}

public static class GooglePlayServicesBinding
{
	const string LocalPlayerId = "local_player";
	static bool signedIn;
	static Dictionary<string, int> bestScores = new Dictionary<string, int>();

	static GooglePlayServicesBinding() { Engine.Cleared += () => { signedIn = false; bestScores.Clear(); }; }

	public static bool isSignedIn() { return signedIn; }

	public static void signIn()
	{
		Console.WriteLine("[playgames] sign in");
		ServiceFrames.Later(1, () => { signedIn = true; GooglePlayServicesListener.onSignInSucceededEvent?.Invoke(); });
	}

	public static string getPlayerId() { return LocalPlayerId; }

	public static void submitScore(string leaderboardId, int score)
	{
		Console.WriteLine("[playgames] submit score " + score + " to " + leaderboardId);
		bestScores[leaderboardId] = bestScores.TryGetValue(leaderboardId, out int best) ? Math.Max(best, score) : score;
	}

	public static void displayAllLeaderborads() { Console.WriteLine("[playgames] show all leaderboards"); }

	/// <summary>Answers with the local player's submitted score, the only one known here (empty if none).</summary>
	public static void getLeaderboardData(string leaderboardId, int timeSpan, int collection, int maxResults)
	{
		var list = new List<GooglePlayServicesListener.LeaderboardData>();
		if (bestScores.TryGetValue(leaderboardId, out int best))
			list.Add(new GooglePlayServicesListener.LeaderboardData { playerId = LocalPlayerId, playerName = "You", score = best.ToString() });
		ServiceFrames.Later(1, () => GooglePlayServicesListener.onReceiveLeaderboardDataSuccessEvent?.Invoke(list.ToArray()));
	}
}
