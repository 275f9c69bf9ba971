/*
 * Keeps a scene-wide singleton that decides which team bats and which fields, loads each side's
 * sprites from Resources under "Teams/", and persists the choices in PlayerPrefs. Awake restores
 * the stored teams and finds the four tagged player objects. SetTeamMatchData, SelectBatsmenTeam
 * and LoadFieldingSide later fill listBatsmen, oldBatsmenList and listFielders, then ask each
 * IAnimatable to reload through LoadList. A team in menu group 1 gets a random, different group-1
 * fielding side; any other pack bats alone, and the last group-1 team's sheet stays loaded as
 * oldBatsmenList for the second batsman. Most remaining members are switch tables that map
 * SpacialPackID to names, prices, sounds and storage numbers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamHandler : MonoBehaviour {
	/// <summary>
	/// Awake sets this with no check, so the most recently awakened TeamHandler is the one reached
	/// here.
	/// </summary>
	public static TeamHandler instance { get; private set; }
	public TeamDataManager dataManager;

	public string teamNameFielders;
	public string teamNameBatsmen;
	public string spacialPlayerName;

	public Sprite[] listFielders;
	public Sprite[] listBatsmen;

	public Transform Scroll;

	private string Name;

	/// <summary>
	/// Mirrors the "currentFieldingTeam" PlayerPrefs key, which LoadFieldingSide rewrites each time
	/// it runs.
	/// </summary>
	SpacialPackID currentFieldingTeam;
	public SpacialPackID currentBattingTeam;

	private IAnimatable bowler;
	private IAnimatable wicketkeeper;
	private IAnimatable batsman1;
	private IAnimatable batsman2;

	public LevelGUIControl levelGUI;
	string stringTeamName;

	public Sprite[] oldBatsmenList;

	/// <summary>
	/// The last group-1 team that batted; its sheet becomes oldBatsmenList whenever a group-2 pack
	/// bats.
	/// </summary>
	SpacialPackID oldTeamId;
	/// <summary>
	/// Team whose sound table GetSixSoundEffect and GetOverThrowSoundEffect consult.
	/// </summary>
	SpacialPackID currentSpacialPlayerID;

	void Awake () {
		instance = this;
		currentBattingTeam = GetStoredBatsmen ();
		currentFieldingTeam = GetStoredFieldmen ();
		oldTeamId = GetOldTeamBatsmen ();
		// Starts from the same stored key as currentBattingTeam, so both agree until
		// SetTeamMatchData runs.
		currentSpacialPlayerID = GetStoredBatsmen ();

		// The batsmen label comes from oldTeamId here, while spacialPlayerName below uses the
		// current batting team.
		teamNameBatsmen = GetTeamName (oldTeamId);
		teamNameFielders = GetTeamName (currentFieldingTeam);

		spacialPlayerName = GetTeamName (currentBattingTeam);

		// Each of these tags must exist in the scene when Awake runs, because the lookup's result
		// is used directly.
		bowler = GameObject.FindGameObjectWithTag ("Bowlerr").GetComponent<IAnimatable> ();
		wicketkeeper = GameObject.FindGameObjectWithTag ("Keeper").GetComponent<IAnimatable> ();
		batsman1 = GameObject.FindGameObjectWithTag ("Batsman1").GetComponent<IAnimatable> ();
		batsman2 = GameObject.FindGameObjectWithTag ("Batsman2").GetComponent<IAnimatable> ();
	}

	void Start() {
		// Runs once, after every Awake, to drop assets no longer referenced.
		Resources.UnloadUnusedAssets ();
	}

	IEnumerator SetDataOnStart() {
		yield return new WaitForSeconds (2.0f);
		SetTeamMatchData (oldTeamId);
	}

	/// <summary>
	/// In group 1, the team bats against a freshly drawn group-1 opponent. In any other group, only
	/// the batting side changes, the store name is shown, and the fielding side stays as it was. In
	/// both branches dataManager and spacialPlayerName then follow the chosen team.
	/// </summary>
	public void SetTeamMatchData (SpacialPackID currentTeamId) {
		if (GetSpacialPackID_ForMainMenuName (currentTeamId) == 1) {
			SpacialPackID currentBatTeam = currentTeamId;
			// This local shadows the field; LoadFieldingSide below assigns the field. Example:
			// AUSTRALIA gives GetTeamNumber 1, so the opponent is drawn from numbers 2 to 8.
			SpacialPackID currentFieldingTeam = GetRandomFieldingTeam (GetTeamNumber (currentTeamId));

			teamNameBatsmen = GetTeamName (currentBatTeam);
			teamNameFielders = GetTeamName (currentFieldingTeam);

			string temp = GetTeamShortName (currentFieldingTeam);
			stringTeamName = temp;
			levelGUI.SetFieldName (temp, currentBatTeam);

			// Batting must be set first, because LoadFieldingSide passes currentBattingTeam to
			// SetFieldName.
			SelectBatsmenTeam (currentBatTeam);
			LoadFieldingSide (currentFieldingTeam);
			currentSpacialPlayerID = currentBatTeam;
		} else {
			currentSpacialPlayerID = currentTeamId;
			SelectBatsmenTeam (currentTeamId);
			levelGUI.DisplayStoreName (currentTeamId);
		}
		dataManager.SetTeamData (currentSpacialPlayerID);
		spacialPlayerName = GetTeamName (currentSpacialPlayerID);
		Debug.Log (currentSpacialPlayerID);
	}

	/// <summary>
	/// If the batting team is not in group 1, GetTeamNumber falls back to 1, so only AUSTRALIA is
	/// excluded from the draw.
	/// </summary>
	public void RandomFieldingTeam () {
		SpacialPackID currentFieldingTeam = GetRandomFieldingTeam (GetTeamNumber (currentBattingTeam));
		teamNameFielders = GetTeamName (currentFieldingTeam);

		string temp = GetTeamShortName (currentFieldingTeam);
		levelGUI.SetFieldName (temp, currentBattingTeam);

		LoadFieldingSide (currentFieldingTeam);
	}

	/// <summary>
	/// Follows the same branching as SelectBatsmenTeam but writes nothing to PlayerPrefs and
	/// schedules no unload.
	/// </summary>
	public void LoadBatsmen () {
		SpacialPackID temp = currentBattingTeam;
		if (GetSpacialPackID_ForMainMenuName (temp) == 1) {
			listBatsmen = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (temp));
			batsman1.LoadList (false);
			batsman2.LoadList (false);
			oldTeamId = temp;
		} else {
			// The old sheet is loaded before LoadList runs, so batsman2 is told true while
			// oldBatsmenList holds the previous group-1 team's sprites.
			oldBatsmenList = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (oldTeamId));
			listBatsmen = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (temp));
			batsman1.LoadList (false);
			batsman2.LoadList (true);
		}	
	}

	/// <summary>
	/// Reapplies the restored teams; both calls write their keys back to PlayerPrefs.
	/// </summary>
	public void LoadSavedData () {
		SelectBatsmenTeam (currentBattingTeam);
		LoadFieldingSide (currentFieldingTeam);
	}

	/// <summary>
	/// Loads the fielding sheet, reloads the bowler and keeper, then records, saves and labels the
	/// new side.
	/// </summary>
	void LoadFieldingSide (SpacialPackID t) {
		listFielders = Resources.LoadAll<Sprite> ("Teams/"+GetTeamSpriteSheet(t));
		bowler.LoadList (false);
		wicketkeeper.LoadList (false);
		currentFieldingTeam = t;
		StoreFieldingTeam ();
		string temp = GetTeamShortName (currentFieldingTeam);
		stringTeamName = temp;
		levelGUI.SetFieldName (temp, currentBattingTeam);
	}

	/// <summary>
	/// Handle to the pending delayed unload, so ClearMemory can stop it.
	/// </summary>
	IEnumerator unload;

	/// <summary>
	/// Stopping the pending unload first means repeated calls end in one unload 2 s after the last
	/// call.
	/// </summary>
	public void ClearMemory() {
		if (unload != null)
			StopCoroutine (unload);
		unload = ActuallyUnload ();
		StartCoroutine (unload);
	}

	/// <summary>
	/// The 2-second wait lets the sprite arrays that were just replaced lose their last references
	/// before the unload runs.
	/// </summary>
	IEnumerator ActuallyUnload() {
		yield return new WaitForSeconds (2.0f);
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Groups ids for the store UI: 1 for the thirteen teams and packs, 2 for coin packs, 3 for
	/// dive packs, and 4 for RemoveAds and any unlisted id.
	/// </summary>
	public int GetSpacialPackUI_ID (SpacialPackID currentTeam) {
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return 1;
		case SpacialPackID.BANGLADESH:
			return 1;
		case SpacialPackID.ENGLAND:
			return 1;
		case SpacialPackID.INDIA:
			return 1;
		case SpacialPackID.NEWZEALAND:
			return 1;
		case SpacialPackID.PAKISTAN:
			return 1;
		case SpacialPackID.SOUTHAFRICA:
			return 1;
		case SpacialPackID.SRILANKA:
			return 1;
		case SpacialPackID.GHA:
			return 1;
		case SpacialPackID.DRE:
			return 1;
		case SpacialPackID.GAB:
			return 1;
		case SpacialPackID.DAB:
			return 1;
		case SpacialPackID.KRI:
			return 1;
		case SpacialPackID.COIN2:
			return 2;
		case SpacialPackID.COIN3:
			return 2;
		case SpacialPackID.COIN4:
			return 2;
		case SpacialPackID.COIN5:
			return 2;
		case SpacialPackID.RemoveAds:
			return 4;
		case SpacialPackID.DIVE2:
			return 3;
		case SpacialPackID.DIVE3:
			return 3;
		case SpacialPackID.DIVE5:
			return 3;
		default:
			return 4;
		}
	}

	/// <summary>
	/// GHA, DAB and KRI have their own six sounds; every other id, including the default, gives
	/// SixSiddhu.
	/// </summary>
	public SoundList GetSixSoundEffect() {
		SpacialPackID currentTeam = currentSpacialPlayerID;
		Debug.Log ("getsixsoundeffect " + currentSpacialPlayerID);
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return SoundList.SixSiddhu;
		case SpacialPackID.BANGLADESH:
			return SoundList.SixSiddhu;
		case SpacialPackID.ENGLAND:
			return SoundList.SixSiddhu;
		case SpacialPackID.INDIA:
			return SoundList.SixSiddhu;
		case SpacialPackID.NEWZEALAND:
			return SoundList.SixSiddhu;
		case SpacialPackID.PAKISTAN:
			return SoundList.SixSiddhu;
		case SpacialPackID.SOUTHAFRICA:
			return SoundList.SixSiddhu;
		case SpacialPackID.SRILANKA:
			return SoundList.SixSiddhu;
		case SpacialPackID.GHA:
			return SoundList.lagaan;
		case SpacialPackID.DRE:
			return SoundList.SixSiddhu;
		case SpacialPackID.GAB:
			return SoundList.SixSiddhu;
		case SpacialPackID.DAB:
			return SoundList.dabang;
		case SpacialPackID.KRI:
			return SoundList.krishh;
		default:
			return SoundList.SixSiddhu;
		}
	}

	/// <summary>
	/// DRE and GAB give gabbar; every other id gives SlowRun.
	/// </summary>
	public SoundList GetOverThrowSoundEffect() {
		SpacialPackID currentTeam = currentSpacialPlayerID;
		Debug.Log ("GetOverThrowSoundEffect " + currentSpacialPlayerID);
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return SoundList.SlowRun;
		case SpacialPackID.BANGLADESH:
			return SoundList.SlowRun;
		case SpacialPackID.ENGLAND:
			return SoundList.SlowRun;
		case SpacialPackID.INDIA:
			return SoundList.SlowRun;
		case SpacialPackID.NEWZEALAND:
			return SoundList.SlowRun;
		case SpacialPackID.PAKISTAN:
			return SoundList.SlowRun;
		case SpacialPackID.SOUTHAFRICA:
			return SoundList.SlowRun;
		case SpacialPackID.SRILANKA:
			return SoundList.SlowRun;
		case SpacialPackID.GHA:
			return SoundList.SlowRun;
		case SpacialPackID.DRE:
			return SoundList.gabbar;
		case SpacialPackID.GAB:
			return SoundList.gabbar;
		case SpacialPackID.DAB:
			return SoundList.SlowRun;
		case SpacialPackID.KRI:
			return SoundList.SlowRun;
		default:
			return SoundList.SlowRun;
		}
	}

	/// <summary>
	/// Group 1 holds the eight national sides and group 2 the five named packs. This split decides
	/// pairing with a random opponent here, and decides which tiles TeamSelectionScript builds and
	/// tops up.
	/// </summary>
	public int GetSpacialPackID_ForMainMenuName (SpacialPackID currentTeam) {
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return 1;
		case SpacialPackID.BANGLADESH:
			return 1;
		case SpacialPackID.ENGLAND:
			return 1;
		case SpacialPackID.INDIA:
			return 1;
		case SpacialPackID.NEWZEALAND:
			return 1;
		case SpacialPackID.PAKISTAN:
			return 1;
		case SpacialPackID.SOUTHAFRICA:
			return 1;
		case SpacialPackID.SRILANKA:
			return 1;
		case SpacialPackID.GHA:
			return 2;
		case SpacialPackID.DRE:
			return 2;
		case SpacialPackID.GAB:
			return 2;
		case SpacialPackID.DAB:
			return 2;
		case SpacialPackID.KRI:
			return 2;
		default:
			return 4;
		}
	}

	/// <summary>
	/// National sides cost 0. Any id missing from the list, such as the coin packs and RemoveAds,
	/// falls to 9000.
	/// </summary>
	public int GetTeamPrize (SpacialPackID currentTeam) {
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return 0;
		case SpacialPackID.BANGLADESH:
			return 0;
		case SpacialPackID.ENGLAND:
			return 0;
		case SpacialPackID.INDIA:
			return 0;
		case SpacialPackID.NEWZEALAND:
			return 0;
		case SpacialPackID.PAKISTAN:
			return 0;
		case SpacialPackID.SOUTHAFRICA:
			return 0;
		case SpacialPackID.SRILANKA:
			return 0;
		case SpacialPackID.GHA:
			return 2000;
		case SpacialPackID.DRE:
			return 2000;
		case SpacialPackID.GAB:
			return 5000;
		case SpacialPackID.DAB:
			return 5000;
		case SpacialPackID.KRI:
			return 15000;
		case SpacialPackID.DIVE2:
			return 250;
		case SpacialPackID.DIVE3:
			return 450;
		case SpacialPackID.DIVE5:
			return 800;
		default:
			return 9000;
		}
	}

	/// <summary>
	/// Packs with several power-ups return them on separate lines joined by '\n'.
	/// </summary>
	public string GetTeamPowerUp (SpacialPackID currentTeam) {
		switch (currentTeam) 
		{
		case SpacialPackID.AUSTRALIA:
			return "NORMAL";
		case SpacialPackID.BANGLADESH:
			return "NORMAL";
		case SpacialPackID.ENGLAND:
			return "NORMAL";
		case SpacialPackID.INDIA:
			return "NORMAL";
		case SpacialPackID.NEWZEALAND:
			return "NORMAL";
		case SpacialPackID.PAKISTAN:
			return "NORMAL";
		case SpacialPackID.SOUTHAFRICA:
			return "NORMAL";
		case SpacialPackID.SRILANKA:
			return "NORMAL";
		case SpacialPackID.GHA:
			return "OVERTHROW POWERUP";
		case SpacialPackID.DRE:
			return "SPEED UP";
		case SpacialPackID.GAB:
			return "SIX STREAK";
		case SpacialPackID.DAB:
			return "SIX STREAK\nOVERTHROW POWERUP";
		case SpacialPackID.KRI:
			return "SIX STREAK\nOVERTHROW POWERUP\nSPEED UP";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Any id not listed returns "YOU".
	/// </summary>
	public string GetTeamShortName( SpacialPackID t) {
		switch (t)
		{
			case SpacialPackID.AUSTRALIA :
				return "AUS";
			case SpacialPackID.BANGLADESH :
				return "BAN";
			case SpacialPackID.ENGLAND :
				return "ENG";
			case SpacialPackID.INDIA :
				return "IND";
			case SpacialPackID.NEWZEALAND :
				return "NZ";
			case SpacialPackID.PAKISTAN :
				return "PAK";
			case SpacialPackID.SOUTHAFRICA :
				return "SA";
			case SpacialPackID.SRILANKA :
				return "SL";
			case SpacialPackID.KRI :
				return "KRI";
			case SpacialPackID.GHA :
				return "GHA";
			case SpacialPackID.DRE :
				return "DRE";
			case SpacialPackID.GAB :
				return "GAB";
			case SpacialPackID.DAB :
				return "DAB";	
			default :
				return "YOU";
		}
	}

	/// <summary>
	/// TeamSelectionScript names each tile with this value and matches it against sprite names to
	/// find the tile's image.
	/// </summary>
	public string GetTeamStoreName( SpacialPackID t) {
		switch (t)
		{
		case SpacialPackID.RemoveAds :
			return "removeAds";
		case SpacialPackID.AUSTRALIA :
			return "AUS";
		case SpacialPackID.BANGLADESH :
			return "BAN";
		case SpacialPackID.ENGLAND :
			return "ENG";
		case SpacialPackID.INDIA :
			return "IND";
		case SpacialPackID.NEWZEALAND :
			return "NZ";
		case SpacialPackID.PAKISTAN :
			return "PAK";
		case SpacialPackID.SOUTHAFRICA :
			return "SA";
		case SpacialPackID.SRILANKA :
			return "SL";
		case SpacialPackID.KRI :
			return "KRI";
		case SpacialPackID.GHA :
			return "GHA";
		case SpacialPackID.DRE :
			return "DRE";
		case SpacialPackID.GAB :
			return "GAB";
		case SpacialPackID.DAB :
			return "DAB";	
		case SpacialPackID.COIN2:
			return "coinPackx200";
		case SpacialPackID.COIN3:
			return "coinPackx1500";
		case SpacialPackID.COIN4:
			return "coinPackx4000";
		case SpacialPackID.COIN5:
			return "coinPackx10000";
		case SpacialPackID.DIVE2:
			return "divePackx5";
		case SpacialPackID.DIVE3:
			return "divePackx10";
		case SpacialPackID.DIVE5:
			return "divePackx20";
		default :
			return "YOU";
		}
	}

	/// <summary>
	/// Holds the value last set by SetTeamMatchData or LoadFieldingSide, and is null before either
	/// runs.
	/// </summary>
	public string GetCurrentTeamNames()
	{
		return stringTeamName;
	}

	/// <summary>
	/// Names of sprite sheets under Resources/Teams. Unlisted ids load "sheetIN1".
	/// </summary>
	public string GetTeamSpriteSheet( SpacialPackID t) {
		switch (t)
		{
			case SpacialPackID.AUSTRALIA :
				return "sheetAU1";
			case SpacialPackID.BANGLADESH :
				return "sheetBN1";
			case SpacialPackID.ENGLAND :
				return "sheetEN1";
			case SpacialPackID.INDIA :
				return "sheetIN1";
			case SpacialPackID.NEWZEALAND :
				return "sheetNZ1";
			case SpacialPackID.PAKISTAN :
				return "sheetPK1";
			case SpacialPackID.SOUTHAFRICA :
				return "sheetSA1";
			case SpacialPackID.SRILANKA :
				return "sheetSL1";
			case SpacialPackID.KRI :
				return "sheetKrishh1";
			case SpacialPackID.GHA :
				return "sheetGhajini1";
			case SpacialPackID.DRE :
				return "sheetDress1";
			case SpacialPackID.GAB :
				return "sheetGabbar1";
			case SpacialPackID.DAB :
				return "sheetDabangg1";	
			default :
				return"sheetIN1";
		}
	}

	/// <summary>
	/// Group 1 saves both the current and old batting keys and moves oldTeamId. Other groups save
	/// only the current key, so later packs keep pairing with the same earlier team. ClearMemory
	/// runs after the new arrays replace the old ones, so the previous sheets can be unloaded 2 s
	/// later.
	/// </summary>
	public void SelectBatsmenTeam(SpacialPackID t) {
		if (GetSpacialPackID_ForMainMenuName (t) == 1) {
			listBatsmen = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (t));
			batsman1.LoadList (false);
			batsman2.LoadList (false);
			ClearMemory ();
			currentBattingTeam = t;
			StoreBatsmenTeam ();
			StoreOldBatsmenTeam ();
			oldTeamId = t;
		} else {
			// oldTeamId is read before anything can change it.
			oldBatsmenList = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (oldTeamId));
			listBatsmen = Resources.LoadAll<Sprite> ("Teams/" + GetTeamSpriteSheet (t));
			batsman1.LoadList (false);
			batsman2.LoadList (true);
			ClearMemory ();
			currentBattingTeam = t;
			StoreBatsmenTeam ();
		}	
	}

	public Sprite[] getBatsmenList(){
		return listBatsmen;
	}

	public Sprite[] getOldBatsmenList() {
		return oldBatsmenList;
	}

	public Sprite[] getFielderList(){
		return listFielders;
	}

	/// <summary>
	/// Defaults on first run: batting and old batting 2 (BANGLADESH), fielding 3 (KRI).
	/// </summary>
	public SpacialPackID GetStoredBatsmen () {
		int c = PlayerPrefs.GetInt ("currentBattingTeam", 2);
		return GetBatsmenTeamId (c);
	}

	public SpacialPackID GetStoredFieldmen () {
		int c = PlayerPrefs.GetInt ("currentFieldingTeam", 3);
		return GetBatsmenTeamId (c);
	}

	public SpacialPackID GetOldTeamBatsmen () {
		int c = PlayerPrefs.GetInt ("currentOldBattingTeam", 2);
		return GetBatsmenTeamId (c);
	}

	/// <summary>
	/// Uses storage numbering, which differs from GetTeamNumber. For example, 3 yields KRI here but
	/// ENGLAND there. Any number outside 1 to 14 yields AUSTRALIA.
	/// </summary>
	public SpacialPackID GetBatsmenTeamId (int c) {
		switch (c) 
		{
		case 1:
			return SpacialPackID.AUSTRALIA;
		case 2:
			return SpacialPackID.BANGLADESH;
		case 3:
			return SpacialPackID.KRI;
		case 4:
			return SpacialPackID.GHA;
		case 5:
			return SpacialPackID.DRE;
		case 6:
			return SpacialPackID.GAB;
		case 7:
			return SpacialPackID.DAB;
		case 8:
			return SpacialPackID.RemoveAds;
		case 9:
			return SpacialPackID.ENGLAND;
		case 10:
			return SpacialPackID.INDIA;
		case 11:
			return SpacialPackID.NEWZEALAND;
		case 12:
			return SpacialPackID.PAKISTAN;
		case 13:
			return SpacialPackID.SOUTHAFRICA;
		case 14:
			return SpacialPackID.SRILANKA;
		default:
			return SpacialPackID.AUSTRALIA;
		}
	}

	public string GetTeamName(SpacialPackID t){
		switch (t)
		{
		case SpacialPackID.AUSTRALIA :
			return "AUSTRALIA";
		case SpacialPackID.BANGLADESH :
			return "BANGLADESH";
		case SpacialPackID.ENGLAND :
			return "ENGLAND";
		case SpacialPackID.INDIA :
			return "INDIA";
		case SpacialPackID.NEWZEALAND :
			return "NEWZEALAND";
		case SpacialPackID.PAKISTAN :
			return "PAKISTAN";
		case SpacialPackID.SOUTHAFRICA :
			return "SOUTHAFRICA";
		case SpacialPackID.SRILANKA :
			return "SRILANKA";
		case SpacialPackID.KRI :
			return "KKRUSH JR.";
		case SpacialPackID.GHA :
			return "BHOOLA";
		case SpacialPackID.DRE :
			return "QUEEN";
		case SpacialPackID.GAB :
			return "MR. GABBAR";
		case SpacialPackID.DAB :
			return "CHULL BULL";
		case SpacialPackID.COIN2:
			return "COINS";
		case SpacialPackID.COIN3:
			return "COINS";
		case SpacialPackID.COIN4:
			return "COINS";
		case SpacialPackID.COIN5:
			return "COINS";
		case SpacialPackID.RemoveAds:
			return "REMOVE ADS";
		case SpacialPackID.DIVE2:
			return "DIVES";
		case SpacialPackID.DIVE3:
			return "DIVES";
		case SpacialPackID.DIVE5:
			return "DIVES";
		default :
			return "INDIA";
		}
	}

	void StoreBatsmenTeam(){
		int c2 = GetBatsmenTeamNumber (currentBattingTeam);
		PlayerPrefs.SetInt ("currentBattingTeam",c2);
		// Save writes the preference to disk right away, rather than waiting for the application
		// to quit.
		PlayerPrefs.Save ();
	}

	void StoreOldBatsmenTeam() {
		// Copies currentBattingTeam, so it must run after that field has been assigned.
		int c2 = GetBatsmenTeamNumber (currentBattingTeam);
		PlayerPrefs.SetInt ("currentOldBattingTeam",c2);
		PlayerPrefs.Save ();
	}

	void StoreFieldingTeam(){
		int c2 = GetBatsmenTeamNumber (currentFieldingTeam);
		PlayerPrefs.SetInt ("currentFieldingTeam",c2);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Inverse of GetBatsmenTeamId; for example, BANGLADESH gives 2. Unmapped ids such as the coin
	/// packs store 1, which reads back as AUSTRALIA.
	/// </summary>
	public int GetBatsmenTeamNumber(SpacialPackID cb) {
		int c = 0;
		switch (cb) 
		{
		case SpacialPackID.AUSTRALIA:
			c = 1;
			break;
		case SpacialPackID.BANGLADESH:
			c = 2;
			break;
		case SpacialPackID.KRI:
			c = 3;
			break;
		case SpacialPackID.GHA:
			c = 4;
			break;
		case SpacialPackID.DRE:
			c = 5;
			break;
		case SpacialPackID.GAB:
			c = 6;
			break;
		case SpacialPackID.DAB:
			c = 7;
			break;
		case SpacialPackID.RemoveAds:
			c = 8;
			break;
		case SpacialPackID.ENGLAND:
			c = 9;
			break;
		case SpacialPackID.INDIA:
			c = 10;
			break;
		case SpacialPackID.NEWZEALAND:
			c = 11;
			break;
		case SpacialPackID.PAKISTAN:
			c = 12;
			break;
		case SpacialPackID.SOUTHAFRICA:
			c = 13;
			break;
		case SpacialPackID.SRILANKA:
			c = 14;
			break;
		default:
			c = 1;
			break;
		}
		return c;
	}

	public SpacialPackID GetRandomFieldingTeam (int c) {
		// The integer Random.Range excludes its upper bound, so draws fall in 1 to 8. The loop
		// redraws until the draw differs from c. If c is outside 1 to 8, the first draw is kept.
		int c2 = Random.Range (1 ,9);
		while (c == c2) {
			c2 = Random.Range (1, 9);
		}
		switch (c2) 
		{
		case 1:
			return SpacialPackID.AUSTRALIA;
		case 2:
			return SpacialPackID.BANGLADESH;
		case 3:
			return SpacialPackID.ENGLAND;
		case 4:
			return SpacialPackID.INDIA;
		case 5:
			return SpacialPackID.NEWZEALAND;
		case 6:
			return SpacialPackID.PAKISTAN;
		case 7:
			return SpacialPackID.SOUTHAFRICA;
		case 8:
			return SpacialPackID.SRILANKA;
		default:
			return SpacialPackID.AUSTRALIA;
		}
	}

	/// <summary>
	/// Numbering used only for the opponent draw; ids outside the eight national sides map to 1.
	/// </summary>
	public int GetTeamNumber (SpacialPackID currentTeam) {
		switch (currentTeam) 
		{
			case SpacialPackID.AUSTRALIA:
				return 1;
			case SpacialPackID.BANGLADESH:
				return 2;
			case SpacialPackID.ENGLAND:
				return 3;
			case SpacialPackID.INDIA:
				return 4;
			case SpacialPackID.NEWZEALAND:
				return 5;
			case SpacialPackID.PAKISTAN:
				return 6;
			case SpacialPackID.SOUTHAFRICA:
				return 7;
			case SpacialPackID.SRILANKA:
				return 8;
			default:
				return 1;
		}
	}
}
