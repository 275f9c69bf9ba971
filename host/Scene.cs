// The game's scene, built in code the way the Unity scene file held it: every object the scripts look up or hold,
// with its tag, active state, components and inspector values; the prefabs and placeholder sprites the scripts load;
// and each button's persistent listeners. Objects are named after the field that holds them, else after their handler.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in one pass. Build must run once: everything is made between Engine.BeginLoad
/// and Engine.EndLoad, and every reference a script needs is set before EndLoad. The small helpers
/// (Obj, Add, Img, Txt, Btn, Wire, Loading, Scroll) make the objects, and Fill uses reflection to
/// make whatever public fields are still unset. Fill skips fields that already hold a value, so
/// order matters. Set the fields you want wired by hand, or created under a particular parent,
/// before the broader Fill call on that component.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The GUI canvas and the TeamPrefab icon are both placed at (Width / 2, Height / 2), which is
	/// (360, 640), the screen centre.
	/// </summary>
	public const int Width = 720, Height = 1280;

	/// <summary>
	/// Every sheet here gets all seven TeamSprites registered under "Teams/" plus the sheet name,
	/// which makes 13 × 7 = 91 registrations.
	/// </summary>
	static readonly string[] TeamSheets = { "sheetAU1", "sheetBN1", "sheetEN1", "sheetIN1", "sheetNZ1", "sheetPK1", "sheetSA1", "sheetSL1", "sheetKrishh1", "sheetGhajini1", "sheetDress1", "sheetGabbar1", "sheetDabangg1" };
	/// <summary>
	/// Sprite names registered once per team sheet. They are blank sprites that carry only these
	/// names.
	/// </summary>
	static readonly string[] TeamSprites = { "Bowler_Pose1", "Batsman_0", "Batsman_1", "Batsman_2", "Batsman_3", "Batsman_19", "Keeper_0" };
	/// <summary>
	/// All 21 names are registered under the single path "Store/sheetStoreItems1".
	/// </summary>
	static readonly string[] StoreSprites = { "AUS", "BAN", "ENG", "IND", "NZ", "PAK", "SA", "SL", "KRI", "GHA", "DRE", "GAB", "DAB", "coinPackx200", "coinPackx1500", "coinPackx4000", "coinPackx10000", "divePackx5", "divePackx10", "divePackx20", "removeAds" };
	/// <summary>
	/// All six names are registered under "Store/sheetStoreItems2".
	/// </summary>
	static readonly string[] LogoSprites = { "HYD", "CHE", "NAM", "KOL", "UAE", "PUN" };

	// Builds the whole scene; EndLoad then runs Awake and OnEnable of the active objects.
	public static void Build()
	{
		// Opens the load that EndLoad closes. Everything below is created in between, so all the
		// wiring is done before any script's Awake runs.
		Engine.BeginLoad();
		// Registers sprites and prefabs first. The prefabs are themselves objects made with Obj,
		// so they are created inside this load too.
		Assets();

		// Managers
		var back = Add<AndroidBackButton>("AndroidBackButton");
		// The stress table has eight rows. Its SR range rises by 0.1 per row, and the ball counts
		// rise by one every three rows through integer division.
		var gst = Add<GST>("GST");
		gst.stressTable = new StressData[8];
		for (int row = 0; row < 8; row++)
			gst.stressTable[row] = new StressData { minSR = 1f + 0.1f * row, maxSR = 1.3f + 0.1f * row, minBalls = 3 + row / 3, maxBalls = 5 + row / 3, minExtra = 1, maxExtra = 3 };
		Add<LevelGenerator>("LevelGenerator");
		var teams = Add<TeamHandler>("TeamHandler");
		// The TeamDataManager sits on the TeamHandler's own object. The store's TeamGen later gets
		// this same instance, so both read one skill array.
		var teamData = teams.dataManager = teams.gameObject.AddComponent<TeamDataManager>();
		teamData.data = Skills();
		var time = Add<TimeControl>("TimeControl");
		var ads = Add<AdControl>("AdControl");
		// A root object carrying three analytics components, none of them configured here.
		Obj("Analytics", null, typeof(Analytics), typeof(GoogleAnalyticsV3), typeof(AnalyticsManager));
		Add<AchievementsDirector>("AchievementsDirector");
		var board = Add<LeaderboardDirector>("LeaderboardDirector");
		Add<Notify>("Notify");
		// The SoundControl object gets an AudioSource from the component list, and a second
		// AudioSource is added and handed to source2.
		var sound = Obj("SoundControl", null, typeof(AudioSource), typeof(SoundControl)).GetComponent<SoundControl>();
		sound.source2 = sound.gameObject.AddComponent<AudioSource>();
		var tutorial = Add<TutorialControl>("TutorialControl");
		// The three objective components share one object. Only ObjectiveScript is kept;
		// SaveObjectiveData and ObjectiveTimer are fetched with GetComponent further down.
		var objectives = Obj("ObjectiveScript", null, typeof(SaveObjectiveData), typeof(ObjectiveTimer), typeof(ObjectiveScript)).GetComponent<ObjectiveScript>();
		Objectives(objectives);

		// World: camera, ball, players, field
		var camera = Obj("Main Camera", null, typeof(Camera), typeof(CameraMovement), typeof(CameraScript), typeof(BoxCollider)).GetComponent<CameraScript>();
		// Setting tag on a component sets it on that component's GameObject. The same holds for
		// every tag assignment below.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 6.16f, 6.85f);
		camera.initialPosition = new Vector3(0, 6.3f, -0.38f);
		camera.moveSpeed = 10;
		camera.sp = 85;
		camera.sp2 = 7;
		// The ball is a sprite with a sphere collider of radius 0.05, tagged "Ball".
		var ball = Obj("Ball", null, typeof(SpriteRenderer), typeof(BallControl), typeof(SphereCollider)).GetComponent<BallControl>();
		ball.GetComponent<SpriteRenderer>().sprite = Sprite("Ball");
		ball.tag = "Ball";
		ball.GetComponent<SphereCollider>().radius = 0.05f;
		// The batting end at +z, the bowler's at -z, the pitch symmetric about z = 0.
		var striker = Batsman("Batsman1", new Vector3(0.2f, 0.12f, 2));
		// Only Batsman1 is the striker. Its OnShake and OnSwipe handlers are the ones the HUD's
		// six and dive buttons call.
		striker.striker = true;
		Batsman("Batsman2", new Vector3(-0.2f, 0.12f, -2));
		// end = 1 gives Crease1 at z = 2 (the striker's end) and end = -1 gives Crease2 at z = -2.
		// Both creases know both batsmen by name, and those names equal the batsmen's tags.
		foreach (int end in new[] { 1, -1 })
		{
			var crease = Obj("Crease" + (end > 0 ? 1 : 2), null, typeof(BoxCollider), typeof(CreaseScript));
			crease.transform.position = new Vector3(0, 0, end * 2);
			crease.GetComponent<CreaseScript>().batsman1Name = "Batsman1";
			crease.GetComponent<CreaseScript>().batsman2Name = "Batsman2";
		}
		Obj("Pitch", null, typeof(MeshRenderer), typeof(SwitchShadow), typeof(NewBehaviourScript));
		// Glow sits on a "Creases" object with the two glow meshes as children. These are separate
		// from the Crease1 and Crease2 collider objects above.
		var glow = Add<Glow>("Creases");
		Obj("Crease1Glow", glow.transform, typeof(MeshRenderer));
		Obj("Crease2Glow", glow.transform, typeof(MeshRenderer));
		var stumps = Add<StumpAnim>("Stumps");
		Obj("StumpsNormal1", stumps.transform, typeof(Animator));
		Obj("StumpsNormal2", stumps.transform, typeof(Animator));
		// "Bowler" holds the Bowl script, while "Bowlerr" below holds the bowler's controller and
		// animation. BowlScript links the two.
		var bowl = Add<Bowl>("Bowler");
		bowl.tag = "Bowler";
		bowl.bowlerPos = new Vector3(0, 0.5f, -2.2f);
		bowl.batsmanPos = new Vector3(0.2f, 0.3f, 1.8f);
		// These are pairs of numbers, one per run count from one to four, each pair 1.5 above the
		// last. The overthrow pair spans 3–4, between the one- and two-run pairs.
		bowl.oneRunBall = new Vector2(2, 3);
		bowl.twoRunBall = new Vector2(3.5f, 4.5f);
		bowl.threeRunBall = new Vector2(5, 6);
		bowl.fourRunBall = new Vector2(6.5f, 7.5f);
		bowl.overThrowBall = new Vector2(3, 4);
		bowl.overThrowPercentage = 10;
		var bowler = Obj("Bowlerr", null, typeof(Animator), typeof(BowlerAnimation), typeof(BowlerMovement), typeof(BowlerControl)).GetComponent<BowlerControl>();
		bowler.tag = "Bowlerr";
		bowler.GetComponent<BowlerMovement>().speed = 4;
		// The run-up starts and idles at z = -6. throwPosition equals bowl.bowlerPos (0, 0.5,
		// -2.2), so the controller's throw point and the Bowl script's release point agree.
		bowler.initialPosition = bowler.runUpPos = new Vector3(0, 0.5f, -6);
		bowler.throwPosition = new Vector3(0, 0.5f, -2.2f);
		bowler.finalPosition = new Vector3(0, 0.5f, -1.8f);
		bowler.stumpPos = new Vector3(0.4f, 0, -2);
		bowler.actualStumpPos = new Vector3(0.2f, 0, -2);
		bowler.BowlScript = bowl;
		// Nested as Bowlerr > BowlerObject > BowlerBody, with only the innermost object carrying
		// the sprite.
		Obj("BowlerBody", Obj("BowlerObject", bowler.transform).transform, typeof(SpriteRenderer));
		var keeper = Obj("Keeper", null, typeof(KeeperAnimation), typeof(WicketKeeper));
		keeper.tag = "Keeper";
		keeper.transform.position = new Vector3(0, 0.12f, 2.6f);
		keeper.GetComponent<KeeperAnimation>().spriteName = "Keeper_";
		// spriteName is set before Fill, so Fill leaves it alone and only creates the keeper
		// animation's other unset parts.
		Fill(keeper.GetComponent<KeeperAnimation>());
		var umpire = Obj("Umpire", null, typeof(Animator), typeof(UmpireAnim));
		umpire.tag = "Umpire";
		umpire.transform.position = new Vector3(0.6f, 0.5f, -2.4f);
		var field = Add<PlaceFielders>("FieldList");
		field.tag = "FieldList";
		// "Fielder" matches the prefab path registered in Assets.
		field.fielderName = "Fielder";
		// Each quadrant gets three spots mirrored by sign. For example, Spots(-1, 1) gives (-8, 0,
		// 8), (-11, 0, 5) and (-5, 0, 11).
		field.upperLeftQuadrant = Spots(-1, 1);
		field.upperRightQuadrant = Spots(1, 1);
		field.bottomLeftQuadrant = Spots(-1, -1);
		field.bottomRightQuadrant = Spots(1, -1);
		// The four corners of a 6 × 6 square around the pitch centre.
		field.centerBox = new List<Vector3> { new Vector3(-3, 0, 3), new Vector3(3, 0, 3), new Vector3(-3, 0, -3), new Vector3(3, 0, -3) };
		var coins = Add<CoinSpawner>("CoinSpawner");
		coins.tag = "CoinSpawner";
		// Both names match prefab paths registered in Assets: "Coin" and "DivePowerUp".
		coins.coinName = "Coin";
		coins.powerUpName = "DivePowerUp";
		// Both arrays have five entries.
		coins.probabilites = new float[] { 0.3f, 0.5f, 0.5f, 0.5f, 0.5f };
		coins.diveProbs = new float[] { 0.3f, 0.3f, 0.3f, 0.3f, 0.3f };
		coins.waitTime = 0.5f;
		// A world-space TextMesh. Its HUD twin is made below, and both are hidden once wired.
		var perfect = Obj("PerfectGUI", null, typeof(TextMesh), typeof(PerfectGUI));
		perfect.GetComponent<TextMesh>().text = "PERFECT";
		perfect.transform.position = new Vector3(0, 0.1f, 0.25f);

		// GUI: the canvas, its centre at the screen centre
		var gui = Obj("GUI", null, typeof(RectTransform), typeof(GUIControl)).GetComponent<GUIControl>();
		gui.tag = "GUI";
		gst.gui = gui;
		// Children made with a parent start at the parent's origin, so every GUI element begins at
		// the screen centre.
		gui.transform.position = new Vector3(Width / 2, Height / 2, 0);
		Transform canvas = gui.transform;
		gui.ball = ball;
		// GameUI and BoardUI are empty grouping objects under the canvas.
		camera.GameUI = Obj("GameUI", canvas);
		camera.BoardUI = Obj("BoardUI", canvas);

		// Main menu: title, commentary bubbles, the button bar, the team picker, the tips ticker
		var menu = Add<MainMenuDirector>("mainMenuDirector", canvas);
		gui.mainMenuDirector = menu;
		menu.head1SpeechBubble_Image = Img("head1SpeechBubble", menu.transform);
		menu.head1SpeechBubble = menu.head1SpeechBubble_Image.gameObject;
		menu.head1Text = Txt("head1Text", menu.head1SpeechBubble.transform);
		menu.head2SpeechBubble_Image = Img("head2SpeechBubble", menu.transform);
		menu.head2SpeechBubble = menu.head2SpeechBubble_Image.gameObject;
		menu.head2Text = Txt("head2Text", menu.head2SpeechBubble.transform);
		menu.buttons = Obj("buttons", menu.transform);
		// The settings panel is created inactive. The Play, Store, Leader and Setting buttons it
		// refers to live under the menu's button bar, not under the panel.
		var settings = Add<SettingPanelControl>("SettingPanel", canvas, false);
		settings.gameObject.AddComponent<RectTransform>();
		settings.PlayButton = Btn("PlayButton", menu.buttons.transform, menu.PlayButton).gameObject;
		settings.StoreButton = Btn("StoreButton", menu.buttons.transform, gui.StoreButton).gameObject;
		settings.LeaderButton = Btn("LeaderButton", menu.buttons.transform, board.ShowLeaderBoard).gameObject;
		// The lambda captures settings, so pressing the button opens the settings panel itself.
		settings.SettingButton = Btn("SettingButton", menu.buttons.transform, () => settings.PlaySetting(true)).gameObject;
		menu.TeamSelection = Obj("TeamSelection", menu.transform);
		// The team picker is hidden at load.
		menu.TeamSelection.SetActive(false);
		// The root object "teamObject" is moved under the strip's content, and the
		// TeamSelectionScript is then given that object and the content as its touch area.
		var pickerStrip = Scroll(menu.TeamSelection.transform, Obj("teamObject"));
		var picker = menu.TeamSelection.AddComponent<TeamSelectionScript>();
		picker.teamObject = pickerStrip.items.gameObject;
		picker.touchRect = pickerStrip.content.gameObject;
		// The strip calls this after every landing, whether from a drag or from content moved by a
		// script.
		pickerStrip.onDrag = picker.OnDrag;
		picker.mainGuy = Img("mainGuy", picker.transform);
		picker.mainGuyObject = picker.mainGuy.gameObject;
		// mainGuy and mainGuyObject are already set, so Fill creates only the picker's other
		// fields.
		Fill(picker);
		// A press runs picker.PickTeamButton first and menu.ShowPlayButton second.
		Btn("PickTeamButton", picker.transform, picker.PickTeamButton, menu.ShowPlayButton);
		// Runs after the bubbles, button bar and TeamSelection are set, so those are kept and only
		// the menu's remaining fields are created.
		Fill(menu);
		Add<TickerControl>("Ticker", menu.transform);
		// StripButton sits on the button bar and is given the first three bar buttons.
		var shaker = menu.buttons.AddComponent<StripButton>();
		shaker.button1 = settings.PlayButton;
		shaker.button2 = settings.StoreButton;
		shaker.button3 = settings.LeaderButton;

		// HUD: scores, balls, the shot buttons, the pause button, the next-friend panel
		var hud = Add<HUDControl>("Hud", canvas);
		hud.tag = "HudObject";
		gui.Hud = hud.gameObject;
		time.hud = hud;
		hud.PerfectUI = perfect;
		// The HUD copy of the PERFECT text, whose HUDperfectScript follows the world TextMesh's
		// transform.
		perfect.GetComponent<PerfectGUI>().hudPerfectui = Obj("hudPerfectui", hud.transform, typeof(Text), typeof(HUDperfectScript));
		perfect.GetComponent<PerfectGUI>().hudPerfectui.GetComponent<Text>().text = "PERFECT";
		perfect.GetComponent<PerfectGUI>().hudPerfectui.GetComponent<HUDperfectScript>().perfectTextMesh = perfect.transform;
		perfect.GetComponent<PerfectGUI>().hudPerfectui.SetActive(false);
		perfect.SetActive(false);
		hud.UP2 = Img("UP2", hud.transform).gameObject;
		hud.NT = Img("NT", hud.transform).gameObject;
		hud.panel = Img("panel", hud.transform).gameObject;
		// The named Fill calls come first so each HUD text is created under the panel it belongs
		// to. ScoreTween is made inactive. The final Fill(hud) then makes every still-unset field
		// directly under the HUD.
		Fill(hud, hud.UP2.transform, false, "UpRequiredScore", "UpBallLeft");
		Fill(hud, hud.NT.transform, false, "NextTgt");
		Fill(hud, hud.panel.transform, false, "TopScore1", "SocialName");
		Fill(hud, null, true, "ScoreTween");
		Fill(hud);
		// NT is hidden only after its NextTgt child exists.
		hud.NT.SetActive(false);
		// pausebutton, sixButton and diveButton exist only because Fill(hud) created them above.
		// Wire needs a live object.
		Wire(hud.pausebutton, tutorial.TogglePause);
		Wire(hud.sixButton, striker.OnShake);
		Wire(hud.diveButton, striker.OnSwipe);
		camera.PauseButton = hud.pausebutton;

		// Level board: between balls and matches, with TAP to play
		var level = Add<LevelGUIControl>("Level", canvas, false);
		gui.Level = level.gameObject;
		teams.levelGUI = level;
		level.BonusPoint = Obj("BonusPoint", level.transform, typeof(Text), typeof(BonusStreak));
		// The streak script writes to the Text on its own object.
		level.BonusPoint.GetComponent<BonusStreak>().streak = level.BonusPoint.GetComponent<Text>();
		level.BonusPoint.SetActive(false);
		level.BonusCoin = Obj("BonusCoin", level.transform, typeof(Text), typeof(BonusCoinTween));
		level.BonusCoin.GetComponent<Text>().text = "+2";
		level.BonusCoin.GetComponent<BonusCoinTween>().coin = Img("coin", level.BonusCoin.transform);
		level.BonusCoin.SetActive(false);
		// time.Score and time.ScoreText live on the level board, so they are shown only with it.
		time.Score = Obj("Score", level.transform);
		time.ScoreText = Txt("ScoreText", time.Score.transform);
		var missions = objectives.GetComponent<SaveObjectiveData>();
		Transform missionPanel = Img("Missions", level.transform).transform;
		// Three mission lines, one reward line, a claim button and the timer text share one panel.
		missions.MissionText = new[] { Txt("MissionText1", missionPanel), Txt("MissionText2", missionPanel), Txt("MissionText3", missionPanel) };
		missions.RewardText = Txt("RewardText", missionPanel);
		Btn("ClaimReward", missionPanel, missions.ClaimReward);
		objectives.GetComponent<ObjectiveTimer>().objectiveTimerText = Txt("objectiveTimerText", missionPanel);
		level.SignIn = Img("SignIn", level.transform).gameObject;
		// A press runs level.SignInHere, then the leaderboard's SignIn.
		Btn("SignInHere", level.SignIn.transform, level.SignInHere, board.SignIn);
		Btn("ResumeSequence", level.SignIn.transform, level.ResumeSequence);
		// These four are created inactive first so their named children below can be made under
		// them. The last Fill creates every other unset level field, also inactive, including
		// TapButton, FingerPoint, YouWon and One.
		Fill(level, null, true, "TeamQuad", "Quad1", "NextMatchMainObject", "WinStreaktext");
		Fill(level, level.TeamQuad.transform, false, "team1NameMesh", "team1ScoreMesh", "vs", "team2NameMesh", "team2ScoreMesh");
		Fill(level, level.Quad1.transform, false, "ballsLeftMesh", "WicketLeftText");
		Fill(level, level.NextMatchMainObject.transform, false, "spacialPlayerTextMesh");
		Fill(level, level.WinStreaktext.transform, false, "WinNum");
		Fill(level, null, true);
		// Wire returns the button, so ButtonJump is added to the same object. The tap sets the
		// game state to 3.
		Wire(level.TapButton, () => gst.SetState(3)).gameObject.AddComponent<ButtonJump>();
		level.FingerPoint.AddComponent<Jump>();
		level.YouWon.AddComponent<JustTween>();
		level.One.AddComponent<Blink>();
		// SignIn is hidden after its two buttons exist.
		level.SignIn.SetActive(false);

		// Game over: the score board, the share prompt, the try-a-team offer, the rating prompt
		var over = Add<GameOverGUIControl>("Over", canvas);
		gui.Over = over.gameObject;
		// "You lose" stays up until the game-over menu has opened, so a prompt comes over that menu.
		over.youLoseTime = 4;
		Fill(over, null, true, "Over1", "Over2", "Streak", "Score", "YouLose");
		over.TopScore = Obj("TopScore", over.transform, typeof(TextMesh));
		over.TopScore.SetActive(false);
		// ActualScore and WinStreak are placed under the Score and Streak objects that Fill just
		// created.
		over.ActualScore = Obj("ActualScore", over.Score.transform, typeof(TextMesh));
		over.WinStreak = Obj("WinStreak", over.Streak.transform, typeof(TextMesh)).GetComponent<TextMesh>();
		var share = Obj("ShareScreen", over.transform, typeof(Image), typeof(SharePanelControl));
		// One share panel is held by both the game-over screen and the back-button handler.
		over.ShareScreen = back.SharePanel = share;
		over.UpText = Txt("UpText", share.transform);
		over.DownText = Txt("DownText", share.transform);
		// The share button asks gui for a screenshot with argument 1.
		share.GetComponent<SharePanelControl>().ShareButton = Btn("ShareButton", share.transform, () => gui.ToggleScreenShot(1)).gameObject;
		Btn("CloseButton", share.transform, share.GetComponent<SharePanelControl>().CloseButton);
		share.SetActive(false);
		// The store push panel and its item are both inactive. The item keeps a reference back to
		// its panel.
		var push = Add<StorePushControl>("StorePushScreen", over.transform, false);
		over.StorePushScreen = push.gameObject;
		var pushItem = Add<StorePushItem>("StoreItmePush", push.transform, false);
		push.StoreItmePush = pushItem.gameObject;
		pushItem.pushControl = push;
		Fill(pushItem, null, true);
		Btn("PlayButton", pushItem.transform, pushItem.PlayButton);
		// Connect and LoadingPanel are the same hidden loading object.
		push.Connect = push.LoadingPanel = Loading("LoadingPanel", push.transform);
		// PickorBuy keeps the Button component itself, not its GameObject.
		push.PickorBuy = Btn("PickorBuy", push.transform, push.PlayPickClicked);
		Btn("Closebutton", push.transform, push.Closebutton);
		Fill(push);
		var feedback = Add<FeedBackControl>("FeedBack", canvas, false);
		gui.FeedBack = feedback.gameObject;
		over.Feedback = feedback;
		feedback.gui = gui;
		Txt("FeedBackText", feedback.transform).text = "ENJOYING THE GAME? RATE US!";
		Btn("FeedBackYes", feedback.transform, gui.FeedBackYes);
		Btn("FeedBackNo", feedback.transform, gui.FeedBackNo);
		Fill(feedback);
		// Runs after ShareScreen, StorePushScreen and Feedback are set. Only the game-over fields
		// still null are created, all inactive.
		Fill(over, null, true);

		// The slide panel with the game-over menu: home, store, settings, leaderboard, video, team and prize
		var slide = Add<SlidePanelControl>("SlidePanel", canvas, false);
		gui.SlidePanel = slide.gameObject;
		var gameMenu = Add<GameMenu>("GameOverMenu", slide.transform, false);
		slide.GameOverMenu = gameMenu.gameObject;
		gameMenu.MainMenu = Obj("MainMenu", gameMenu.transform);
		Transform items = gameMenu.MainMenu.transform;
		// Five persistent listeners run in this order: the streak reset, GameOverScreenDone, the
		// back-button play handler, hiding the panel, and finally SetState(1).
		Btn("GameOverScreenDone", items, gst.StreakToZero, gst.GameOverScreenDone, gui.AndroidBackButton_OnPlayButton, () => gst.ReallyShowPanel(false), () => gst.SetState(1));
		// This is a button that shows the game-over store push panel. It only shares that panel's
		// name.
		Btn("StorePushScreen", items, () => over.StorePushScreen.SetActive(true));
		Btn("StoreButton", items, gui.StoreButton);
		Btn("SettingButton", items, gui.SettingButton);
		Btn("LeaderButton", items, board.ShowLeaderBoard);
		gameMenu.VideoButton = Btn("VideoButton", items, ads.ShowIncentivisedVideoAdd, gameMenu.Vide).gameObject;
		gameMenu.TeamButton = Btn("TeamButton", items, gui.PrizeButton).gameObject;
		// The prize button is shared with TimeControl. The same goes for its image and timer text
		// below.
		gameMenu.PrizeButton = time.PrizeButton = Btn("PrizeButton", items, gui.UI_GiftButton, gameMenu.Prize, gui.EarnDisable).gameObject;
		gameMenu.VideoImage = Img("VideoImage", gameMenu.VideoButton.transform).gameObject;
		gameMenu.TeamImage = Img("TeamImage", gameMenu.TeamButton.transform).gameObject;
		gameMenu.PrizeImage = time.PrizeImage = Img("PrizeImage", gameMenu.PrizeButton.transform).gameObject;
		gameMenu.VideoText = Txt("VideoText", gameMenu.VideoButton.transform);
		gameMenu.TeamText = Txt("TeamText", gameMenu.TeamButton.transform);
		time.timer = Txt("timer", gameMenu.PrizeButton.transform);
		gameMenu.UpDown = Img("UpDown", gameMenu.transform).gameObject;
		gameMenu.UpDownText = Txt("UpDownText", gameMenu.UpDown.transform);
		// Every unset menu field is created inactive, Tap1 among them. Tap1 then gets ImageJump.
		Fill(gameMenu, null, true);
		gameMenu.Tap1.AddComponent<ImageJump>();
		gameMenu.UpDown.SetActive(false);

		// Coin and dive counter, the dimming panel, the six meter and the six celebration
		var counter = Add<CdControl>("CD", canvas);
		// The coin and dive counter is shared by gui and the settings panel, and also by the
		// tutorial and both objective reward panels below.
		gui.CD = settings.Cd = counter.gameObject;
		counter.Coin = Img("Coin", counter.transform).transform;
		counter.coinNumber = Txt("coinNumber", counter.Coin);
		counter.Dive = Img("Dive", counter.transform).transform;
		counter.diveNumber = Txt("diveNumber", counter.Dive);
		// The dimming panel is shared by gui, settings and the store's TeamGen, and starts hidden.
		var dim = Obj("Panel", canvas, typeof(Image), typeof(PanelControl));
		dim.GetComponent<Image>().sprite = Sprite("Panel");
		gui.Panel = settings.Panel = dim;
		dim.SetActive(false);
		camera.sixMeter = Obj("sixMeter", canvas);
		// MeterUI lives under the sixMeter object the camera holds. Its unset fields are made
		// active.
		Fill(Add<MeterUIscript>("MeterUI", camera.sixMeter.transform));
		var six = Obj("Siddhu", canvas, typeof(Image), typeof(SixSiddhu));
		camera.Siddhu = six;
		Fill(six.GetComponent<SixSiddhu>());
		six.SetActive(false);

		// Third umpire replay and the DRS offer
		var third = Obj("ThirdUmpire", canvas, typeof(MeshRenderer), typeof(ThirdUmpireControl)).GetComponent<ThirdUmpireControl>();
		gui.ThirdUmpire = third.gameObject;
		var drs = Add<DRSControl>("ThirdUmpireDRS", third.transform, false);
		// The DRS offer is inactive under the replay screen, and the back-button handler holds it
		// too.
		third.ThirdUmpireDRS = back.DRS = drs.gameObject;
		Txt("DRSText", drs.transform).text = "REVIEW?";
		drs.DRSCoinButton = Btn("DRSCoinButton", drs.transform, third.DRSCoinButton).gameObject;
		Btn("ShowIncentivisedVideoAdd", drs.transform, ads.ShowIncentivisedVideoAdd);
		Btn("CloseButton", drs.transform, drs.CloseButton);
		Fill(drs);
		// The named parts are created inactive, including a child named ThirdUmpire under the
		// object of that same name. Fill(third) then creates the rest active.
		Fill(third, null, true, "ThirdUmpire", "DecisionPending", "Review", "Out", "NotOut", "ThirdUmpireAnim");
		Fill(third);
		third.gameObject.SetActive(false);

		// Settings and credits
		settings.Hud = hud.gameObject;
		// The panel's ten toggles and back buttons are created active under the settings object,
		// so the Wire calls below find them.
		Fill(settings, null, false, "MuteON", "MuteOFF", "ShakeON", "ShakeOFF", "DiveON", "DiveOFF", "ToggleON", "ToggleOFF", "BackOver", "BackPlay");
		Wire(settings.MuteON, gui.MuteOn);
		Wire(settings.MuteOFF, gui.MuteOff);
		Wire(settings.ShakeON, gui.ShakeOn);
		Wire(settings.ShakeOFF, gui.ShakeOff);
		// Each dive or side toggle runs gui's handler first, then lets the HUD update its buttons.
		Wire(settings.DiveON, gui.DiveOn, hud.OnOffDiveButton);
		Wire(settings.DiveOFF, gui.DiveOff, hud.OnOffDiveButton);
		Wire(settings.ToggleON, gui.ToggleRIGHT, hud.ToggleLeftRight);
		Wire(settings.ToggleOFF, gui.ToggleLEFT, hud.ToggleLeftRight);
		// Each back button ends by setting the AndroidBackButton's CurrentState, after gui's own
		// handlers have run.
		Wire(settings.BackOver, gui.BackButton, () => back.CurrentState = 5);
		Wire(settings.BackPlay, gui.SettingPlay, () => gui.PanelToggle(false), () => back.CurrentState = 1);
		Btn("CreditButton", settings.transform, gui.CreditButton);
		// A reset closes the settings the way the back button shown on the panel does.
		Btn("ResetButton", settings.transform, gui.ResetButton, () => (settings.BackPlay.activeSelf ? settings.BackPlay : settings.BackOver).GetComponent<Button>().onClick.Invoke());
		Btn("FeedBackButton", settings.transform, gui.FeedBackButton);
		Btn("RateButton", settings.transform, gui.RateButton);
		// Every remaining unset settings field is created inactive.
		Fill(settings, null, true);
		var credits = Add<CreditPanelControl>("CreditPanel", canvas, false);
		gui.CreditPanel = credits.gameObject;
		// Both credit back buttons call the same gui handler.
		credits.Start_BackButton = Btn("Start_BackButton", credits.transform, gui.UI_CreditBackButton).gameObject;
		credits.Over_BackButton = Btn("Over_BackButton", credits.transform, gui.UI_CreditBackButton).gameObject;
		Btn("OpenTwitter", credits.transform, credits.OpenTwitter);

		// Free gift and the coin-toss prize
		var gift = Add<GiftControl>("Gift", canvas, false);
		gui.Gift = gift.gameObject;
		gift.FreeGift = Img("FreeGift", gift.transform).gameObject;
		gift.FreeGift.AddComponent<Animator>();
		gift.NextGift = Img("NextGift", gift.transform).gameObject;
		time.NextGift = Txt("NextGiftText", gift.NextGift.transform);
		// The gift buttons are created inactive, CoinGift active with CoinText under it, and the
		// rest by Fill(gift). The Wire calls follow because they need those objects.
		Fill(gift, null, true, "GetGiftButton", "GetGiftButton2", "GiftPlayButton", "GiftPlayButton2");
		Fill(gift, null, false, "CoinGift");
		Fill(gift, gift.CoinGift.transform, false, "CoinText");
		Fill(gift);
		Wire(gift.GetGiftButton, gui.TakeGiftButton);
		Wire(gift.GiftPlayButton, gui.PlayGiftButton);
		Wire(gift.GiftPlayButton2, gui.PlayGiftButton);
		// The coin-toss prize panel, held by gui as Coin.
		var prize = Add<FreeTeamGift>("Coin", canvas, false);
		gui.Coin = prize.gameObject;
		Fill(prize, null, true, "PrizePanel", "CoinScreen", "ResultPanel");
		Txt("PrizeText", prize.PrizePanel.transform).text = "WIN A FREE TEAM";
		Btn("CoinButton", prize.PrizePanel.transform, gui.CoinButton);
		// ImageTween is added after the prize panel exists.
		prize.PrizePanel.AddComponent<ImageTween>();
		Fill(prize, prize.CoinScreen.transform, false, "TossCoin", "PriceText");
		Btn("TossButton", prize.CoinScreen.transform, gui.TossButton);
		Fill(prize, prize.ResultPanel.transform, false, "ResultText");
		Btn("WinPrizeBackButton", prize.transform, gui.WinPrizeBackButton);
		Fill(prize);
		// The mission's team reward: a prize panel of its own, whose back button leaves the level board as it was.
		var teamReward = Add<FreeTeamGift>("canvas_teamGift", canvas, false);
		objectives.canvas_teamGift = teamReward.gameObject;
		Fill(teamReward, null, true, "PrizePanel", "CoinScreen", "ResultPanel");
		Fill(teamReward, teamReward.ResultPanel.transform, false, "ResultText");
		Btn("ObjectiveBackButton", teamReward.transform, () => teamReward.SetState(-1));
		Fill(teamReward);

		// Store: the strip of teams and packs, the unlocked-item screen
		var scroll = Add<ScrollControl>("ScrollPanel", canvas, false);
		gui.ScrollPanel = scroll.gameObject;
		// The root "TeamGen" object becomes the store strip's items, and the TeamGen script sits
		// on it.
		var storeStrip = Scroll(scroll.transform, Obj("TeamGen"));
		var store = storeStrip.items.gameObject.AddComponent<TeamGen>();
		store.touchRect = storeStrip.content.gameObject;
		storeStrip.onDrag = store.OnDrag;
		store.gui = gui;
		// The same TeamDataManager that TeamHandler holds.
		store.dataManager = teamData;
		store.mainGuy = Img("mainGuy", scroll.transform);
		store.mainGuyObject = store.mainGuy.gameObject;
		store.LoadingPnl = Loading("LoadingPnl", scroll.transform);
		store.buyButton = Btn("buyButton", scroll.transform, store.BuyOrChooseCurrentItem).gameObject;
		store.coinButton = Btn("coinButton", scroll.transform, store.BuyOrChooseCurrentTeamWithCoins).gameObject;
		store.diveButton = Btn("diveButton", scroll.transform, store.BuyOrChoose_DIVES).gameObject;
		store.buyButtonText = Txt("buyButtonText", store.buyButton.transform);
		store.coinButtonText = Txt("coinButtonText", store.coinButton.transform);
		store.diveButtonText = Txt("diveButtonText", store.diveButton.transform);
		// The three item templates are buttons. Only their RectTransforms are kept.
		store.playerItemGameObject = Btn("playerItemGameObject", scroll.transform, store.PlayerItemButton).GetComponent<RectTransform>();
		store.coinItemGameObject = Btn("coinItemGameObject", scroll.transform, store.CoinItemButton).GetComponent<RectTransform>();
		store.diveItemGameObject = Btn("diveItemGameObject", scroll.transform, store.DiveItemButton).GetComponent<RectTransform>();
		Btn("RestorePurchases", scroll.transform, store.RestorePurchases);
		Btn("StoreBackButton", scroll.transform, gui.StoreBackButton);
		var item = Add<StoreItemControl>("StoreItem", canvas, false);
		gui.StoreItem = item.gameObject;
		// The store strip and the unlocked-item screen refer to each other.
		store.store = item;
		item.teamGen = store;
		// The item screen reuses the main menu's Store and Leader buttons.
		item.StoreButton = settings.StoreButton;
		item.LeaderButton = settings.LeaderButton;
		Fill(item);
		Wire(item.playButton, gui.StoreItemPlay);
		Btn("StoreItemBack", item.transform, gui.StoreItemBack);
		store.panel = dim;
		// UpDown, BlackPanel and Loader are created inactive under the scroll panel. The second
		// Fill puts every other unset TeamGen field there, active.
		Fill(store, scroll.transform, true, "UpDown", "BlackPanel", "Loader");
		Fill(store, scroll.transform);
		scroll.SettingButton = settings.SettingButton;
		var screenshot = Add<ScreenShotControl>("ScreenSht", canvas, false);
		gui.ScreenSht = screenshot.gameObject;
		screenshot.nativeShare = Add<NativeShare>("NativeShare");
		Fill(screenshot);
		// Set before Fill(gui), so Fill keeps it. That Fill then creates every other unset gui
		// field inactive under the GUI object.
		gui.SettingPanel = settings.gameObject;
		Fill(gui, null, true);

		// Tutorial overlay
		var tutor = Add<TutGUI>("TutGUI", canvas);
		tutor.Hud = hud.gameObject;
		tutor.Cd = counter.gameObject;
		tutor.SixMeterUI = camera.sixMeter;
		// The pause panel is a sibling under the canvas, not under the tutorial overlay. It holds
		// the resume button and the paused copy of the objective timer.
		tutor.PausePanel = Img("PausePanel", canvas).gameObject;
		Btn("TogglePause", tutor.PausePanel.transform, tutorial.TogglePause);
		objectives.GetComponent<ObjectiveTimer>().pauseObjectiveTimerText = Txt("pauseObjectiveTimerText", tutor.PausePanel.transform);
		tutor.PausePanel.SetActive(false);
		Fill(tutor, null, true);
		// The tutorial control and its overlay are linked only after the overlay's fields are
		// filled.
		tutorial.tutGUI = tutor;
		Wire(tutor.tapButton, tutorial.NextStep);

		// Mission rewards: new team (the prize panel), six meter, overthrow chance; the reminder prompt; +500 coins
		var sixes = Add<ObjectiveSixes>("canvas_sixGift", canvas, false);
		objectives.canvas_sixGift = sixes.gameObject;
		sixes.canvas_cdUI = counter.gameObject;
		var ask = Add<AskNotification>("NotificationObject", canvas, false);
		// The reminder prompt is the same object for the six reward and for its own askingObject.
		sixes.NotificationObject = ask.askingObject = ask.gameObject;
		Btn("YesButton", ask.transform, ask.YesButton);
		Btn("NoButton", ask.transform, ask.NoButton);
		// Fill creates BackButton and panel, both inactive, before Wire uses them. The back press
		// runs the objective's handler, hides the panel, shows the counter, and hides this reward
		// screen, in that order.
		Fill(sixes, null, true);
		Wire(sixes.BackButton, sixes.ObjectiveBackButton, () => sixes.panel.SetActive(false), () => counter.gameObject.SetActive(true), () => sixes.gameObject.SetActive(false));
		var overthrows = Add<ObjectiveOverthrow>("canvas_overthrowGift", canvas, false);
		objectives.canvas_overthrowGift = overthrows.gameObject;
		overthrows.canvas_cdUI = counter.gameObject;
		Fill(overthrows, null, true);
		// The same four-step close as the six reward, on a button made here instead of by Fill.
		Btn("ObjectiveBackButton", overthrows.transform, overthrows.ObjectiveBackButton, () => overthrows.panel.SetActive(false), () => counter.gameObject.SetActive(true), () => overthrows.gameObject.SetActive(false));
		// Every unset field of RewardCons is created inactive.
		Fill(Add<RewardCons>("RewardCons", canvas, false), null, true);
		ads.AdNumCoin = Img("AdNumCoin", canvas).gameObject;
		ads.AdNumCoin.SetActive(false);
		// The bowler's remaining unset fields are made under Bowlerr, all inactive.
		Fill(bowler, null, true);

		Engine.EndLoad();
		// Active at load for their Awake and the tag lookups, then hidden until the game shows them; the HUD after
		// its Start has read the saved side in the first frame.
		over.gameObject.SetActive(false);
		// Declared first so the lambda can remove itself. It runs on the first LateTick only, and
		// skips the hide if the HUD object is already gone.
		Action hideHud = null;
		hideHud = () => { Engine.LateTick -= hideHud; if (hud != null) hud.gameObject.SetActive(false); };
		Engine.LateTick += hideHud;
		// The intro clip's animation event once the title has settled: the coin and dive counter slides in.
		gui.Invoke("ShowCD", 1.4f);
	}

	// ---- assets ----

	static void Assets()
	{
		// Each team sheet path receives the same seven sprites.
		foreach (string sheet in TeamSheets)
			foreach (string name in TeamSprites) Resources.Register("Teams/" + sheet, Sprite(name));
		foreach (string name in StoreSprites) Resources.Register("Store/sheetStoreItems1", Sprite(name));
		foreach (string name in LogoSprites) Resources.Register("Store/sheetStoreItems2", Sprite(name));
		// A 1 × 1 texture is all that is registered under "Share".
		Resources.Register("Share", new Texture2D(1, 1));
		// The team icon prefab carries an Image and a TeamIDScript, and is placed at the screen
		// centre.
		var icon = Prefab("TeamPrefab", typeof(Image), typeof(TeamIDScript));
		icon.transform.position = new Vector3(Width / 2, Height / 2, 0);
		Prefab("Fielder", typeof(SpriteRenderer), typeof(Fielder));
		// Coin and dive pickups share the same 0.2 × 1 × 0.2 collider and know both batsmen by tag
		// name.
		var coin = Prefab("Coin", typeof(SpriteRenderer), typeof(BoxCollider), typeof(CoolSpawner), typeof(Coin)).GetComponent<Coin>();
		coin.GetComponent<BoxCollider>().size = new Vector3(0.2f, 1, 0.2f);
		coin.batsman1Name = "Batsman1";
		coin.batsman2Name = "Batsman2";
		var dive = Prefab("DivePowerUp", typeof(SpriteRenderer), typeof(BoxCollider), typeof(CoolSpawner), typeof(PowerUpScript)).GetComponent<PowerUpScript>();
		dive.GetComponent<BoxCollider>().size = new Vector3(0.2f, 1, 0.2f);
		dive.batsman1Name = "Batsman1";
		dive.batsman2Name = "Batsman2";
		// These four prefabs carry only a sprite renderer with a sprite named after the prefab.
		foreach (string name in new[] { "winParticle", "CoinParticale", "StoreCoinParticle", "StoreDiveParticle" }) Prefab(name, typeof(SpriteRenderer));
	}

	/// <summary>
	/// A prefab is a root object made with Obj. Any SpriteRenderer it has gets a sprite named after
	/// the path, and the object is registered under that path.
	/// </summary>
	static GameObject Prefab(string path, params Type[] components)
	{
		GameObject prefab = Obj(path, null, components);
		if (prefab.GetComponent<SpriteRenderer>() != null) prefab.GetComponent<SpriteRenderer>().sprite = Sprite(path);
		Resources.Register(path, prefab);
		return prefab;
	}

	// Team skills (TeamDataManager.GetSkillData): the five special teams, the two national rows, then the packs.
	static Skill[] Skills()
	{
		// Fifteen entries in a fixed order: special teams at indexes 0–4, the two national rows at
		// 5–6, then the packs at 7–14.
		var data = new List<Skill>();
		foreach (string name in new[] { "BHOOLA", "QUEEN", "MR. GABBAR", "CHULL BULL", "KKRUSH JR." })
			data.Add(new Skill { name = name, sixStreakValue = 3, overthroughPercentage = 30, runningSpeed = 2.5f, sixSliderValue = 0.8f, overthrowSliderValue = 0.8f, runningSpeedValue = 0.8f, infomation = name + ": SPECIAL TEAM" });
		for (int row = 0; row < 2; row++)
			data.Add(new Skill { name = "NATIONAL", sixStreakValue = 5, overthroughPercentage = 10, runningSpeed = 2, sixSliderValue = 0.5f, overthrowSliderValue = 0.5f, runningSpeedValue = 0.5f, infomation = "NATIONAL TEAM" });
		// Pack rows set no slider values, so those stay at the field defaults.
		foreach (string pack in new[] { "200 COINS", "1500 COINS", "4000 COINS", "10000 COINS", "REMOVE ADS", "5 DIVES", "10 DIVES", "20 DIVES" })
			data.Add(new Skill { name = pack, sixStreakValue = 5, overthroughPercentage = 10, runningSpeed = 2, infomation = pack });
		return data.ToArray();
	}

	// Missions: four kinds SaveObjectiveData counts (a fifth, never unlocked, pads the usage string and stays last),
	// all easy, over three levels whose rewards are a new team, a six meter of 2 perfect runs and 30 % overthrows.
	static void Objectives(ObjectiveScript objectives)
	{
		// The three arrays line up by index, one entry per mission kind.
		string[] texts = { "SCORE RUNS IN A GAME", "HIT SIXES", "WIN MATCHES", "TAKE RUNS IN ALL", "PAD" };
		int[] places = { 6, 4, 4, 5, 0 };
		int[][] details = { new[] { 10, 20 }, new[] { 1, 2 }, new[] { 1, 2 }, new[] { 20, 30 }, new[] { 1 } };
		objectives.UIObjectiveTextDetails = new UIObjectivesDetail[texts.Length];
		var list = new ObjectivesData[texts.Length];
		for (int i = 0; i < texts.Length; i++)
		{
			objectives.UIObjectiveTextDetails[i] = new UIObjectivesDetail { displayText = texts[i], detailPlace = places[i] };
			// The four counted kinds get limit 1, and the padding kind gets 99.
			list[i] = new ObjectivesData { details = details[i], limit = i < 4 ? 1 : 99 };
		}
		// There is only one mode, Easy, holding all five missions.
		objectives.DifficultiesMode = new[] { new Objectives { modeName = "Easy", mode = Modes.Easy, objectives = list } };
		objectives.Level = new LevelObjective[3];
		for (int level = 0; level < 3; level++)
			objectives.Level[level] = new LevelObjective { levelName = "LEVEL " + (level + 1), Reward = (Rewards)level, RewardData = new[] { 0, 2, 30 }[level] };
	}

	/// <summary>
	/// The sign of x and z picks the quadrant. The three spots lie at 8,8, then 11,5, then 5,11,
	/// scaled by those signs.
	/// </summary>
	static List<Vector3> Spots(int x, int z) => new List<Vector3> { new Vector3(x * 8, 0, z * 8), new Vector3(x * 11, 0, z * 5), new Vector3(x * 5, 0, z * 11) };

	/// <summary>
	/// The tag equals the name, so the creases and pickups that look for "Batsman1" and "Batsman2"
	/// find these objects.
	/// </summary>
	static Batsman Batsman(string name, Vector3 position)
	{
		var batsman = Obj(name, null, typeof(BatsmanAnimation), typeof(BatsmanMovement), typeof(Batsman), typeof(BatsmanInput), typeof(BoxCollider));
		batsman.tag = name;
		batsman.transform.position = position;
		batsman.GetComponent<BoxCollider>().size = new Vector3(0.1f, 1, 0.1f);
		batsman.GetComponent<BatsmanMovement>().maxSpeed = 4;
		// Runs after the position, collider and speed are set, and fills only the animation's and
		// batsman's unset fields.
		Fill(batsman.GetComponent<BatsmanAnimation>());
		Fill(batsman.GetComponent<Batsman>());
		return batsman.GetComponent<Batsman>();
	}

	// ---- building blocks ----

	static Sprite Sprite(string name) => new Sprite { name = name };

	// An object under the parent (a root when null), at the parent's origin, with these components.
	static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		// A root object keeps the default transform. A child is reset to the parent's origin at
		// unit scale.
		var gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.SetParent(parent);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = new Vector3(1, 1, 1);
		}
		foreach (Type type in components) gameObject.AddComponent(type);
		return gameObject;
	}

	/// <summary>
	/// The component is added before SetActive. Objects created inactive are skipped at EndLoad, so
	/// their Awake does not run during the load.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		GameObject gameObject = Obj(name, parent, typeof(T));
		gameObject.SetActive(active);
		return gameObject.GetComponent<T>();
	}

	static Image Img(string name, Transform parent)
	{
		// The image's sprite is named after the object.
		var image = Obj(name, parent, typeof(Image)).GetComponent<Image>();
		image.sprite = Sprite(name);
		return image;
	}

	static Text Txt(string name, Transform parent) => Obj(name, parent, typeof(Text)).GetComponent<Text>();

	// A button on the object (with an image if it has none), calling these handlers in turn when pressed.
	static Button Wire(GameObject gameObject, params UnityAction[] handlers)
	{
		// The image is added only when the object has none, and an existing Button is reused.
		// Listeners are appended, so wiring the same object twice adds to its handlers.
		if (gameObject.GetComponent<Image>() == null) gameObject.AddComponent<Image>().sprite = Sprite(gameObject.name);
		Button button = gameObject.GetComponent<Button>() ?? gameObject.AddComponent<Button>();
		foreach (UnityAction handler in handlers) button.onClick.AddPersistentListener(handler);
		return button;
	}

	/// <summary>
	/// Btn makes a named image under the parent and wires it.
	/// </summary>
	static Button Btn(string name, Transform parent, params UnityAction[] handlers) => Wire(Img(name, parent).gameObject, handlers);

	static GameObject Loading(string name, Transform parent)
	{
		// The panel gets its text child t and starts hidden.
		GameObject panel = Obj(name, parent, typeof(Image), typeof(LoadingControl));
		panel.GetComponent<LoadingControl>().t = Txt("t", panel.transform);
		panel.SetActive(false);
		return panel;
	}

	// The scroll view of a strip of icons: a viewport at the parent holding the content (touchRect), which holds the
	// layout group of the icons. Made before the strip's script, so that the layout runs first in each frame.
	static Strip Scroll(Transform parent, GameObject items)
	{
		// The Strip object goes directly under the parent, with touchRect as its content. The
		// items object is moved under the content at the content's origin.
		var view = Add<Strip>("Strip", parent);
		view.content = Obj("touchRect", view.transform, typeof(RectTransform)).GetComponent<RectTransform>();
		items.transform.SetParent(view.content);
		items.transform.localPosition = Vector3.zero;
		view.items = items.transform;
		return view;
	}

	/// <summary>
	/// The only field types Fill creates besides GameObject and Sprite. Fields of any other type
	/// are left null.
	/// </summary>
	static readonly Type[] Filled = { typeof(Text), typeof(Image), typeof(TextMesh), typeof(Button), typeof(Slider), typeof(SpriteRenderer), typeof(Transform), typeof(RectTransform) };

	// Fills the component's unset inspector fields (or only the named ones) with new objects under the parent (the
	// component's own object when null), named after the field: a GameObject gets an image of a sprite of its name,
	// a UI part or TextMesh its own object, a Sprite a blank sprite of its name.
	static void Fill(Component component, Transform parent = null, bool inactive = false, params string[] only)
	{
		// Only public instance fields are visited. Private or static ones are never filled.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			// && binds tighter than ||. A field is skipped if it is already set, or if a names
			// list is given and this field is not in it.
			if (field.GetValue(component) != null || only.Length > 0 && Array.IndexOf(only, field.Name) < 0) continue;
			if (type == typeof(Sprite))
			{
				field.SetValue(component, Sprite(field.Name));
				continue;
			}
			// The field's type has to match exactly. A subclass of Text, for example, is not in
			// the list and is skipped.
			if (type != typeof(GameObject) && Array.IndexOf(Filled, type) < 0) continue;
			GameObject part = type == typeof(GameObject) ? Img(field.Name, parent ?? component.transform).gameObject : Obj(field.Name, parent ?? component.transform);
			// A GameObject field gets an image object. A Transform or RectTransform field gets a
			// RectTransform on a new object. Any other listed type gets that component. For
			// example, a Text field named coinNumber gets an object "coinNumber" carrying a Text.
			field.SetValue(component, type == typeof(GameObject) ? part : typeof(Transform).IsAssignableFrom(type) ? part.AddComponent<RectTransform>() : part.AddComponent(type));
			// inactive hides the new object itself. Sprites never reach this line.
			if (inactive) part.SetActive(false);
		}
	}
}

