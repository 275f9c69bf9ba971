// Stands in for Soomla Store's asset model (namespace Soomla.Store): the item classes, purchase types and IStoreAssets
// with the constructors and members the game's Store definition and its callers use.
using System.Collections.Generic;
using System.Globalization;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name;
		public string ItemId;
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) { Name = name; ItemId = itemId; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem { }

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string itemId, PurchaseType purchaseType) { Name = name; ItemId = itemId; PurchaseType = purchaseType; }
	}

	/// <summary>A plain counter good.</summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, itemId, purchaseType) { }
	}

	/// <summary>Owned or not: its balance is at most 1.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, itemId, purchaseType) { }
	}

	/// <summary>Giving one pack adds GoodAmount to the good GoodItemId; the pack's own balance stays 0.</summary>
	public class SingleUsePackVG : VirtualGood
	{
		public string GoodItemId;
		public int GoodAmount;
		public SingleUsePackVG(string goodItemId, int amount, string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, itemId, purchaseType) { GoodItemId = goodItemId; GoodAmount = amount; }
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public abstract class PurchaseType { }

	/// <summary>Bought with real money through the app store (the billing stand-in in StoreInventory.BuyItem).</summary>
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
	}

	public class MarketItem
	{
		public string ProductId;
		/// <summary>Shown on the buy buttons; no market refresh here, so it is the declared USD price.</summary>
		public string MarketPriceAndCurrency;
		public MarketItem(string productId, double price)
		{
			ProductId = productId;
			MarketPriceAndCurrency = "$" + price.ToString("0.00", CultureInfo.InvariantCulture);
		}
	}
}
