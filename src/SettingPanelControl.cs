/*
 * Drives the settings panel. Start reads four saved PlayerPrefs flags and shows the matching
 * on/off image pair for each one. ShowSetting slides the panel in or out by tweening its
 * RectTransform pivot with DOTween. On the way in, it also updates the shared AndroidBackButton
 * state so that only one of the two back buttons is shown. PlaySetting(true) hides the main menu
 * objects before the panel enters, and ExitAnimation brings them back after the slide-out.
 * ToggleMute and ToggleShake save their choice at once, while ToggleDive and ToggleButton only
 * swap images.
 */
using UnityEngine;
using DG.Tweening;

public class SettingPanelControl : MonoBehaviour, ISettingControl {

	public GameObject MuteON;

	public GameObject MuteOFF;
	
	public GameObject DiveON;

	public GameObject DiveOFF;

	public GameObject ShakeON;

	public GameObject ShakeOFF;

	public GameObject ToggleON;

	public GameObject ToggleOFF;

	public GameObject BackOver;

	public GameObject BackPlay;

	public GameObject Hud;

	public GameObject StoreButton;

	public GameObject LeaderButton;

	public GameObject PlayButton;

	public GameObject Cd;

	public GameObject SettingButton;

	public GameObject Panel;

	public GameObject ObjectiveButton;

	private RectTransform rect;

	/// <summary>
	/// Mirrors the saved "ShakeOn" value: 0 after ToggleShake(true), 1 after ToggleShake(false).
	/// </summary>
	private int sixState;

	/// <summary>
	/// Holds the "DiveButtonActive" value read in Start, which defaults to 1 when the key is
	/// absent.
	/// </summary>
	private int swipeState;

	void OnEnable()
	{

	}

	// Use this for initialization
	void Start () {
		rect = gameObject.GetComponent<RectTransform>();

		// "LeftRight" at 0 (also the default) maps to ToggleButton(true), and any other value maps
		// to false.
		int state = PlayerPrefs.GetInt("LeftRight", 0);
		if(state == 0)
		{
			ToggleButton(true);
		}
		else
		{
			ToggleButton(false);
		}

		// The mute and shake calls in Start write the value they just read back to PlayerPrefs, so
		// the saved state is unchanged.
		sixState = PlayerPrefs.GetInt("ShakeOn", 0);
		if(sixState == 0)
		{
			ToggleShake(true);
		}
		else
		{
			ToggleShake(false);
		}

		// ToggleDive saves nothing, so this key is only read here and a missing key shows the
		// dive-on images.
		swipeState = PlayerPrefs.GetInt("DiveButtonActive", 1);
		if(swipeState == 1)
		{
			ToggleDive(true);
		}
		else
		{
			ToggleDive(false);
		}


		if(PlayerPrefs.GetInt("MuteCheckPrefs", 0) == 0)
			ToggleMute(false);
		else
			ToggleMute(true);
	}

	public void ShowSetting(bool em)
	{
		if(em)
			ShowEntryAnimations();
		else
			ExitAnimation();
	}

void ExitAnimation()
	{
		// Moves pivot X from wherever it is to -100 over 0.2 s at linear speed, which carries the
		// panel off to the side. The pivot is reset to the center only after the object is
		// deactivated, so the next entry starts from a known pivot.
		rect = gameObject.GetComponent<RectTransform>();
		rect.DOPivotX(-100, 0.2f).SetEase(Ease.Linear).OnComplete(delegate {

			gameObject.SetActive(false);
			rect.pivot = new Vector2(0.5f,0.5f);
			// Only from the MAIN_MENU state are the main menu buttons brought back that
			// PlaySetting(true) hid.
			if(AndroidBackButton.instance.CurrentState == AndroidBackButton.MAIN_MENU)
			{
						Cd.SetActive(true);
						StoreButton.SetActive(true);
						LeaderButton.SetActive(true);
						SettingButton.SetActive(true);
						PlayButton.SetActive(true);
			}



		});
	}

	void ShowEntryAnimations()
	{

		// Both back buttons are hidden first. A back-button state outside the four listed leaves
		// both hidden and the state unchanged.
		BackOver.SetActive(false);
		BackPlay.SetActive(false);

		if(AndroidBackButton.instance.CurrentState == AndroidBackButton.MAIN_MENU)
		{
			BackPlay.SetActive(true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_PLAY;
		}
		else if(AndroidBackButton.instance.CurrentState == AndroidBackButton.GAME_OVER)
		{
			BackOver.SetActive(true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_OVER;
		}
		else if(AndroidBackButton.instance.CurrentState == AndroidBackButton.CREDITS)
		{
			BackOver.SetActive(true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_OVER;
		}
		else if(AndroidBackButton.instance.CurrentState == AndroidBackButton.GAME_PLAY_CREDITS)
		{
			BackPlay.SetActive(true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.SETTING_PLAY;
		}

		// The object is activated before the tween starts, then the pivot jumps to -100 and eases
		// back to 0.5 over 0.2 s.
		rect = gameObject.GetComponent<RectTransform>();
		gameObject.SetActive(true);

		rect.pivot = new Vector2(-100f,0.5f);
		rect.DOPivotX(0.5f,0.2f);
		
	}

	public void PlaySetting(bool em)
	{
		if(em)
		{
			// Inside this branch em is true, so !em hides all five objects; with em false nothing
			// is touched here.
			Cd.SetActive(!em);
			StoreButton.SetActive(!em);
			LeaderButton.SetActive(!em);
			SettingButton.SetActive(!em);
			PlayButton.SetActive(!em);

		}

		ShowSetting(em);


	}

	public void ToggleMute(bool em)
	{
		int state;
		// SoundControl plays clips only while "MuteCheckPrefs" is 0, so true (muted) stores 1 and
		// shows the MuteOFF image. Save flushes the value straight away.
		if(em)
		{
			MuteON.SetActive(false);
			MuteOFF.SetActive(true);
			state = 1;
		}
		else
		{
			MuteOFF.SetActive(false);
			MuteON.SetActive(true);
			state = 0;
		}

		PlayerPrefs.SetInt("MuteCheckPrefs", state);
		PlayerPrefs.Save();
	}

	public void ToggleShake(bool em)
	{
		if(em)
		{
			ShakeON.SetActive(false);
			ShakeOFF.SetActive(true);
			sixState = 0;
		}
		else
		{
			ShakeOFF.SetActive(false);
			ShakeON.SetActive(true);
			sixState = 1;
		}

		PlayerPrefs.SetInt("ShakeOn", sixState);
		PlayerPrefs.Save();
	}

	public void ToggleDive(bool em)
	{
		// Only swaps images; neither swipeState nor "DiveButtonActive" is written.
		if(em)
		{
			DiveON.SetActive(false);
			DiveOFF.SetActive(true);
		}
		else
		{
			DiveOFF.SetActive(false);
			DiveON.SetActive(true);

		}
	}

	public void ToggleButton(bool em)
	{
		// Only swaps images; "LeftRight" is not written here.
		if(em)
		{
			ToggleON.SetActive(false);
			ToggleOFF.SetActive(true);
		}
		else
		{
			ToggleOFF.SetActive(false);
			ToggleON.SetActive(true);
		}
	}
}
