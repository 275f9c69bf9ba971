// Stands in for Soomla Store's runtime (namespace Soomla.Store): SoomlaStore, StoreInventory, StoreInfo, StoreEvents.
// The virtual economy is real and local: balances are kept in <Engine.DataPath>/store.txt (one "itemId=balance" a line;
// in memory only while DataPath is null) and read again after UnityEngine.Engine.Cleared. App-store billing is a
// stand-in answering on a later frame: unpaid (OnMarketPurchaseCancelled) unless a test sets SoomlaStore.BillingPays.
// Prints "[billing] ..." per market purchase attempt and per restore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		/// <summary>TEST-ONLY switch, never set by the game: true makes market purchases answer paid (the item is
		/// credited, then OnMarketPurchase is raised). Default false (unpaid); Engine.Cleared sets it back to false.</summary>
		public static bool BillingPays;

		static List<(int frames, Action action)> pending = new List<(int, Action)>();

		static SoomlaStore()
		{
			Engine.LateTick += Tick;
			Engine.Cleared += () => { pending.Clear(); BillingPays = false; };
		}

		public static void Initialize(IStoreAssets assets)
		{
			foreach (VirtualItem item in assets.GetCurrencies().Concat<VirtualItem>(assets.GetGoods()).Concat(assets.GetCurrencyPacks()))
				StoreInfo.Items[item.ItemId] = item;
		}

		/// <summary>Nothing was bought for money here, so nothing is restored.</summary>
		public static void RestoreTransactions()
		{
			Console.WriteLine("[billing] restore transactions: nothing to restore");
			Later(1, () => StoreEvents.OnRestoreTransactionsStarted());
			Later(2, () => StoreEvents.OnRestoreTransactionsFinished(true));
		}

		/// <summary>Runs the action at the LateTick of the frames-th frame after the current one.</summary>
		internal static void Later(int frames, Action action) { pending.Add((frames + 1, action)); }

		static void Tick()
		{
			var now = pending;
			pending = new List<(int, Action)>();
			foreach (var entry in now) if (entry.frames > 1) pending.Add((entry.frames - 1, entry.action));
			foreach (var entry in now) if (entry.frames <= 1) entry.action();
		}
	}

	public static class StoreInfo
	{
		/// <summary>Items registered by Initialize, by item id (kept across Engine.Cleared: they are the game's definitions).</summary>
		internal static Dictionary<string, VirtualItem> Items = new Dictionary<string, VirtualItem>();

		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			foreach (VirtualItem item in Items.Values)
				if (item is PurchasableVirtualItem purchasable && purchasable.PurchaseType is PurchaseWithMarket market && market.MarketItem.ProductId == productId)
					return purchasable;
			throw new KeyNotFoundException("Soomla: no item with product id " + productId);
		}
	}

	public static class StoreInventory
	{
		static Dictionary<string, int> balances;

		static StoreInventory() { Engine.Cleared += () => balances = null; }

		static string FilePath { get { return Path.Combine(Engine.DataPath, "store.txt"); } }

		static Dictionary<string, int> Balances()
		{
			if (balances == null)
			{
				balances = new Dictionary<string, int>();
				if (Engine.DataPath != null && File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int equals = line.LastIndexOf('=');
						balances[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
					}
			}
			return balances;
		}

		static void SetBalance(string itemId, int balance)
		{
			Balances()[itemId] = balance;
			if (Engine.DataPath == null)
				return;
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllLines(FilePath, balances.Select(entry => entry.Key + "=" + entry.Value));
		}

		/// <summary>0 for an item never given, also before SoomlaStore.Initialize.</summary>
		public static int GetItemBalance(string itemId)
		{
			return Balances().TryGetValue(itemId, out int balance) ? balance : 0;
		}

		/// <summary>A LifetimeVG stays at most 1; a SingleUsePackVG adds amount × its size to its good.</summary>
		public static void GiveItem(string itemId, int amount)
		{
			StoreInfo.Items.TryGetValue(itemId, out VirtualItem item);
			if (item is SingleUsePackVG pack)
				GiveItem(pack.GoodItemId, amount * pack.GoodAmount);
			else
				SetBalance(itemId, item is LifetimeVG ? Math.Min(1, GetItemBalance(itemId) + amount) : GetItemBalance(itemId) + amount);
		}

		/// <summary>Stops at 0.</summary>
		public static void TakeItem(string itemId, int amount)
		{
			SetBalance(itemId, Math.Max(0, GetItemBalance(itemId) - amount));
		}

		/// <summary>Billing stand-in for an item sold for money: answers on a later frame, cancelled (nothing given)
		/// unless SoomlaStore.BillingPays, then the item is credited before OnMarketPurchase.</summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = (PurchasableVirtualItem)StoreInfo.Items[itemId];
			if (!(item.PurchaseType is PurchaseWithMarket market))
				return;
			bool paid = SoomlaStore.BillingPays;
			Console.WriteLine("[billing] buy " + item.Name + " (" + market.MarketItem.ProductId + ", " + market.MarketItem.MarketPriceAndCurrency + "): " + (paid ? "paid" : "cancelled, no billing service"));
			SoomlaStore.Later(1, () =>
			{
				if (!paid)
				{
					StoreEvents.OnMarketPurchaseCancelled(item);
					return;
				}
				GiveItem(itemId, 1);
				StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
			});
		}
	}

	/// <summary>Static delegate fields, as in Soomla; subscribers are dropped on Engine.Cleared.</summary>
	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<int> OnUnexpectedStoreError;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;

		static StoreEvents()
		{
			Reset();
			Engine.Cleared += Reset;
		}

		static void Reset()
		{
			OnMarketPurchase = delegate { };
			OnMarketPurchaseCancelled = delegate { };
			OnUnexpectedStoreError = delegate { };
			OnRestoreTransactionsStarted = delegate { };
			OnRestoreTransactionsFinished = delegate { };
		}
	}
}
