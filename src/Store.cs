/*
 * Declares the in-app catalog handed to the Soomla store framework through IStoreAssets: one coin
 * currency, a single-use dive good and dive packs, single-use coin-pack goods, and lifetime goods
 * for each team and for ad removal. The goods are static fields built once when the class is first
 * used, and the interface methods just return arrays of them, so a good reaches the framework only
 * if one of those arrays lists it. Most IDs come from STI helpers keyed by SpacialPackID, so the
 * same helper call must be used here and wherever other code buys, checks or credits that item.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using System.Collections.Generic;

public class Store : IStoreAssets
{
    public Store()
    {
    }

    #region Define Constants
    /**
     * Define Constant Start
     */
    /** Item/Package IDs **/
    public const string DIVE_ID = @"dive_id";
    public const string COIN_ID = @"coin_id";

    /** IAP Product IDs **/
    public const string DIVE_PRODUCT_ID = @"dive";
    /// <summary>
    /// GOLD_COIN_ID is the item id of the coin currency; other code credits coins by passing it to
    /// StoreInventory.GiveItem.
    /// </summary>
    public const string GOLD_COIN_ID = @"gold_coin";


    /**
     * Define The Categories
     */
    public static VirtualCategory TEAMS = new VirtualCategory( 
                                                              "Teams", new List<string>()
                                                              { STI.GetTeamID(SpacialPackID.GHA,false), 
		STI.GetTeamID(SpacialPackID.DRE,false),
		STI.GetTeamID(SpacialPackID.GAB,false),
		STI.GetTeamID(SpacialPackID.DAB,false),
		STI.GetTeamID(SpacialPackID.KRI,false),
		STI.GetTeamID(SpacialPackID.AUSTRALIA,false),
		STI.GetTeamID(SpacialPackID.BANGLADESH,false),
		STI.GetTeamID(SpacialPackID.ENGLAND,false),
		STI.GetTeamID(SpacialPackID.INDIA,false),
		STI.GetTeamID(SpacialPackID.NEWZEALAND,false),
		STI.GetTeamID(SpacialPackID.PAKISTAN,false),
		STI.GetTeamID(SpacialPackID.SOUTHAFRICA,false),
		STI.GetTeamID(SpacialPackID.SRILANKA,false),
		STI.GetTeamID(SpacialPackID.COIN2,false),
		STI.GetTeamID(SpacialPackID.COIN3,false),
		STI.GetTeamID(SpacialPackID.COIN4,false),
		STI.GetTeamID(SpacialPackID.COIN5,false),
		STI.GetTeamID(SpacialPackID.RemoveAds,false),
		STI.GetTeamID(SpacialPackID.DIVE2,false),
		STI.GetTeamID(SpacialPackID.DIVE3,false),
		STI.GetTeamID(SpacialPackID.DIVE5,false)
		
		});

    /** Virtual Goods **/
    public static VirtualGood DIVE = new SingleUseVG(
        "Dive", "Let it slide baby!", DIVE_ID, new PurchaseWithMarket(DIVE_PRODUCT_ID,0.99)
		);

    /// <summary>
    /// Each pack adds its count of units to the good named by DIVE_ID when bought: 5 here, and 10
    /// and 20 in the next two, the same numbers GetDivePackValue returns for the dive reward label.
    /// The pack's item id and market product id are the same STI string.
    /// </summary>
    public static VirtualGood DIVE_2 = new SingleUsePackVG(
        DIVE_ID, 5, "Dive Pack 2", "A pack of 2 Dives",  STI.GetSpacialPackID(SpacialPackID.DIVE2),new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.DIVE2),1.99)
    );
    public static VirtualGood DIVE_3 = new SingleUsePackVG(
        DIVE_ID, 10, "Dive Pack 3", "A pack of 3 Dives",STI.GetSpacialPackID(SpacialPackID.DIVE3),new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.DIVE3),2.99)
    );
    public static VirtualGood DIVE_5 = new SingleUsePackVG(
        DIVE_ID, 20, "Dive Pack 5", "A pack of 5 Dives", STI.GetSpacialPackID(SpacialPackID.DIVE5),new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.DIVE5),2.99)
    );

    /** Virtual Currency **/
    public static VirtualCurrency GOLD_COIN = new VirtualCurrency(
        "Coins","Coins!",GOLD_COIN_ID
    );

	/// <summary>
	/// Coin packs are single-use goods rather than currency packs, so buying one does not raise the
	/// coin balance by itself; StoreItemControl.ActiveCoinStoreScreen credits the coins using
	/// GetCoinPackValue, for example 200 coins for COIN2.
	/// </summary>
	public static VirtualGood COIN_2 = new SingleUseVG (
		"Coin Pack 2","A pack of 2 Coins", STI.GetSpacialPackID(SpacialPackID.COIN2), new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.COIN2),1.99)
		);
	
	public static VirtualGood COIN_3 = new SingleUseVG (
		"Coin Pack 3","A pack of 3 Coins", STI.GetSpacialPackID(SpacialPackID.COIN3), new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.COIN3),2.99)
		);
	
	public static VirtualGood COIN_4 = new SingleUseVG (
		"Coin Pack 4","A pack of 4 Coins", STI.GetSpacialPackID(SpacialPackID.COIN4), new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.COIN4),2.99)
		);
	
	public static VirtualGood COIN_5 = new SingleUseVG (
		"Coin Pack 5","A pack of 5 Coins", STI.GetSpacialPackID(SpacialPackID.COIN5), new PurchaseWithMarket (STI.GetSpacialPackID(SpacialPackID.COIN5),2.99)
		);

	/// <summary>
	/// Lifetime goods are owned at most once, so a balance above zero means owned; StorePushControl
	/// relies on this to skip teams already bought.
	/// </summary>
	public static VirtualGood REMOVEADS = new LifetimeVG(
		"RemoveAds","RemoveAds!", STI.GetTeamID (SpacialPackID.RemoveAds,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.RemoveAds,false),0.99)
		);


	/// <summary>
	/// Team goods use the STI.GetTeamID string, with false as second argument, as both item id and
	/// product id; StorePushControl looks teams up and buys them with that same call, so any change
	/// must be matched there.
	/// </summary>
	public static VirtualGood TEAM_GHA = new LifetimeVG(
		"Bhoola","Bhoola!", STI.GetTeamID (SpacialPackID.GHA,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.GHA,false),0.99)
		);

	public static VirtualGood TEAM_DRE = new LifetimeVG(
		"Dress","Dress!", STI.GetTeamID (SpacialPackID.DRE,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.DRE,false),0.99)
		);

	public static VirtualGood TEAM_GAB = new LifetimeVG(
		"Gabbar","Gabbar!", STI.GetTeamID (SpacialPackID.GAB,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.GAB,false),0.99)
		);

	public static VirtualGood TEAM_DAB = new LifetimeVG(
		"Chullbull","Chullbull!",STI.GetTeamID (SpacialPackID.DAB,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.DAB,false),0.99)
		);

	public static VirtualGood TEAM_KRI = new LifetimeVG(
		"Krush","Krush!", STI.GetTeamID (SpacialPackID.KRI,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.KRI,false),0.99)
		);

	public static VirtualGood TEAM_AUSTRALIA = new LifetimeVG(
		"Australia","Australia!",STI.GetTeamID (SpacialPackID.AUSTRALIA,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.AUSTRALIA,false),0.99)
		);

	public static VirtualGood TEAM_BANGLADESH = new LifetimeVG(
		"Bangladesh","Bangladesh!", STI.GetTeamID (SpacialPackID.BANGLADESH,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.BANGLADESH,false),0.99)
		);

	public static VirtualGood TEAM_ENGLAND = new LifetimeVG(
		"England","England!", STI.GetTeamID (SpacialPackID.ENGLAND,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.ENGLAND,false),0.99)
		);

	public static VirtualGood TEAM_INDIA = new LifetimeVG(
		"India","India!", STI.GetTeamID (SpacialPackID.INDIA,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.INDIA,false),0.99)
		);

	public static VirtualGood TEAM_NEWZEALAND = new LifetimeVG(
		"New_Zealand","New_Zealand!", STI.GetTeamID (SpacialPackID.NEWZEALAND,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.NEWZEALAND,false),0.99)
		);

	public static VirtualGood TEAM_PAKISTAN = new LifetimeVG(
		"Pakistan","Pakistan!", STI.GetTeamID (SpacialPackID.PAKISTAN,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.PAKISTAN,false),0.99)
		);

	public static VirtualGood TEAM_SOUTHAFRICA = new LifetimeVG(
		"South_Africa","South_Africa!", STI.GetTeamID (SpacialPackID.SOUTHAFRICA,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.SOUTHAFRICA,false),0.99)
		);

	public static VirtualGood TEAM_SRILANKA = new LifetimeVG(
		"Sri_Lanka","Sri_Lanka!", STI.GetTeamID (SpacialPackID.SRILANKA,false),new PurchaseWithMarket (STI.GetTeamID(SpacialPackID.SRILANKA,false),0.99)
		);

    #endregion

    #region IStoreAssets implementation

    /// <summary>
    /// Returns a fixed integer as the version of this asset set; nothing else in the class changes
    /// it.
    /// </summary>
    public int GetVersion()
    {
        /*
         * Get Verison
         * IF You Are Not The Develper Dont Play With This Thing Set It Constant
         */
        return 23;
    }

    /// <summary>
    /// Lists the goods registered with the framework, taken from the static fields above; a new
    /// good declared as a field must also be added here to be sold.
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[] { 
		DIVE ,TEAM_GHA,
		TEAM_DRE,
		TEAM_GAB,
		TEAM_DAB,
		TEAM_KRI,
		TEAM_AUSTRALIA,
		TEAM_BANGLADESH,
		TEAM_ENGLAND,
		TEAM_INDIA,
		TEAM_NEWZEALAND,
		TEAM_PAKISTAN,
		TEAM_SOUTHAFRICA,
		TEAM_SRILANKA,
		COIN_2,
		COIN_3,
		COIN_4,
		COIN_5,
		REMOVEADS,
		DIVE_2,
		DIVE_3,
		DIVE_5
		};
    }

    /// <summary>
    /// GOLD_COIN is the only currency, the one that credits made with GOLD_COIN_ID go to.
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] { GOLD_COIN };
    }

    /// <summary>
    /// Returns an empty array: no currency packs exist, since coin packs are sold as goods and
    /// credited by code.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[] {
        };
    }

    /// <summary>
    /// TEAMS is the only category; its id list holds coin, dive and ad-removal entries besides the
    /// teams, all built through STI.GetTeamID.
    /// </summary>
    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[] {
            TEAMS
        };
    }


    #endregion
}
