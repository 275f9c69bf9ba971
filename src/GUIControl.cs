/*
 * Routes the game's screen changes through one component. Awake pulls an interface-typed
 * controller off each assigned panel object, and the public methods show or hide screens by
 * passing bools or small integer state codes to those controllers. The level, game-over, HUD and
 * third-umpire toggles close one another, and the button handlers below combine them with the CD
 * controller's state and the PanelToggle/TogglePanel calls. Awake refills a static sprite list
 * with the store item sheets.
 */
using UnityEngine;
using System.Collections;

public class GUIControl : MonoBehaviour {


    public MainMenuDirector mainMenuDirector;

	public GameObject Hud;
	public GameObject Level;
	public GameObject Over;
	public GameObject SlidePanel;
	public GameObject CD;
	public GameObject ThirdUmpire;
	public GameObject SettingPanel;
	public GameObject Panel;
	public GameObject Gift;
	public GameObject CreditPanel;
	public GameObject Coin;
	public GameObject ScrollPanel;
	public GameObject FeedBack;
	public GameObject StoreItem;
	public GameObject ScreenSht;
	public GameObject EarnCoin;
	public GameObject SplashScreen;
	public BallControl ball;
	public Camera SecCamera;
	public GameObject DRS_ThirdUmpire;

	/// <summary>
	/// Interface views of the panel objects above, resolved once in Awake; if a panel lacks the
	/// matching component the field stays null and the first call through it throws.
	/// </summary>
	IHUDControl hudControl;
    ILevelGUIControl levelControl;
    IOverGUIControl overControl;
    ISlidePanelControl slideControl;
    ICDControl cdControl;
    IThirdUmpireControl thirdControl;
    ISettingControl settingControl;
    IPanelControl panelControl;
    IGiftControl giftControl;
    ICreditPanelControl creditPanelControl;
    IFreeTeamGift coinControl;
    IScrollControl scrollControl;
    IFeedBackControl feedbackControl;
    IStoreItemControl storeItemControl;
    IScreenShotControl screenShotControl;

    public GameObject IntroQuad;
    public TextAsset imageAsset;
    public Texture2D texture1;
    public TextAsset giftAsset;

    /// <summary>
    /// Static, so it is shared by every GUIControl instance and keeps its contents across scene
    /// loads until Awake clears it.
    /// </summary>
    public static System.Collections.Generic.List<Sprite> list = new System.Collections.Generic.List<Sprite>();

    void Awake(){
		hudControl = Hud.GetComponent<IHUDControl>();
		levelControl = Level.GetComponent<ILevelGUIControl>();
		overControl = Over.GetComponent<IOverGUIControl>();
		slideControl = SlidePanel.GetComponent<ISlidePanelControl>();
		cdControl = CD.GetComponent<ICDControl>();
		thirdControl = ThirdUmpire.GetComponent<IThirdUmpireControl>();
		settingControl = SettingPanel.GetComponent<ISettingControl>();
		panelControl = Panel.GetComponent<IPanelControl>();
		giftControl = Gift.GetComponent<IGiftControl>();
		creditPanelControl = CreditPanel.GetComponent<ICreditPanelControl>();
		coinControl = Coin.GetComponent<IFreeTeamGift>();
		scrollControl = ScrollPanel.GetComponent<IScrollControl>();
		feedbackControl = FeedBack.GetComponent<IFeedBackControl>();
		storeItemControl = StoreItem.GetComponent<IStoreItemControl>();
		screenShotControl = ScreenSht.GetComponent<IScreenShotControl>();

        // The static list outlives this component, so it is emptied before both store sheets are added.
        list.Clear();
        list.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems1"));
        list.AddRange(Resources.LoadAll<Sprite>("Store/sheetStoreItems2"));
	}


	/// <summary>
	/// ToggleHudOn gets the opposite flag to ToggleHUD. Only the true branch calls the other
	/// toggles, and it passes false to each of them, which touches only their own controller, so
	/// ToggleGameOver(true) calling ToggleHUD(false) cannot recurse back.
	/// </summary>
	public void ToggleHUD(bool em){
		hudControl.ToggleHudOn(!em);
		hudControl.ToggleHUD(em);
		if(em){
            ToggleGameOver(false, 0);
            ToggleLevel(false,1,-1,string.Empty, 0f);
            TogglePanel(false);
			thirdControl.SetState(-1);
		}
	}

	public void ShowSplash(float wt){
		SplashScreen.SetActive(true);
	}

    /// <summary>
    /// The true path turns the HUD on, closes the slide panel, game over and third umpire, and
    /// forwards the wait time, state and score. The false path still forwards the wait time before
    /// setting state -1.
    /// </summary>
    public void ToggleLevel(bool em,int st = 1,int sc = -1 ,string tm = "IND VS AUS",float waittime=0.0f){
		if(em){
			hudControl.ToggleHudOn(true);
			TogglePanel(false);
            ToggleGameOver(false, 0);
            levelControl.SetWaitTime(waittime);
            levelControl.SetState(st);
            levelControl.SetScore(sc);
            thirdControl.SetState(-1);
		}
        else
        {
            levelControl.SetWaitTime(waittime);
            levelControl.SetState(-1);
		}
	}



