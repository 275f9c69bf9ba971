/*
 * Runs the screen that offers a team, switching between a free try and a purchase offer.
 * currentTeamNumber equal to GHA means no team is held: OnEnable then draws a random team the
 * player doesn't own, and PlayPickClicked switches the batsmen to it while leaving
 * currentTeamNumber set. On the next enable that held team is offered for purchase instead, and
 * buying it subscribes to store events whose handlers unsubscribe themselves, grant 200 bonus
 * coins and open the success screen. Closebutton clears the held team and restores the team saved
 * in oldTeamNumber.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Soomla;
using Soomla.Store;

/*
 * This Script Handles The Second Push Screen
 * That Shows When The User Clicks on "Push Team" Button
 * Requires Additional Data From Its Setter Methods
 */
public class StorePushControl : MonoBehaviour
{
	public GameObject Price;
	public GameObject Coin;

	public GameObject LoadingPanel;
	public GameObject StoreItmePush;
	public GameObject sliderIn;
	public Text teamName;
	public GameObject Connect;
	public Image teamSprite;

	private SpacialPackID currentTeamNumber;
	private SpacialPackID oldTeamNumber;
	private SpacialPackID buyableTeam;

	public Button PickorBuy;

	public Sprite pick;
	public Sprite pickPressed;
	public Sprite buy;
	public Sprite buyPressed;

	public Image mainGuy;

	public Text UpText;
	public Text NameText;
	public Text PriceText;

	string tryAgain = "CANNOT CONNECT, TRY LATER";
	string buystring = "BUY THIS TEAM NOW AND GET BONUS\n200";
	string pickstring="TRY THE NEXT GAME WITH";

	public static StorePushControl instance
	{
		get;
		private set;
	}

	void Awake()
	{
		instance = this;
		currentTeamNumber = SpacialPackID.GHA;
	}

	void OnEnable()
	{
		AndroidBackButton.instance.CurrentState = AndroidBackButton.STORE_PUSH;

		bool restarted=false;

		SpacialPackID randomTeam = SpacialPackID.GHA;

		Array values = Enum.GetValues(typeof(SpacialPackID));



		if (currentTeamNumber == SpacialPackID.GHA) 
		{


			bool teamMade = false;
			int errAccess=0;
			int errAccessVal = 10;

			// Draws at most 10 owned teams before giving up.
			while (!teamMade) 
			{
				// The int upper bound of Random.Range is exclusive, so the index runs from 1 to
				// one below the integer value of COIN2 within the array of enum values, and index
				// 0 is never drawn.
				int rVal = UnityEngine.Random.Range(1, (int)SpacialPackID.COIN2);
				randomTeam=(SpacialPackID)values.GetValue(rVal);

				teamMade=true;

				// A balance above zero means the lifetime team good is owned, so this draw is
				// rejected and counted.
				if(StoreInventory.GetItemBalance(STI.GetTeamID(randomTeam,false))>0)
				{
					teamMade=false;
					errAccess++;
				}

				if(errAccess>=errAccessVal)
				{
					teamMade=true;

					restarted=true;

				} 
							
			}

			if(!restarted)
			{
				currentTeamNumber = randomTeam;

				List<Sprite> sprites = GUIControl.list;

				// If no sprite name matches the team's store name, mainGuy gets this empty sprite.
				Sprite sprite = new Sprite();
	
				for(int i=0;i<sprites.Count;i++)
				{
					if(sprites[i].name==TeamHandler.instance.GetTeamStoreName(randomTeam))
					{
						sprite=sprites[i];break;
					}
				}

				mainGuy.sprite=sprite;

			}
			else
			{
				// Saving the current team here makes Closebutton reselect it, so the player's team
				// stays unchanged.
				oldTeamNumber = TeamHandler.instance.GetStoredBatsmen ();
				Closebutton();
				return;
			}

			Price.SetActive(false);
			Coin.SetActive(false);

			// Update The Button
			this.PickorBuy.image.sprite = pick;
			SpriteState s = new SpriteState();
			s.pressedSprite = pickPressed;
			PickorBuy.spriteState = s;
			UpText.text = pickstring;

			NameText.text=TeamHandler.instance.GetTeamName(randomTeam);

			PriceText.text = string.Empty;



		} 
		else 
		{
			Price.SetActive(true);
			Coin.SetActive(true);

		

			randomTeam = currentTeamNumber;


			// Update The Button
			PickorBuy.image.sprite = buy;
			SpriteState s = new SpriteState();
			s.pressedSprite = buyPressed;
			PickorBuy.spriteState = s;

			SpacialPackID sp = currentTeamNumber;


			NameText.text=TeamHandler.instance.GetTeamName(sp);
			UpText.text = buystring;

			PurchasableVirtualItem pvi = StoreInfo.GetPurchasableItemWithProductId (STI.GetTeamID(sp,false));
			// The cast holds for teams because every team good in Store uses PurchaseWithMarket;
			// the label shows the market price with its currency.
			MarketItem mi = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			PriceText.text = mi.MarketPriceAndCurrency;   

			// Keeps the offered team for the purchase and for NewItem, then clears the held team
			// so the following enable draws again.
			buyableTeam = currentTeamNumber;
			currentTeamNumber = SpacialPackID.GHA;
		}

	}

