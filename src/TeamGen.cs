/*
 * Builds a horizontal store strip with one prefab for each SpacialPackID value, and picks the item
 * whose child sits near the screen centre. Each pick updates the large preview, the owned-count
 * label, the price texts and one of four middle bars. Assigning currentTeam calls UpdateMain, so
 * the scan in Update drives every refresh. Real-money purchases go through Soomla store events,
 * and each handler unsubscribes all three purchase handlers when it runs. Coin purchases move
 * balances with StoreInventory directly. After either kind of purchase, CreateStore rebuilds the
 * strip and UpdateMain refreshes the view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

public class TeamGen : MonoBehaviour
{
    public TeamDataManager dataManager;

    /// <summary>
    /// Sprites taken from GUIControl.list in Awake; CreateStore matches them to prefabs whose name
    /// equals the store name.
    /// </summary>
    List<Sprite> list;

    public Text teamName;

    public Image mainGuy;

    public GameObject mainGuyObject;

    public Text TeamData;

    public GameObject panel;

    public GameObject touchRect;

    public GameObject LoadingPnl;

    /// <summary>
    /// The strip child now selected. Its own Image is hidden while the preview shows its sprite,
    /// and it is shown again when another child takes over.
    /// </summary>
    Transform oldChild;

    /// <summary>
    /// minX and maxX bound a window 2 * deltaX wide around the screen centre. With a width of 1080
    /// and deltaX 30, the window is 510 to 570; Screen.width / 2 is integer division, so a width of
    /// 1081 also gives 540.
    /// </summary>
    float minX;

    float maxX;

    /// <summary>
    /// temp and tempName hold the preview sprite and team name at purchase time, and are later
    /// handed to store.Change and StoreRemoveAd.
    /// </summary>
    Sprite temp;

    string tryAgain = "CANNOT CONNECT, TRY LATER";

    /// <summary>
    /// Gates the centre scan in Update; OnDrag sets it and a successful selection clears it.
    /// </summary>
    bool shouldUpdate = true;

    /// <summary>
    /// Only the first CreateStore of this component's life shows the loader and black panel.
    /// </summary>
    bool StoreFirstSession = true;

    public float deltaX = 30;

    string tempName;

    public GameObject BlackPanel;

    public GameObject Loader;

    Sequence loadSeq;

    public GUIControl gui;

    public StoreItemControl store;

    /// <summary>
    /// Counts the prefabs whose sprite was found in list, plus an owned RemoveAds item that was
    /// left out; the count label shows LockedTeam - 1.
    /// </summary>
    int LockedTeam = 0;

    public Material m;

    public GameObject coinImage;

    public GameObject UpDown;

    public GameObject coinTextObject;

    int currentCoinValue = 0;

    int currentSelectedTeamCoinValue = 0;

    Sequence seq = null;

    SpacialPackID t;

    /// <summary>
    /// UT = UnlockTeam++ stores the value before the increment, so the first owned pack with UI id
    /// 1 gives UT 1, the second 2, and so on.
    /// </summary>
    int UnlockTeam = 1;

    int UT = 1;

    public RectTransform playerItemGameObject;
    public RectTransform coinItemGameObject;
    public RectTransform diveItemGameObject;

    //variables required for Middle Bar Movement
    public GameObject Bars;
    public GameObject coins_Bar;
    public GameObject dives_Bar;
    public GameObject removeAd_Bar;

    public Text removeAd_BarText;

    public Slider sixMeter_slider;
    public Slider overthrow_slider;
    public Slider runnigspeed_slider;

    public Text coinPackText;
    public Text divePackText;

    public Text coinButtonText;
    public Text buyButtonText;
    public Text diveButtonText;

    public GameObject buyButton;
    public GameObject coinButton;
    public GameObject diveButton;

    /// <summary>
    /// The setter calls UpdateMain on every assignment, even when the value is unchanged.
    /// </summary>
    SpacialPackID currentTeam
    {
        get
        {
            return t;
        }
        set
        {
            t = value;
            UpdateMain();
        }
    }

    void Awake()
    {
        list = GUIControl.list;
    }

    public void RestorePurchases()
    {
        // Each handler removes itself when it runs, so repeated calls do not stack copies.
        StoreEvents.OnRestoreTransactionsFinished += RestoreFinished;
        StoreEvents.OnRestoreTransactionsStarted += RestoreStarted;
        SoomlaStore.RestoreTransactions();
    }

    /// <summary>
    /// Shows the loading panel once the restore has begun.
    /// </summary>
    void RestoreStarted()
    {
        StoreEvents.OnRestoreTransactionsStarted -= RestoreStarted;
        LoadingPnl.GetComponent<LoadingControl>().ConnectIt();
        LoadingPnl.SetActive(true);
    }

    /// <summary>
    /// On failure the panel stays up and LoadingControl is given the retry message and 2.
    /// </summary>
    void RestoreFinished(bool success)
    {
        StoreEvents.OnRestoreTransactionsFinished -= RestoreFinished;
        if (success)
        {
            LoadingPnl.SetActive(false);
        }
        else
        {
            LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2);
        }
    }

    /// <summary>
    /// Store balances are copied into PlayerPrefs before the strip is built.
    /// </summary>
    void OnEnable()
    {
        CheckTeamUnlocked();
        CreateStore();
    }

    /// <summary>
    /// Collapses the touch area to zero size at the origin while the screen is hidden.
    /// </summary>
    void OnDisable()
    {
        RectTransform rect = touchRect.GetComponent<RectTransform>();
        rect.localPosition = new Vector3(0, 0, 0);
        rect.sizeDelta = new Vector2(0, 0);
    }

    void CreateStore()
    {
        // Stops a loader rotation from an earlier build so that only one loop can be running.
        if (loadSeq != null)
        {
            loadSeq.Kill();
        }
        UnlockTeam = 1;
        LockedTeam = 0;
        // The width is built up again from nothing, also when a purchase rebuilds the strip while it is shown.
        RectTransform touch = touchRect.GetComponent<RectTransform>();
        touch.sizeDelta = new Vector2(0, touch.sizeDelta.y);
        //destory old goup
        int childs = transform.childCount;
        // Destroy takes effect at the end of the frame, so the old children stay under this
        // transform until then.
        for (int i = childs - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        // One prefab is made per enum value, in declaration order, and each one widens the touch
        // area.
        Array arr = Enum.GetValues(typeof(SpacialPackID));
        for (int i = 0; i < arr.Length; i++)
        {
            GameObject g = Instantiate(Resources.Load("TeamPrefab")) as GameObject;
            SpacialPackID teamID = (SpacialPackID)arr.GetValue(i);

            // An owned RemoveAds pack gets no strip item, but it still adds to LockedTeam.
            if (teamID == SpacialPackID.RemoveAds && StoreInventory.GetItemBalance(STI.GetTeamID(SpacialPackID.RemoveAds)) == 1)
            {
                LockedTeam++;
                Destroy(g);
                continue;
            }
            g.GetComponent<TeamIDScript>().SetTeamId(teamID);
            g.name = TeamHandler.instance.GetTeamStoreName(teamID);
            g.transform.SetParent(transform);
            // Only a prefab whose name has a matching sprite gets an image and adds to LockedTeam.
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].name == g.name)
                {
                    g.GetComponent<Image>().sprite = list[j];
                    LockedTeam++;
                    break;
                }
            }
            int t = TeamHandler.instance.GetSpacialPackUI_ID(teamID);

            // Counts owned packs with UI id 1, excluding RemoveAds.
            if (t == 1 && StoreInventory.GetItemBalance(STI.GetTeamID(teamID)) >= 1 && teamID != SpacialPackID.RemoveAds)
            {
                UT = UnlockTeam++;
            }

            g.transform.localScale = new Vector3(.8f, .8f, .8f);
            RectTransform rect = touchRect.GetComponent<RectTransform>();
            // Each item adds 100 to the width and centres the area at half its width. Starting
            // from 0, three items give a width of 300 at x 150.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x + 100, rect.sizeDelta.y);
            rect.localPosition = new Vector2(rect.sizeDelta.x / 2, rect.localPosition.y);
        }
        RectTransform rect2 = touchRect.GetComponent<RectTransform>();
        // Adds 60 of padding and shifts the area left by 50. With 20 items the width is 2060 and x
        // is 980.
        rect2.sizeDelta = new Vector2(rect2.sizeDelta.x + 60, rect2.sizeDelta.y);
        rect2.localPosition = new Vector2((rect2.sizeDelta.x - 100) / 2, rect2.localPosition.y);

        minX = Screen.width / 2 - deltaX;
        maxX = Screen.width / 2 + deltaX;
        // DOFade works on a 0 to 1 alpha, so 1 ends at full opacity.
        mainGuy.GetComponent<Image>().DOFade(1, .1f);

        // The spinner loops without end (-1), and DeactiveLoadingPanel is queued for 2 seconds
        // later. UpdateMain also removes the spinner, black panel and native indicator once a team
        // is picked, whichever happens first.
        if (StoreFirstSession)
        {
            StoreFirstSession = false;
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
            Loader.SetActive(true);
            loadSeq = DOTween.Sequence();
            loadSeq.Append(Loader.transform.DORotate(new Vector3(0, 0, 359.99f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.InOutSine));
            loadSeq.SetLoops(-1);

            Invoke("DeactiveLoadingPanel", 2);
            Handheld.StartActivityIndicator();
            BlackPanel.SetActive(true);
        }
    }

    /// <summary>
    /// The three button entry points pass true, so the strip also scrolls to that group; UpdateMain
    /// calls the same methods without scrolling.
    /// </summary>
    public void PlayerItemButton()
    {
        PlayItemThing(true);
    }

    public void CoinItemButton()
    {
        CoinItemThing(true);
    }

    public void DiveItemButton()
    {
        DiveItemThing(true);
    }

    //functions required for Middle Bar Movement
    void PlayItemThing(bool em = false)
    {
        RectTransform rect = touchRect.GetComponent<RectTransform>();
        RectTransform rt = Bars.GetComponent<RectTransform>();
        rt.localScale = new Vector3(0f, 0f, 0f);
        rt.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Flash);
        playerItemGameObject.DOLocalMoveY(-300, 0.2f);
        coinItemGameObject.DOLocalMoveY(-310, 0.2f);
        diveItemGameObject.DOLocalMoveY(-310, 0.2f);
        if (em)
        {
            rect.DOLocalMove(new Vector3((rect.sizeDelta.x - 100) / 2, rect.localPosition.y, rect.localPosition.z), 0.2f);
        }
    }

    void CoinItemThing(bool em = false)
    {
        RectTransform rect = touchRect.GetComponent<RectTransform>();
        RectTransform rt = coins_Bar.GetComponent<RectTransform>();

        rt.localScale = new Vector3(0f, 0f, 0f);
        rt.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Flash);
        playerItemGameObject.DOLocalMoveY(-310, 0.2f);
        coinItemGameObject.DOLocalMoveY(-300, 0.2f);
        diveItemGameObject.DOLocalMoveY(-310, 0.2f);
        if (em)
        {
            // The coin group offset is (width - 2800) / 2; for a width of 2060 the strip moves to
            // x -370.
            rect.DOLocalMove(new Vector3((rect.sizeDelta.x - (100 * 28)) / 2, rect.localPosition.y, rect.localPosition.z), 0.2f);
        }
    }

    void DiveItemThing(bool em = false)
    {
        RectTransform rect = touchRect.GetComponent<RectTransform>();
        RectTransform rt = dives_Bar.GetComponent<RectTransform>();

        rt.localScale = new Vector3(0f, 0f, 0f);
        rt.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Flash);
        playerItemGameObject.DOLocalMoveY(-310, 0.2f);
        coinItemGameObject.DOLocalMoveY(-310, 0.2f);
        diveItemGameObject.DOLocalMoveY(-300, 0.2f);
        if (em)
        {
            // The dive group offset is the negated form; for a width of 2060 the strip moves to x
            // -790.
            rect.DOLocalMove(new Vector3(-(rect.sizeDelta.x - (100 * 4.8f)) / 2, rect.localPosition.y, rect.localPosition.z), 0.2f);
        }
    }

    //Middlebar UPDATE
    void UpdateMiddleBar(int id, Skill data = null)
    {
        Bars.SetActive(false);
        coins_Bar.SetActive(false);
        dives_Bar.SetActive(false);
        removeAd_Bar.SetActive(false);
        buyButton.SetActive(false);
        coinButton.SetActive(false);
        diveButton.SetActive(false);

        if (data == null)
        {
            Debug.Log(" skill data is missing ");
            return;
        }

        if (id == 1)
        {
            Bars.SetActive(true);
            coinButton.SetActive(true);

            // Stops unfinished slider tweens so fast selection changes do not fight over the
            // values.
            sixMeter_slider.DOKill();
            overthrow_slider.DOKill();
            runnigspeed_slider.DOKill();
            sixMeter_slider.DOValue(data.sixSliderValue, .2f);
            overthrow_slider.DOValue(data.overthrowSliderValue, .2f);
            runnigspeed_slider.DOValue(data.runningSpeedValue, .2f);
        }
        else if (id == 2)
        {
            coins_Bar.SetActive(true);
            buyButton.SetActive(true);
            coinPackText.text = data.infomation;
        }
        else if (id == 3)
        {
            dives_Bar.SetActive(true);
            diveButton.SetActive(true);
            divePackText.text = data.infomation;

        }
        else if (id == 4)
        {
            removeAd_Bar.SetActive(true);
            // The buy button appears only while the pack has not been bought yet.
            if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam)) < 1)
            {
                buyButton.SetActive(true);
            }
            removeAd_BarText.text = data.infomation;
            RectTransform rt = removeAd_Bar.GetComponent<RectTransform>();
            rt.localScale = new Vector3(0f, 0f, 0f);
            rt.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Flash);
        }
    }

    /// <summary>
    /// Re-arms the centre scan so the next Update can pick a new team.
    /// </summary>
    public void OnDrag()
    {
        shouldUpdate = true;
    }

    /// <summary>
    /// Runs 2 seconds after the first build; both checks skip work that UpdateMain already did.
    /// </summary>
    void DeactiveLoadingPanel()
    {
        if (BlackPanel.activeInHierarchy)
        {
            BlackPanel.SetActive(false);
        }

        if (Loader.activeInHierarchy)
        {
            loadSeq.Kill();
            Loader.SetActive(false);
        }
    }
    /// <summary>
    /// While the previous child is still inside the window nothing changes. Otherwise the first
    /// child found in the window becomes the selection, and assigning currentTeam runs UpdateMain.
    /// </summary>
    void Update()
    {
        if (shouldUpdate == false)
            return;
        if (oldChild != null && (oldChild.position.x < maxX && oldChild.position.x > minX))
        {
            return;
        }

        foreach (Transform child in transform)
        {
            if (child.position.x > minX && child.position.x < maxX)
            {
                SpacialPackID t = (child.GetComponent<TeamIDScript>()).GetTeamId();
                teamName.text = TeamHandler.instance.GetTeamName(t);
                if (oldChild != null)
                    oldChild.GetComponent<Image>().enabled = true;

                oldChild = child;
                oldChild.GetComponent<Image>().enabled = false;
                shouldUpdate = false;
                currentTeam = t;
                break;
            }
        }
    }

    /// <summary>
    /// UI id of the last selection; starting at -1 makes the first selection always animate its
    /// bar.
    /// </summary>
    int last = -1;

    /// <summary>
    /// Does nothing until Update has picked a child. With UT 3 and LockedTeam 20, the label reads
    /// "3/19".
    /// </summary>
    void UpdateMain()
    {
        if (oldChild != null)
        {
            mainGuy.transform.DOKill();
            mainGuy.transform.localScale = new Vector3(.3f, .3f, .3f);
            mainGuy.transform.DOScale(new Vector3(.5f, .5f, .5f), 0.4f).SetEase(Ease.OutExpo);
            mainGuy.sprite = oldChild.GetComponent<Image>().sprite;
            TeamData.text = "" + UT + "/" + (LockedTeam - 1);
            if (mainGuyObject.activeInHierarchy == false)
            {
                mainGuy.gameObject.SetActive(true);
            }


            if (BlackPanel.activeInHierarchy)
            {
                BlackPanel.SetActive(false);
            }

            if (Loader.activeInHierarchy)
            {
                loadSeq.Kill();
                Loader.SetActive(false);
            }
            Handheld.StopActivityIndicator();

            PurchasableVirtualItem pvi = StoreInfo.GetPurchasableItemWithProductId(STI.GetTeamID(currentTeam));
            // Assumes each pack is bought with market money; the localized price goes onto the buy
            // button.
            MarketItem mi = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;
            string priceAndCurrency = mi.MarketPriceAndCurrency;
            buyButtonText.text = priceAndCurrency;
            currentSelectedTeamCoinValue = TeamHandler.instance.GetTeamPrize(currentTeam);
            // These cached coin values are what the coin and dive purchase methods compare later.
            currentCoinValue = StoreInventory.GetItemBalance("gold_coin");
            string teamPowerUp = TeamHandler.instance.GetTeamPowerUp(currentTeam);

            Skill data = TeamHandler.instance.dataManager.GetSkillData(currentTeam);
            int id = TeamHandler.instance.GetSpacialPackUI_ID(currentTeam);
            UpdateMiddleBar(id, data);
            // This runs after UpdateMiddleBar, so it overrides that method's coin button choice;
            // the button is hidden for the team already batting.
            coinButton.SetActive(true);
            if (TeamHandler.instance.currentBattingTeam == currentTeam)
            {
                coinButton.SetActive(false);
            }

            // Owned packs show PICK, except coin packs (id 2), which keep showing their price.
            if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam)) > 0 && id != 2)
            {
                priceAndCurrency = "";
                coinTextObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(3, 29, 0);
                mainGuy.GetComponent<Image>().material = null;
                coinImage.SetActive(false);
                coinButtonText.fontSize = 25;
                coinButtonText.text = "PICK";
            }
            else
            {
                coinImage.SetActive(true);
                coinButtonText.fontSize = 30;
                coinTextObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(12, 29, 0);
                coinButtonText.text = currentSelectedTeamCoinValue.ToString();
                diveButtonText.text = currentSelectedTeamCoinValue.ToString();
                mainGuy.GetComponent<Image>().material = null;
            }
            SoundControl.instance.PlayClip(SoundList.ButtonClick);

            // The bar slide-in plays only when the UI id changes. It is called without em, so the
            // strip itself does not scroll.
            if (id != last)
            {
                if (id == 1)
                {
                    PlayItemThing();
                }
                else if (id == 2)
                {
                    CoinItemThing();
                }
                else if (id == 3)
                {
                    DiveItemThing();
                }
            }
            last = id;
        }
    }

    void OnApplicationPause(bool pause)
    {

    }

    #region IAP
    /// <summary>
    /// Removing all three handlers first means each BuyOrChooseCurrentItem call gets at most one
    /// delivery. The strip is then rebuilt and the scan re-armed so the view reflects the new
    /// balance.
    /// </summary>
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        CreateStore();
        UpdateMain();
        shouldUpdate = true;
        gui.SwitchCD(-1);
        gui.ToggleScrollPanel(false);
        gui.DeActiveSettingButton();
        store.Change(temp, tempName);
        StoreRemoveAd(temp, tempName);
        Debug.Log("OnMarketPurchase : " + currentTeam);
        store.ActiveCoinStoreScreen(currentTeam);
        LoadingPnl.SetActive(false);
    }

    /// <summary>
    /// Matches the sprite name "removeAds" and writes the flag only when it is still 0.
    /// </summary>
    void StoreRemoveAd(Sprite m, string n)
    {
        if (m.name == "removeAds" && PlayerPrefs.GetInt("IsRemoveAds", 0) == 0)
        {
            PlayerPrefs.SetInt("IsRemoveAds", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Cancel and error clean up the same way: retry message, then all three handlers removed.
    /// </summary>
    public void OnMarketCancelled(PurchasableVirtualItem item)
    {
        LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2);
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
    }

    public void OnError(int mes)
    {
        StoreEvents.OnMarketPurchase -= onMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnError;
        LoadingPnl.GetComponent<LoadingControl>().DisableInSomeTime(tryAgain, 2);
    }

    /// <summary>
    /// Handlers are attached before BuyItem so events raised during the purchase are caught.
    /// </summary>
    public void BuyOrChooseCurrentItem()
    {
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        StoreEvents.OnUnexpectedStoreError += OnError;
        StoreEvents.OnMarketPurchaseCancelled += OnMarketCancelled;
        StoreInventory.BuyItem(STI.GetTeamID(currentTeam));
        temp = mainGuy.sprite;
        tempName = teamName.text;
        LoadingPnl.GetComponent<LoadingControl>().ConnectIt();
        LoadingPnl.SetActive(true);
    }

    /// <summary>
    /// Has three branches. An owned pack is chosen for the match and the menu closes. Enough coins
    /// unlocks the pack and rebuilds the store. Otherwise the strip scrolls to the coin packs.
    /// </summary>
    public void BuyOrChooseCurrentTeamWithCoins()
    {
        if (StoreInventory.GetItemBalance(STI.GetTeamID(currentTeam)) > 0)
        {
            TeamHandler.instance.SetTeamMatchData(currentTeam);

            LevelGenerator.instance.PlaceFielderStore();

            gui.SwitchCD(1);
            gui.ToggleScrollPanel(false);
            panel.SetActive(false);
            gui.mainMenuDirector.activeGameObject();
            Analytics.instance.SendTeamEvent(TeamHandler.instance.GetTeamStoreName(currentTeam));

            // unlockedFirstTeam becomes 1 when the first owned team is picked, or 2 when it is
            // unlocked with coins; RemoveAds never sets it.
            if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0 && currentTeam != SpacialPackID.RemoveAds)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 1);
                PlayerPrefs.Save();
            }

        }
        else if (currentCoinValue >= currentSelectedTeamCoinValue)
        {
            // Gives the pack before taking the coins, using the coin values cached by the last
            // UpdateMain.
            StoreInventory.GiveItem(STI.GetTeamID(currentTeam), 1);
            StoreInventory.TakeItem("gold_coin", currentSelectedTeamCoinValue);


            if (PlayerPrefs.GetInt("unlockedFirstTeam") == 0 && currentTeam != SpacialPackID.RemoveAds)
            {
                PlayerPrefs.SetInt("unlockedFirstTeam", 2);
                PlayerPrefs.Save();
            }

            temp = mainGuy.sprite;
            tempName = teamName.text;
            CreateStore();
            UpdateMain();
            shouldUpdate = true;
            gui.SwitchCD(-1);
            gui.ToggleScrollPanel(false);
            gui.DeActiveSettingButton();
            store.Change(temp, tempName);
            StoreRemoveAd(temp, tempName);
            store.SetState(1);
            Analytics.instance.SendTeamUnlockedEvent(teamName.text);
            LoadingPnl.SetActive(false);
        }
        else
        {
            CoinItemThing(true);
        }
    }


    /// <summary>
    /// There is no ownership check, so a dive pack can be bought again whenever the cached coin
    /// balance covers its price.
    /// </summary>
    public void BuyOrChoose_DIVES()
    {
        if (currentCoinValue >= currentSelectedTeamCoinValue)
        {
            StoreInventory.GiveItem(STI.GetTeamID(currentTeam), 1);
            StoreInventory.TakeItem("gold_coin", currentSelectedTeamCoinValue);
            temp = mainGuy.sprite;
            tempName = teamName.text;
            CreateStore();
            UpdateMain();
            shouldUpdate = true;
            gui.SwitchCD(-1);
            gui.ToggleScrollPanel(false);
            gui.DeActiveSettingButton();
            store.Change(temp, tempName);
            StoreRemoveAd(temp, tempName);
            store.ActiveDiveStoreScreen(currentTeam);
            LoadingPnl.SetActive(false);
        }
        else
        {
            CoinItemThing(true);
        }
    }

    /// <summary>
    /// Mirrors each pack's store balance into PlayerPrefs under the pack's item ID: 1 when the
    /// balance is above 0, else 0. It saves after every entry.
    /// </summary>
    void CheckTeamUnlocked()
    {
        Array arr = Enum.GetValues(typeof(SpacialPackID));
        for (int i = 0; i < arr.Length; i++)
        {
            SpacialPackID t = (SpacialPackID)arr.GetValue(i);
            if (StoreInventory.GetItemBalance(STI.GetTeamID(t)) > 0)
            {
                PlayerPrefs.SetInt(STI.GetTeamID(t), 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt(STI.GetTeamID(t), 0);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion

    /// <summary>
    /// Moves UpDown up to 13% of screen height in 0.3 s, holds for 0.5 s, returns to y 0, then
    /// hides it. With a height of 1920 it rises to 249.6. Killing the old sequence restarts the
    /// motion from wherever it stopped.
    /// </summary>
    public void UpDownFun()
    {
        UpDown.SetActive(true);
        if (seq != null)
        {
            seq.Kill();
        }

        seq = DOTween.Sequence();
        seq.Append(UpDown.transform.DOMoveY(Screen.height * 0.13f, 0.3f).SetEase(Ease.Linear));
        seq.AppendInterval(0.5f);
        seq.Append(UpDown.transform.DOMoveY(0, 0.3f).SetEase(Ease.Linear));
        seq.OnComplete(DeActive);
    }

    void DeActive()
    {
        UpDown.SetActive(false);
    }
}
