using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws the missions, records the progress of the three current ones into ObjectiveN_Data as play
/// goes, and claims their reward. A mission's kind is its index in
/// ObjectiveScript.UIObjectiveTextDetails: 0 runs in one game, 1 sixes, 2 matches won, 3 runs in
/// all; other kinds record nothing.
/// </summary>
public class SaveObjectiveData : MonoBehaviour {

	public Text[] MissionText;
	public Text RewardText;

	ObjectiveScript objectives;
	int lastScore, lastWins;

	void Awake() {
		objectives = GetComponent<ObjectiveScript>();
	}

	void Start() {
		if (PlayerPrefs.GetInt("Objective_starts", 0) == 0)
			Draw();
		ShowMissions();
		// Invoked, so the timer starts after ObjectiveTimer's Start has read the stored deadline.
		objectives.Invoke("StartTimer_Objective", 0);
	}

	/// <summary>
	/// The score rises by 6 at once only for a six; the win streak rises by one per match won.
	/// </summary>
	void Update() {
		int score = GST.instance.GetScore(), wins = GST.instance.GetStreak();
		int runs = score - lastScore, won = wins - lastWins;
		lastScore = score;
		lastWins = wins;
		if (runs <= 0 && won <= 0)
			return;
		for (int i = 1; i <= 3; i++) {
			int data = PlayerPrefs.GetInt("Objective" + i + "_Data", 0);
			switch (PlayerPrefs.GetInt("Objective" + i + "_Number", 0)) {
			case 0: if (score > data) data = score; break;
			case 1: if (runs == 6) data++; break;
			case 2: if (won > 0) data += won; break;
			case 3: if (runs > 0) data += runs; break;
			}
			PlayerPrefs.SetInt("Objective" + i + "_Data", data);
		}
		objectives.CompleteFirstObjective();
		ShowMissions();
	}

	/// <summary>
	/// The missions button, which the level screen's finger points at once all three are met: gives
	/// the level's reward once, then draws the next level's missions.
	/// </summary>
	public void ClaimReward() {
		if (!AllComplete() || PlayerPrefs.GetInt("Objective_GiveGift", 0) == 1)
			return;
		PlayerPrefs.SetInt("Objective_GiveGift", 1);
		objectives.ObjectiveReward();
		Draw();
	}

	bool AllComplete() {
		return PlayerPrefs.GetInt("Objective1_Complete", 0) == 1 && PlayerPrefs.GetInt("Objective2_Complete", 0) == 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 1;
	}

	/// <summary>
	/// CurrentObjectives moves on a level when all three are complete; past the last level nothing
	/// new is drawn.
	/// </summary>
	void Draw() {
		if (PlayerPrefs.GetInt("Objective_currentLevel", 1) + (AllComplete() ? 1 : 0) > objectives.Level.Length)
			return;
		objectives.CurrentObjectives();
		for (int i = 1; i <= 3; i++)
			PlayerPrefs.SetInt("Objective" + i + "_Data", 0);
		PlayerPrefs.SetInt("Objective_ShowButton", 1);
		PlayerPrefs.Save();
		ShowMissions();
	}

	void ShowMissions() {
		for (int i = 1; i <= MissionText.Length; i++) {
			int target = PlayerPrefs.GetInt("Objective" + i + "_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective" + i + "_Details", 0) : 1;
			MissionText[i - 1].text = PlayerPrefs.GetString("Objective" + i + "_String", string.Empty) + "  " + Mathf.Min(PlayerPrefs.GetInt("Objective" + i + "_Data", 0), target) + "/" + target;
		}
		RewardText.text = PlayerPrefs.GetString("Objective_GiveGiftName", string.Empty);
	}
}
