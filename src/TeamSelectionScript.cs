/*
 * Builds a scrolling strip of team tiles and picks the tile whose x position lies within deltaX of
 * the screen's centre. OnEnable tops up inventory for group-1 teams, then CreateStore rebuilds the
 * tiles. Update scans again after each drag and feeds the centred team into the currentTeam
 * setter, which refreshes the large image. PickTeamButton hands that team to TeamHandler and
 * closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Soomla.Store;
using UnityEngine.UI;

public class TeamSelectionScript : MonoBehaviour {
	SpacialPackID _currentTeam;
	/// <summary>
	/// Every assignment runs UpdateMain, so the large image follows the centred tile; the value
	/// itself lives in t.
	/// </summary>
	private SpacialPackID currentTeam {
		get {
			return t;
		}
		set
		{
			t = value;
			UpdateMain ();
		}
	}
	private SpacialPackID t;
	List<Sprite> list;
	public Text teamName;
	public GameObject teamObject;
	Sequence loadSeq;
	public float deltaX = 10.0f;
	public GameObject touchRect;

	public Image mainGuy;
	public float minX;
	public float maxX;

	Transform oldChild;
	private bool shouldUpdate = true;
	public GameObject mainGuyObject;
	RectTransform  scrollRect;

	private bool StoreFirstSession = true;
	private bool test = true;

	void Awake() {
		list = GUIControl.list;
	}

	void OnEnable() {
		foreach (SpacialPackID t in System.Enum.GetValues(typeof(SpacialPackID))) { 
			if(TeamHandler.instance.GetSpacialPackID_ForMainMenuName(t) == 1) {
				// Gives each group-1 team a balance of at least 1 and leaves existing balances
				// alone.
				if (StoreInventory.GetItemBalance(STI.GetTeamID(t,false)) < 1) {
					StoreInventory.GiveItem (STI.GetTeamID (t, false), 1);
				}
			}
		}
		CreateStore ();
	}

	void CreateStore () {
		// Stops any earlier sequence before the tiles it may animate are destroyed.
		if (loadSeq != null) {
			loadSeq.Kill ();
		}
		int children = teamObject.transform.childCount;
		for (int i = children - 1; i >= 0 ; --i) {
			Destroy (teamObject.transform.GetChild (i).gameObject);
		}
		System.Array values = System.Enum.GetValues(typeof(SpacialPackID));
		for (int i = 0, n = values.Length; i < n; i++)
		{
			SpacialPackID t = (SpacialPackID)values.GetValue(i);
			if(TeamHandler.instance.GetSpacialPackID_ForMainMenuName(t) == 1){
				GameObject go = Instantiate (Resources.Load ("TeamPrefab")) as GameObject;
				go.GetComponent<TeamIDScript> ().SetTeamId (t);
				go.name = TeamHandler.instance.GetTeamStoreName (t);
				go.transform.SetParent (teamObject.transform);
				// Finds the tile image by matching its store name to a sprite name; if nothing
				// matches, the prefab's own sprite stays.
				for (int j = 0; j < list.Count; j++) {
					if (list [j].name == go.name) {
						go.GetComponent<Image> ().sprite = list [j];
						break;
					}
				}
				go.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				RectTransform temp = touchRect.GetComponent<RectTransform> ();
				// Widens the touch area by 100 per tile and re-centres it. Starting from the zero
				// size that OnDisable leaves, eight tiles give width 800 at x 400.
				temp.sizeDelta = new Vector2 (temp.sizeDelta.x + 100, temp.sizeDelta.y);
				temp.localPosition = new Vector2 (temp.sizeDelta.x / 2, temp.localPosition.y);
			}
		}

		RectTransform tempTranform = touchRect.GetComponent<RectTransform> ();

		// Shifts back half a tile; with width 800 the final x is (800 - 100) / 2 = 350.
		tempTranform.localPosition = new Vector2 ((tempTranform.sizeDelta.x - 100) /2, tempTranform.localPosition.y);
		// Centre band; for example, a 1080-pixel screen with deltaX 10 gives 530 to 550.
		minX = Screen.width/2 - deltaX;
		maxX = Screen.width/2 + deltaX;
		mainGuy.GetComponent<Image> ().DOFade (255, 0.1f);
	}

	public void OnDrag() {
		// Re-arms the scan that Update switches off after a tile is picked.
		shouldUpdate = true;
	}

	void Update() {
		if (!shouldUpdate) {
			return;
		}
		// While the previously picked tile is still inside the band, nothing changes.
		if (oldChild != null) {
			if (oldChild.position.x < maxX) {
				if (oldChild.position.x > minX) {
					return;
				}
			}
		}
		foreach (Transform child in teamObject.transform) {
			if (child.position.x > minX) {
				if (child.position.x < maxX) {
					SpacialPackID teamId = child.GetComponent<TeamIDScript> ().GetTeamId ();
					teamName.text = TeamHandler.instance.GetTeamName (teamId);
					if (oldChild != null) {
						oldChild.GetComponent<Image> ().enabled = true;
					}
					oldChild = child;
					// The centred tile is hidden while mainGuy shows its sprite.
					oldChild.GetComponent<Image> ().enabled = false;
					shouldUpdate = false;
					currentTeam = teamId;
					break;
				}
			}
		}
	}

	void UpdateMain() {
		// Does nothing until a tile has been picked. Otherwise it restarts the pop from scale 0.3
		// to 0.5 over 0.4 s.
		if (oldChild != null) {
			mainGuy.transform.DOKill ();
			mainGuy.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
			mainGuy.transform.DOScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.4f).SetEase (Ease.OutBack);
			mainGuy.sprite = oldChild.GetComponent<Image> ().sprite;
			if (!mainGuyObject.activeInHierarchy) {
				mainGuy.gameObject.SetActive(true);
			}
		}
	}

	void OnDisable() {
		RectTransform temp = touchRect.GetComponent<RectTransform> ();
		// Resetting to zero lets the next CreateStore grow the width from nothing.
		temp.localPosition = new Vector3 (0, 0, 0);
		temp.sizeDelta = new Vector2 (0, 0);
	}

	public void PickTeamButton() {
		_currentTeam = currentTeam;
		PlayerPrefs.SetInt("isTeamSelection_championsTrophy", 1);
		PlayerPrefs.Save ();
		TeamHandler.instance.SetTeamMatchData(_currentTeam);
		// Adds one more unit of the chosen team on each pick.
		StoreInventory.GiveItem (STI.GetTeamID (_currentTeam, false), 1);
		// Deactivating triggers OnDisable, which resets the touch area.
		gameObject.SetActive (false);
	}
}
