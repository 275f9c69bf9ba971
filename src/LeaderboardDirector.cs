/*
 * Wraps Play Games leaderboard calls through Prime31: it signs in on start, loads the player's
 * all-time score and the weekly scores into friendScore, submits scores and shows the leaderboard
 * UI. Once friendScore is filled, CheckRankNow sorts it and picks the lowest score above a given
 * one as the next target, which GetLeaderBoardData returns. Handlers are removed before being
 * added so repeated calls do not stack them, and OnDestroy unhooks them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Prime31;


[System.Serializable]
public class FriendScore {
	public long score;
	public string name;
	public FriendScore(long s, string n) {
		score = s;
		name = n;
	}
}

public delegate void OnSignIn();

public class LeaderboardDirector : MonoBehaviour {
	private bool _isInitialized = false;
	[HideInInspector]
	public List<FriendScore> friendScore;
	private List<FriendScore> _newFriendScore;
	private FriendScore nextTarget;
	string leaderBoardId = "LEADERBOARD_ID_PLACEHOLDER";
	[HideInInspector]
	public long currentPlayerScore = -1;
	/// <summary>
	/// This event fires from OnSignIn before the player score load starts.
	/// </summary>
	public event OnSignIn onSingIn;
	public static LeaderboardDirector instance { get; set;}
	// Use this for initialization
	void Start () {
		instance = this;
		BindEvents ();
		SignIn ();
		// A score of -1 with the name "none" means there is no target.
		nextTarget = new FriendScore (-1, "none");
		_isInitialized = true;
	}

	void BindEvents() {
		GPGManager.authenticationSucceededEvent += OnSignIn;
	}

	void OnDestroy() {
		GPGManager.authenticationSucceededEvent -= OnSignIn;
		GPGManager.authenticationSucceededEvent -= ActuallyShowLeaderBoard;
		GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= OnPlayerScoreLoaded;
		GPGManager.loadScoresSucceededEvent -= OnScoresLoaded;
	}

	public void OnSignIn(string s) {
		if (onSingIn != null) {
			onSingIn ();
		}
		// Removing the handler first keeps it attached only once, however many times sign-in
		// succeeds.
		GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= OnPlayerScoreLoaded;
		GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += OnPlayerScoreLoaded;
		PlayGameServices.loadCurrentPlayerLeaderboardScore (leaderBoardId, GPGLeaderboardTimeScope.AllTime, true);
	}

	public void SignIn() {
		Debug.Log (" signin function ::::: " + PlayGameServices.isSignedIn ());
		if (!PlayGameServices.isSignedIn ()) {
			PlayGameServices.authenticate ();
		} else {
			// When the player is already signed in, the success event does not fire, so the
			// coroutine calls OnSignIn itself after a 30 s wait.
			StartCoroutine (DelayedLoginCallback());
		}
	}

	public void GetFriendsScores () {
		if (!isSignedIn ())
			return;
		GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= OnPlayerScoreLoaded;
		GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += OnPlayerScoreLoaded;
		PlayGameServices.loadCurrentPlayerLeaderboardScore (leaderBoardId, GPGLeaderboardTimeScope.AllTime, true);
		GPGManager.loadScoresSucceededEvent -= OnScoresLoaded;
		GPGManager.loadScoresSucceededEvent += OnScoresLoaded;
		PlayGameServices.loadScoresForLeaderboard (leaderBoardId, GPGLeaderboardTimeScope.ThisWeek, true,true);
	}

	void OnPlayerScoreLoaded(GPGScore s) {
		currentPlayerScore = s.value;
	}

	void OnScoresLoaded(List<GPGScore> s) {
		if (!isSignedIn ())
			return;
		if (friendScore == null)
			friendScore = new List<FriendScore> ();
		else
			friendScore.Clear ();
		for (int a = 0; a < s.Count; a++)
			friendScore.Add (new FriendScore (s [a].value, s [a].displayName));
	}

	IEnumerator  DelayedLoginCallback() {
		yield return new WaitForSeconds(30f);
		string playerId = string.Empty;
		playerId = PlayGameServices.getLocalPlayerInfo().playerId;
		OnSignIn (playerId);
	}

	public void PostScore(long n) {
		if (isSignedIn ())
			PlayGameServices.submitScore (leaderBoardId, n, string.Empty);
	}

	public void ShowLeaderBoard () {
		if (!PlayGameServices.isSignedIn ()) {
			// The leaderboard opens once authentication succeeds, and ActuallyShowLeaderBoard then
			// detaches itself.
			GPGManager.authenticationSucceededEvent += ActuallyShowLeaderBoard;
			PlayGameServices.authenticate ();
		} else {
			ActuallyShowLeaderBoard ();
		}
	}

	void ActuallyShowLeaderBoard (string s = "") {
		if (!isSignedIn ())
			return;
		GPGManager.authenticationSucceededEvent -= ActuallyShowLeaderBoard;
		PlayGameServices.showLeaderboard (leaderBoardId);
	}

	public void CheckRankNow(int score) {
		if (!isSignedIn ())
			return;
		nextTarget = new FriendScore (-1, "none");
		if (friendScore == null || friendScore.Count < 1) {
			return;
		}
		_newFriendScore = new List<FriendScore> ();
		// This is a selection sort. Each pass finds an entry no higher than any other, moves it to
		// _newFriendScore and restarts from index 0 (a = -1, then a++), until friendScore is
		// empty. The inner break skips an entry as soon as a lower score turns up.
		for (int a = 0; a < friendScore.Count; a++) {
			int scoresAtOrAbove = 0;
			for (int b = 0; b < friendScore.Count; b++) {
				if (friendScore [a].score <= friendScore [b].score) {
					scoresAtOrAbove++;
					if (scoresAtOrAbove == friendScore.Count) {
						_newFriendScore.Add (new FriendScore (friendScore [a].score, friendScore [a].name));
						friendScore.RemoveAt (a);
						a = -1;
					}
				} else
					break;
			}
		}
		// friendScore ends up in ascending order: scores 50, 20 and 80 become 20, 50 and 80, and
		// for a score of 30 the target is 50. If no score is higher, the target stays at -1.
		friendScore.AddRange (_newFriendScore);
		for (int i = 0; i < _newFriendScore.Count; i++) {
			if (_newFriendScore [i].score > score) {
				nextTarget = new FriendScore (_newFriendScore [i].score, _newFriendScore [i].name);
				break;
			}
		}
	}

	public FriendScore GetLeaderBoardData() {
		return nextTarget;
	}

	public bool isSignedIn() {
		return PlayGameServices.isSignedIn ();
	}
}
