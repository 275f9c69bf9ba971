/*
 * Turns the device back key into screen-by-screen back navigation. Other scripts record which
 * screen is showing by setting CurrentState to one of the integer codes below. Each frame, Update
 * checks for the Escape key, which Unity reports for the Android back key, and hands the current
 * code to SwitchState. SwitchState closes or undoes that screen through the GUIControl found in
 * Awake and other singletons, then mostly sets the code of the screen it returns to, so repeated
 * presses walk back step by step. From the main menu, a press sends the app to the background
 * instead of quitting.
 */
using UnityEngine;
/// <summary>
/// This script controls the back button behavior in android and IOS devices
/// </summary>
public class AndroidBackButton : MonoBehaviour
{
    #region States
    /// <summary>
    /// Main State code for Refering in AndroidBackbutton Script only
    /// SwitchState taskes States as its arguments
    /// Please refer to SwitchState for more info
    /// </summary>
    
    public static AndroidBackButton instance { get; private set; }
    public const int MAIN_MENU = 1;
    public const int STORE = 2;
    public const int SETTING_PLAY = 3;
    public const int GAME_PLAY = 4;
    public const int GAME_OVER = 5;
    public const int SETTING_OVER = 6;
    public const int CREDITS = 7;
    public const int SETTING_FEEDBACK = 8;
    public const int COIN_TOSS = 9;
    public const int FREE_GIFT = 10;
	public const int TEMP = 11;
    public const int FEEDBACK = 12;
    public const int SHARE_SCORE = 13;
    public const int STORE_PUSH = 14;
    public const int THIRD_UMPIRE = 15;
	public const int GAME_PLAY_CREDITS = 16;

    public GameObject SharePanel;
	public GameObject DRS;
    #endregion
    /// <summary>
    /// Looked up by the "GUI" tag in Awake. A scene with no object so tagged throws there.
    /// </summary>
    GUIControl gui;
    /// <summary>
    /// Starts at 0, which has no case in SwitchState, so the back key does nothing until some
    /// script sets a state.
    /// </summary>
    int currentState;
    public int CurrentState
    {
        get
        {
            return currentState;
        }
        set
        {
            currentState = value;
        }
    }
    void Awake()
    {
        instance = this;
        gui = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIControl>();
    }
    /// <summary>
    /// SwitchState taskes States as its arguments
    /// This uses in our game according to the Script running
    /// </summary>

    void SwitchState(int curr)
    {
        switch (curr)
        {
            case MAIN_MENU:
                // Reaches the Android activity through JNI; moveTaskToBack(true) sends the whole
                // task to the background and leaves the app running.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                bool sucess = jo.Call<bool>("moveTaskToBack", true);
                break;
            case STORE:
                gui.StoreBackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = MAIN_MENU;
                break;
            case SETTING_PLAY:
                gui.SettingPlay();
                SoundControl.instance.VolumeNormal();
                CurrentState = MAIN_MENU;
                break;
            // Neither this case nor FEEDBACK changes the state, so each further back press repeats
            // the same action, for example toggling pause on and off.
            case GAME_PLAY:
                TutorialControl.instance.TogglePause();
                break;
            case GAME_OVER:
				// Sets the game state to GAME_START and clears the streak before closing the
				// game-over screen; afterwards the back state goes to MAIN_MENU.
				GST.instance.CurrentState = GST.GAME_START;
                GST.instance.StreakToZero();
                GST.instance.GameOverScreenDone();
                gui.AndroidBackButton_OnPlayButton();
                gui.EarnDisable();
                CurrentState = MAIN_MENU;
                break;
            case SETTING_OVER:
                // Settings opened from the game-over screen fall back to GAME_OVER, not MAIN_MENU
                // as in the SETTING_PLAY case.
                gui.BackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case CREDITS:
                gui.UI_CreditBackButton();
                CurrentState = SETTING_OVER;
                break;
            case COIN_TOSS:
                gui.WinPrizeBackButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case FREE_GIFT:
                gui.PlayGiftButton();
                SoundControl.instance.VolumeNormal();
                CurrentState = GAME_OVER;
                break;
            case FEEDBACK:
                gui.FeedBackNo();
                break;
            case SHARE_SCORE:
                SharePanel.SetActive(false);
                CurrentState = GAME_OVER;
                break;
            case STORE_PUSH:
                StorePushControl.instance.Closebutton();
                CurrentState = GAME_OVER;
                break;
            case THIRD_UMPIRE:
                // Moves to TEMP, which, like SETTING_FEEDBACK, has no case, so further back
                // presses are ignored until another script sets a new state.
                DRS.GetComponent<DRSControl>().CloseButton();
                CurrentState = TEMP;
                break;
			case GAME_PLAY_CREDITS:
				// Credits opened from in-game settings return to SETTING_PLAY, while the CREDITS
				// case returns to SETTING_OVER.
				gui.UI_CreditBackButton();
				CurrentState = SETTING_PLAY;
				break;
        }//switch

    }//func

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            SwitchState(currentState);

    }//update
}//class