	public void PlayPickClicked()
	{
		// A held team means the try offer is showing, so the old team is saved and the drawn one
		// selected; GHA here means the buy offer is showing.
		if (currentTeamNumber != SpacialPackID.GHA) 
		{
			// Return To Play Game
			oldTeamNumber = TeamHandler.instance.GetStoredBatsmen ();

			TeamHandler.instance.SelectBatsmenTeam (currentTeamNumber);

			AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;

			this.gameObject.SetActive (false);
		} 
		else 
		{
			// Handlers are added per purchase attempt and each of them removes all three, so only
			// one outcome is handled per click.
			StoreEvents.OnMarketPurchase += OnMarketPurchaseGiveCoinsToo;
			StoreEvents.OnMarketPurchaseCancelled+=OnMarketCancelled;
			StoreEvents.OnUnexpectedStoreError+=OnError;

			StoreInventory.BuyItem (STI.GetTeamID(buyableTeam,false));

			Connect.GetComponent<LoadingControl> ().ConnectIt ();
			LoadingPanel.SetActive (true);
		}
	}


	public SpacialPackID NewItem()
	{
		return buyableTeam;
	}

	void OnError(int msg)
	{

		StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
		StoreEvents.OnMarketPurchaseCancelled-=OnMarketCancelled;
		StoreEvents.OnUnexpectedStoreError-=OnError;
		Connect.GetComponent<LoadingControl> ().DisableInSomeTime (tryAgain, 2.0f);

	}

	void OnMarketCancelled(PurchasableVirtualItem item )
	{
		StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
		StoreEvents.OnMarketPurchaseCancelled-=OnMarketCancelled;
		StoreEvents.OnUnexpectedStoreError-=OnError;
		Connect.GetComponent<LoadingControl> ().DisableInSomeTime (tryAgain, 2.0f);

	}

	/// <summary>
	/// Runs for any market purchase while subscribed; DIVE3 and DIVE5 purchases return without the
	/// bonus or the success screen.
	/// </summary>
	void OnMarketPurchaseGiveCoinsToo(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{

		StoreEvents.OnMarketPurchase -= OnMarketPurchaseGiveCoinsToo;
		StoreEvents.OnUnexpectedStoreError-=OnError;
		StoreEvents.OnMarketPurchaseCancelled-=OnMarketCancelled;

		if (pvi.ItemId == STI.GetSpacialPackID (SpacialPackID.DIVE3) || pvi.ItemId == STI.GetSpacialPackID (SpacialPackID.DIVE5)) 
		{
			return;
		}

		StoreInventory.GiveItem (Store.GOLD_COIN_ID,200);


 
		// Copies the offered team's name and image to the success screen before this object
		// closes.
		teamName.text = NameText.text;
		teamSprite.sprite = mainGuy.sprite;
		sliderIn.SetActive(false);
		StoreItmePush.SetActive(true);

		LoadingPanel.SetActive(false);

		Closebutton ();

	}

	public void Closebutton()
	{
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;

		// GHA here follows the buy offer or a failed draw, so the saved oldTeamNumber is
		// reselected; while the try offer is showing no team was switched, so nothing is restored.
		if (currentTeamNumber == SpacialPackID.GHA) 
		{
			// Restore Back TO The Last Team 
			TeamHandler.instance.SelectBatsmenTeam(oldTeamNumber);
		}

		currentTeamNumber = SpacialPackID.GHA;
		this.gameObject.SetActive(false);
	}

	public SpacialPackID TeamNumber()
	{
		return currentTeamNumber;
	}






}