	/// <summary>
	/// Clears HUD, slide panel, game over and level first, then sets third-umpire state 1 for true
	/// and 2 for false.
	/// </summary>
	public void ToggleThirdUmpire(bool em){
        ToggleHUD(false);
		TogglePanel(false);
        ToggleGameOver(false, 0);
        ToggleLevel(false, 1, -1, "IND VS AUS", 0.0f);
		if(em){
			thirdControl.SetState(1);
		}
		else{
			thirdControl.SetState(2);
		}
	}

	public void TogglePanel(bool em){
		slideControl.ToggleActive(em);
	}

	public void Active_DRS_ThirdUmpire(){
		thirdControl.DRSViewAdButton();
	}

    /// <summary>
    /// On true, the game-over state is set before the score is written, and the HUD, level and
    /// third umpire are hidden in between. False only sets state -1.
    /// </summary>
    public void ToggleGameOver(bool em, int sc = 0)
    {
		if(em){

			overControl.SetState(1);
			ToggleHUD(false);
            ToggleLevel(false, 1, -1, "IND VS AUS", 0.0f);
			thirdControl.SetState(-1);
			overControl.SetScore(sc);
        }
        else
        {
			overControl.SetState(-1);
		}
    }


	public void ToggleSetting(bool em){
		settingControl.ShowSetting(em);
	}

	public void ToggleScrollPanel(bool em){
		scrollControl.ToggleActivate(em);
	}

	public void ToggleStoreItem(int n){
		storeItemControl.SetState(n);
	}

	public void TogglePrize(int n){
		coinControl.SetState(n);
	}


	public void PanelToggle(bool em){
		panelControl.ShowPanel(em);
	}
	/// <summary>
	/// Activation is applied before the state code, so the code reaches an already toggled gift
	/// panel.
	/// </summary>
	public void ToggleGift(bool em,int n){
		giftControl.ToggleActivate(em);
		giftControl.SetState(n);
	}
	public void ToggleCreditPanel(bool em){
		creditPanelControl.ShowPanel(em);
	}

	public void TakeGift(){
		giftControl.SetState(2);
	}

	public void ToggleScreenShot(int n){
		screenShotControl.SetState(n);
	}
	public void Feedbackis(){
		feedbackControl.SetState(1);
	}

	public void ToggleFeedback(bool em){
		feedbackControl.Set(em);
	}
	//Settings btn

	public void Mute(bool em){
		settingControl.ToggleMute(em);
	}
	
	public void Shake(bool em){
		settingControl.ToggleShake(em);
	}
	
	public void Dive(bool em){
		settingControl.ToggleDive(em);
	}
	
	public void Toggle(bool em){
		settingControl.ToggleButton(em);
	}


	public void AndroidBackButton_OnPlayButton(){
		hudControl.ActiveIt();
	}

	public void DeActiveSettingButton(){
		scrollControl.Deactive_SettingButton();
	}

	// Button Function..............

	public void ShowStartAnimation(float t){
		ball.ShowBall(true);
		ball.setPos(new Vector3(0f,0f,0f));
		ball.MoveToPos(new Vector3(10,3, 0.0f),4.0f , 40f, MoveType.Down);
		SplashScreen.SetActive(false);
		IntroQuad.SetActive(false);
        ToggleLevel(false,1,-1,"IND VS AUS", 0.0f);
        ToggleHUD(false);
        ToggleGameOver(false, 0);
        TogglePanel(false);
		cdControl.SetState(-1);
		thirdControl.SetState(-1);
		StartCoroutine(StopStartAnimation(t));
	}

	void IntroMusic(){
		SoundControl.instance.PlayClip(SoundList.IntroFX);
	}


	
	/// <summary>
	/// Unity's overloaded null check treats a destroyed camera as null, so a second run skips the
	/// Destroy and still sets CD state 1.
	/// </summary>
	IEnumerator StopStartAnimation(float t){
		yield return new WaitForSeconds(t);
		ball.ShowBall(false);
		IntroQuad.SetActive(false);
        ToggleLevel(false, 1, -1, "IND VS AUS");
		yield return new WaitForSeconds(1f);
		if(SecCamera != null){
			Destroy(SecCamera.gameObject);
		}
		cdControl.SetState(1);
	}

	void ShowCD(){
		if(SecCamera != null){
			Destroy(SecCamera.gameObject);
		}
		cdControl.SetState(1);
	}


	public void SwitchCD(int n){
		cdControl.SetState(n);
	}
	//Store..............
	public void StoreItemPlay(){
		ToggleStoreItem(3);
	}
	
	
	/// <summary>
	/// Sets store item state 2 and reopens the scroll panel in the same step.
	/// </summary>
	public void StoreItemBack(){
		ToggleStoreItem(2);
		ToggleScrollPanel(true);
	}

	//Non Static button method
	
	public void SettingButton(){
		EarnDisable();
		PanelToggle(true);
		TogglePanel(false);
		ToggleSetting(true);
		SwitchCD(-1);
	}
	public void SettingPlay(){
		settingControl.PlaySetting(false);
	}
	
