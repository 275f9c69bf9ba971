// Jobs 13, 16, 17 and 18 (coins, the store, real-money items, the try-a-team offer), played through the start's scene,
// and the store rules they rest on.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the store scene through a Play session with scripted clicks, waits and swipes, then checks
/// balances from StoreInventory, on-screen Text values and PlayerPrefs. Each played test starts
/// from a returning player's data, sometimes seeded with coins or with SoomlaStore.BillingPays set
/// first. Job16 opens a second Play on the same data to check that purchases outlive the session.
/// Several tests first reach the game-over menu through Chase.ToGameOver, and one rule test reads
/// the registered goods from a new Store without playing at all.
/// </summary>
public class StoreTests
{
	// The text of the active object of that name.
	static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

	// A returning player's data folder holding these coins.
	static string WithCoins(int coins)
	{
		string data = Play.Returning();
		// The coins are given after Play.Returning prepares the data and before any Play opens it,
		// so the session starts with this balance.
		StoreInventory.GiveItem("gold_coin", coins);
		return data;
	}

	[Fact]
	public void Job13_TheFreeGiftAddsCoinsToTheCounterAndStartsTheNextTimer()
	{
		using (var play = new Play(Play.Returning()))
		{
			Chase.ToGameOver(play);
			play.Do("click PrizeButton", "wait 2", "click GetGiftButton", "wait 6");
			int coins = StoreInventory.GetItemBalance("gold_coin");
			// The gift amount is random, so only membership in this set of possible payouts is
			// checked.
			Assert.Contains(coins, new[] { 40, 65, 70, 75, 80, 90, 100, 120, 150, 200 });
			Assert.Equal(coins.ToString(), TextOf("CoinText"));
			Assert.StartsWith("NEXT GIFT IN", TextOf("NextGiftText"));
			play.Do("click GiftPlayButton2", "wait 5");
			// The main screen's counter must match the balance, and its timer must have turned
			// into the prize countdown.
			Assert.Equal(coins.ToString(), TextOf("coinNumber"));
			Assert.StartsWith("PRIZE\n", TextOf("timer"));
			// A second prize tap before the timer runs out answers with the wait message and must
			// not pay again, as the balance check below shows.
			play.Do("click PrizeButton", "wait 0.2");
			Assert.StartsWith("NEXT PRIZE IN", TextOf("UpDownText"));
			Assert.Equal(coins, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	// The free gift closed by its back button before it is opened stops bouncing where the panel put it.
	[Fact]
	public void Rule_AFreeGiftClosedUnopenedStopsBouncing()
	{
		using (var play = new Play(Play.Returning()))
		{
			Chase.ToGameOver(play);
			play.Do("click PrizeButton", "wait 3");
			Transform gift = GameObject.Find("FreeGift").transform;
			// BackGiftButton is called directly while the gift is still bouncing, three seconds
			// after the panel opened.
			GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIControl>().BackGiftButton();
			play.Do("wait 1");
			Assert.Equal(UnityEngine.Screen.height, gift.position.y);
		}
	}

	[Fact]
	public void Job16_ATeamAndADivePackBoughtWithCoinsAreKeptAndTheTeamIsPicked()
	{
		// 2500 coins: the team costs the 2000 shown below, leaving 500, and the 10-dive pack
		// brings that to the 50 the second session checks.
		string data = WithCoins(2500);
		using (var play = new Play(data))
		{
			play.Do("wait 3", "click StoreButton", "wait 2");
			Assert.Equal("BHOOLA", TextOf("teamName"));
			Assert.Equal("2000", TextOf("coinButtonText"));
			play.Do("click coinButton", "wait 1");
			Assert.Equal("BHOOLA", TextOf("TeamName"));
			play.Do("click StoreItemBack", "wait 1", "click diveItemGameObject", "wait 1");
			Assert.Equal(("10 DIVES", "DIVES"), (TextOf("divePackText"), TextOf("teamName")));
			play.Do("click diveButton", "wait 1");
			Assert.Equal("DIVES X 10", TextOf("TeamName"));
		}
		// A fresh Play on the same data shows whether both purchases were kept.
		using (var play = new Play(data))
		{
			Assert.Equal((1, 10), (StoreInventory.GetItemBalance("gha"), StoreInventory.GetItemBalance("dive_id")));
			play.Do("wait 3");
			Assert.Equal(("50", "10"), (TextOf("coinNumber"), TextOf("diveNumber")));
			play.Do("click StoreButton", "wait 2");
			// An owned team offers PICK instead of its price, and picking it costs nothing.
			Assert.Equal("PICK", TextOf("coinButtonText"));
			Assert.Contains("[analytics] Selected Team:GHA", play.Do("click coinButton", "wait 1"));
			Assert.Equal(SpacialPackID.GHA, TeamHandler.instance.currentBattingTeam);
			// No team batted before: the second batsman keeps the default team's (BANGLADESH) artwork.
			Assert.Equal(Resources.LoadAll<Sprite>("Teams/sheetBN1"), TeamHandler.instance.getOldBatsmenList());
			Assert.Equal(50, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	[Fact]
	public void Job17_RealMoneyItemsAnswerCannotConnectAndRestoreGivesNothing()
	{
		using (var play = new Play(Play.Returning()))
		{
			// The swipe moves the strip to the 200-coin pack; with billing not paying, every
			// real-money item answers with the connection error.
			play.Do("wait 3", "click StoreButton", "wait 2", "swipe -1300 0", "wait 1");
			Assert.Equal("200 COINS", TextOf("coinPackText"));
			play.Do("click buyButton", "wait 0.5");
			Assert.Contains("t \"CANNOT CONNECT, TRY LATER\"", play.Screen());
			play.Do("wait 2", "swipe -400 0", "wait 1");
			Assert.Equal("REMOVE ADS", TextOf("teamName"));
			play.Do("click buyButton", "wait 0.5");
			Assert.Contains("t \"CANNOT CONNECT, TRY LATER\"", play.Screen());
			play.Do("wait 2", "click RestorePurchases", "wait 1");
			// No loading panel left up after the restore, and all three balances stay zero.
			Assert.Null(GameObject.Find("LoadingPnl"));
			Assert.Equal((0, 0, 0), (StoreInventory.GetItemBalance("gold_coin"), StoreInventory.GetItemBalance("removeads"), PlayerPrefs.GetInt("IsRemoveAds")));
		}
	}

	[Fact]
	public void Job18_ATriedTeamBatsTheNextGameThenItsBuyOfferIsUnpaid()
	{
		using (var play = new Play(Play.Returning()))
		{
			// Seeding Unity's random generator fixes which team the try offer shows.
			UnityEngine.Random.InitState(1);
			Chase.ToGameOver(play);
			play.Do("click StorePushScreen", "wait 1");
			Assert.Equal("TRY THE NEXT GAME WITH", TextOf("UpText"));
			string team = TextOf("NameText");
			play.Do("click PickorBuy", "wait 1", "click GameOverScreenDone", "wait 1");
			Chase.ToGameOver(play);
			Assert.Equal(team, TeamHandler.instance.GetTeamName(TeamHandler.instance.currentBattingTeam));
			play.Do("click StorePushScreen", "wait 1");
			// After the tried game, the same team is offered for sale with a 200-coin bonus; the
			// unpaid purchase credits neither coins nor the team.
			Assert.Equal("BUY THIS TEAM NOW AND GET BONUS\n200", TextOf("UpText"));
			Assert.Equal(team, TextOf("NameText"));
			Assert.Equal("$0.99", TextOf("PriceText"));
			play.Do("click PickorBuy", "wait 0.5");
			Assert.Contains("t \"CANNOT CONNECT, TRY LATER\"", play.Screen());
			Assert.Equal(0, StoreInventory.GetItemBalance("gold_coin"));
			Assert.Equal(0, StoreInventory.GetItemBalance(STI.GetTeamID(TeamHandler.instance.currentBattingTeam)));
		}
	}

	// Every strip item's id (STI) is an item Store.cs registers, sold under the same product id; a dive pack gives
	// the dives its store screen shows.
	[Fact]
	public void Rule_EveryStoreItemIdResolvesToTheGoodStoreRegisters()
	{
		var goods = new Store().GetGoods();
		foreach (SpacialPackID id in Enum.GetValues(typeof(SpacialPackID)))
		{
			// SingleOrDefault also fails the test if two goods share the same id.
			VirtualGood good = goods.SingleOrDefault(g => g.ItemId == STI.GetTeamID(id));
			Assert.True(good != null, id + " has no good");
			Assert.Equal(STI.GetTeamID(id), ((PurchaseWithMarket)good.PurchaseType).MarketItem.ProductId);
		}
		// Each dive pack's GoodAmount must equal the dive count its store screen shows.
		foreach (var (id, dives) in new[] { (SpacialPackID.DIVE2, 5), (SpacialPackID.DIVE3, 10), (SpacialPackID.DIVE5, 20) })
			Assert.Equal(dives, ((SingleUsePackVG)goods.Single(g => g.ItemId == STI.GetTeamID(id))).GoodAmount);
	}

	// A paid coin pack credits its coins once; paid remove-ads is owned, sets the no-ads flag and leaves the strip.
	[Fact]
	public void Rule_PaidCoinPackPaysOnceAndPaidRemoveAdsLeavesTheStrip()
	{
		using (var play = new Play(Play.Returning()))
		{
			// With BillingPays set, market purchases succeed, so coin packs and remove-ads are
			// credited.
			SoomlaStore.BillingPays = true;
			play.Do("wait 3", "click StoreButton", "wait 2", "swipe -1300 0", "wait 1", "click buyButton", "wait 1");
			Assert.Equal("COINS X 200", TextOf("TeamName"));
			Assert.Equal(200, StoreInventory.GetItemBalance("gold_coin"));
			play.Do("click StoreItemBack", "wait 1", "swipe -1700 0", "wait 1", "click buyButton", "wait 1");
			Assert.Equal((1, 1), (StoreInventory.GetItemBalance("removeads"), PlayerPrefs.GetInt("IsRemoveAds")));
			// The balance is still 200 after the second purchase, so the coin pack was not
			// credited again.
			Assert.Equal(200, StoreInventory.GetItemBalance("gold_coin"));
			play.Do("click StoreItemBack", "wait 1");
			// Once remove-ads is owned, its entry is gone from the screen dump.
			Assert.DoesNotContain("[removeAds]", play.Screen());
		}
	}

	// Back pressed while a paid coin pack is answered: the store strip opens again as wide and placed as before.
	[Fact]
	public void Rule_AStripRebuiltByAPurchaseWhileClosedKeepsItsWidth()
	{
		using (var play = new Play(Play.Returning()))
		{
			SoomlaStore.BillingPays = true;
			play.Do("wait 3", "click StoreButton", "wait 2");
			RectTransform strip = GameObject.Find("TeamGen").GetComponent<TeamGen>().touchRect.GetComponent<RectTransform>();
			// The strip's width and horizontal place as first opened, before any purchase rebuilds
			// it.
			var opened = (strip.sizeDelta.x, strip.localPosition.x);
			// Back is pressed right after the buy tap, so the purchase is answered while the item
			// screen is closing.
			play.Do("swipe -1300 0", "wait 1", "click buyButton", "back", "wait 1", "click StoreItemBack", "wait 1");
			Assert.Equal(opened, (strip.sizeDelta.x, strip.localPosition.x));
		}
	}
}