// Stands in for the scene's horizontal scroll view (Unity's ScrollRect with a HorizontalLayoutGroup): lays the icons
// out 100 px apart, the first centred when the content sits where the script put it. A sideways drag of the mouse
// moves the content to the nearest icon and calls the drag handler; content moved by a script lands on the nearest
// icon once it stops, and calls the handler too.
public class Strip : MonoBehaviour
{
	/// <summary>
	/// The dragged object. Its localPosition is what Land snaps.
	/// </summary>
	public RectTransform content;
	/// <summary>
	/// Each child of this transform is one icon, laid out every frame.
	/// </summary>
	public Transform items;
	/// <summary>
	/// Must be set before the first landing, because Land calls it without a check.
	/// </summary>
	public UnityAction onDrag;
	/// <summary>
	/// press is the mouse position at button-down, landed is the last position Land set, and last
	/// is the content position in the previous frame.
	/// </summary>
	Vector3 press, landed, last;

	void Update()
	{
		int count = 0;
		// Icon i sits at x = 50 - width / 2 + 100 i. For example, with a content width of 500 the
		// icons sit at -200, -100, 0, 100 and 200. count ends up as the number of icons.
		foreach (Transform icon in items) icon.localPosition = new Vector3(50 - content.sizeDelta.x / 2 + 100 * count++, 0, 0);
		// A release closer than 50 px sideways to the press is not a drag. A strip with no icons
		// never lands.
		if (Input.GetMouseButtonDown(0)) press = Input.mousePosition;
		else if (Input.GetMouseButtonUp(0) && Mathf.Abs(Input.mousePosition.x - press.x) >= 50 && count > 0)
			Land(content.localPosition.x + Input.mousePosition.x - press.x, count);
		else if (content.localPosition != landed && content.localPosition == last && count > 0)
			Land(content.localPosition.x, count);
		// Recorded every frame, so content counts as stopped when it did not move since the last
		// frame and is not where Land left it.
		last = content.localPosition;
	}

	void Land(float x, int count)
	{
		// The content x that puts icon 0 at the strip's origin. Moving 100 px to the left centres
		// the next icon.
		float start = (content.sizeDelta.x - 100) / 2;
		// Worked example with width 500: start is 200. A drop at x = 35 gives (200 - 35) / 100 =
		// 1.65, which rounds to 2, so content goes to 0 and icon 2 is centred. The index is
		// clamped to the icons that exist.
		int index = Mathf.Clamp(Mathf.RoundToInt((start - x) / 100), 0, count - 1);
		// Recording landed stops the settle test from landing the same spot again on the following
		// frames.
		content.localPosition = landed = new Vector3(start - 100 * index, content.localPosition.y, 0);
		onDrag();
	}
}