	/// <summary>
	/// Also closes the credit panel, so the same back path works from settings or credits.
	/// </summary>
	public void BackButton(){
		SwitchCD(1);
		PanelToggle (false);
		ToggleSetting(false);
		ToggleCreditPanel(false);
		GST.instance.ShowPanel();
	}

	public void UI_CreditBackButton(){
		ToggleSetting(true);
		ToggleCreditPanel(false);
		SwitchCD(-1);
	}

	public void UI_GiftButton(){
		EarnDisable();
		PanelToggle(true);
		TogglePanel(false);
		SwitchCD (-1) ;
		ToggleGift(true,1);
	}
	
	public void StoreButton(){
		// The store does not open while the back-button state is GAME_PLAY.
		if(AndroidBackButton.instance.CurrentState  != AndroidBackButton.GAME_PLAY){
			ToggleScrollPanel(true);
			PanelToggle(true);
			SwitchCD(2);
			ToggleHUD(false);
			levelControl.KillAllTap();
		}
	}
	
	public void PrizeButton(){
		EarnDisable();
		PanelToggle(true);
		TogglePanel(false);
		SwitchCD(2);
		TogglePrize(1);
	}
	
	public void ResetButton(){
		PanelToggle (false);
		TutorialControl.instance.IsReseting();
		ToggleSetting(false);
	}
	
	public void TakeGiftButton(){
		TakeGift();
	}
	
	/// <summary>
	/// Same steps as BackGiftButton, plus GST.instance.ShowPanel.
	/// </summary>
	public void PlayGiftButton(){
		PanelToggle(false);
		SwitchCD(1);
		ToggleGift(false,-1);
		TogglePrize(-1);
		GST.instance.ShowPanel();
	}
	
	public void BackGiftButton(){
		PanelToggle(false);
		SwitchCD(1);
		ToggleGift(false,-1);
		TogglePrize(-1);
	}
	
	public void FeedBackButton(){
		// Opens the device mail composer through a mailto URL, then logs an analytics event with
		// value 1.
		Application.OpenURL("mailto:support@dorrerix.com?subject=SPRINT CRICKET | FEEDBACK");
		Analytics.instance.SendEvent(AnalKeys.Feedback,1);
	}
	
	public void FeedBackYes(){
		ToggleFeedback(true);
	}
	
	public void FeedBackNo(){
		ToggleFeedback(false);
	}
	
	public void CreditButton(){
		ToggleSetting(false);
		ToggleCreditPanel(true);
		SwitchCD(-1);
	}

	public void TossButton(){
		TogglePrize(2);
	}
	
	/// <summary>
	/// Deactivates the Panel object directly instead of going through PanelToggle.
	/// </summary>
	public void DeactivateStoreObject(){
		Panel.SetActive(false);
		scrollControl.DeactiveYourself();
	}
	
	public void StoreBackButton(){
		ToggleScrollPanel(false);
		PanelToggle(false);
		SwitchCD(1);
	}
	
	public void CoinButton(){
		PanelToggle(true);
		SwitchCD(2);
		TogglePrize(3);
	}

	/// <summary>
	/// Mute and shake handlers update the settings UI and the game-side switch with the same flag.
	/// Dive only updates the settings UI.
	/// </summary>
	public void MuteOff(){
		
		Mute(false);
		SoundControl.instance.ToggleAudioSource(false);
	}
	
	public void MuteOn(){
		Mute(true);
		SoundControl.instance.ToggleAudioSource(true);
	}
	
	public void ShakeOff(){
		Shake(false);
		BatsmanInput.ToggleGlobalShake(false);
	}
	
	public void ShakeOn(){
		Shake(true);
		BatsmanInput.ToggleGlobalShake(true);
	}
	
	public void DiveOff(){
		Dive(false);
	}
	
	public void DiveOn(){
		Dive(true);
	}
	/// <summary>
	/// LEFT passes false and RIGHT passes true to the settings toggle.
	/// </summary>
	public void ToggleLEFT(){
		Toggle(false);
	}
	public void ToggleRIGHT(){
		Toggle(true);
	}

	public void WinPrizeBackButton(){
		PanelToggle(false);
		SwitchCD(1);
		GST.instance.ShowPanel();
		TogglePrize(-1);
	}

	public void AdButton(){
		TogglePanel(false);
	}

	public void RateButton(){
		Application.OpenURL ("market://details?id=com.dallarix.sprintcricket");
	}

	public void EarnDisable(){
		EarnCoin.SetActive(false);
	}

	public void UI_GameOverShare(){
		
		Texture2D pic = new Texture2D(2,2);
		pic.LoadImage(imageAsset.bytes);
		
		string url = string.Empty;
		url = "http://bit.ly/sprintcricket";
	}
	
	public void UI_GiftShare(){
		
		Texture2D pic = new Texture2D(2,2);
		pic.LoadImage(giftAsset.bytes);
		
		string url = string.Empty;
		url = "http://bit.ly/sprintcricket";
	}
}
