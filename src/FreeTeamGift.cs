using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

/// <summary>
/// The prize: a free special team won by tossing a coin. State 1 shows the prize panel, 3 the coin
/// screen, 2 tosses the coin for price coins, -1 closes. A mission reward gives a team outright.
/// </summary>
public class FreeTeamGift : MonoBehaviour, IFreeTeamGift {

	public GameObject PrizePanel;
	public GameObject CoinScreen;
	public GameObject TossCoin;
	public GameObject ResultPanel;
	public Text PriceText;
	public Text ResultText;
	public int price = 100;
	public int winChance = 50;
	public float tossTime = 1.5f;

	/// <summary>
	/// Any state but -1 shows the panel and gives it the back key. A toss without enough coins
	/// only shows the coins still needed.
	/// </summary>
	public void SetState(int n) {
		StopAllCoroutines();
		gameObject.SetActive(n != -1);
		PrizePanel.SetActive(n == 1);
		CoinScreen.SetActive(n == 2 || n == 3);
		ResultPanel.SetActive(false);
		if (n == -1)
			return;
		AndroidBackButton.instance.CurrentState = AndroidBackButton.COIN_TOSS;
		int coins = StoreInventory.GetItemBalance("gold_coin");
		PriceText.text = coins < price ? (price - coins) + " COINS TO GO" : "TOSS FOR " + price + " COINS";
		if (n == 2 && coins >= price)
			StartCoroutine(Toss());
	}

	IEnumerator Toss() {
		StoreInventory.TakeItem("gold_coin", price);
		Analytics.instance.SendEvent(AnalKeys.CoinTossed, -10);
		SoundControl.instance.PlayClip(SoundList.CoinToss);
		TossCoin.transform.DORotate(new Vector3(0, 1800, 0), tossTime, RotateMode.FastBeyond360);
		yield return new WaitForSeconds(tossTime);
		ShowResult(Random.Range(0, 100) < winChance ? GiveTeam() : null);
	}

	// The mission reward comes up on the level board, whose back key it leaves as it was.
	public void OnPressedObjectiveReward() {
		int back = AndroidBackButton.instance.CurrentState;
		SetState(0);
		AndroidBackButton.instance.CurrentState = back;
		ShowResult(GiveTeam());
	}

	/// <summary>
	/// Gives a random special team not owned yet, the way the store does; null when all are owned.
	/// </summary>
	string GiveTeam() {
		List<SpacialPackID> teams = new List<SpacialPackID>();
		foreach (SpacialPackID t in System.Enum.GetValues(typeof(SpacialPackID))) {
			if (TeamHandler.instance.GetSpacialPackID_ForMainMenuName(t) == 2 && StoreInventory.GetItemBalance(STI.GetTeamID(t, false)) < 1)
				teams.Add(t);
		}
		if (teams.Count == 0)
			return null;
		SpacialPackID team = teams[Random.Range(0, teams.Count)];
		StoreInventory.GiveItem(STI.GetTeamID(team, false), 1);
		Analytics.instance.SendTeamUnlockedEvent(TeamHandler.instance.GetTeamName(team));
		return TeamHandler.instance.GetTeamName(team);
	}

	void ShowResult(string team) {
		ResultPanel.SetActive(true);
		ResultText.text = team == null ? "BETTER LUCK NEXT TIME" : "YOU WON\n" + team;
		if (team != null) {
			SoundControl.instance.PlayClip(SoundList.WinPrize);
			TimeControl.instance.ParticleToggle(true);
		}
	}

	void OnDisable() {
		TimeControl.instance.ParticleToggle(false);
	}
}
