// Stand-in for the Soomla store (billing). It answers unpaid: every purchase asked for is cancelled,
// and nothing but a test's own call of StoreEvents.OnMarketPurchase completes one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
	}

	public class PurchaseWithMarket {
		public PurchaseWithMarket (string productId, double price) { }
	}

	public class VirtualCategory { }

	public class VirtualCurrency {
		public VirtualCurrency (string name, string description, string itemId) { }
	}

	public class PurchasableVirtualItem {
		public string ItemId;
		public PurchasableVirtualItem (string itemId) { ItemId = itemId; }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public VirtualCurrencyPack (string name, string description, string itemId, int amount, string currencyItemId, PurchaseWithMarket purchaseType) : base (itemId) { }
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood (string itemId) : base (itemId) { }
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (itemId) { }
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnSoomlaStoreInitialized;
	}

	public static class SoomlaStore {
		internal static IStoreAssets assets;

		public static void Initialize (IStoreAssets storeAssets) {
			assets = storeAssets;
			StoreEvents.OnSoomlaStoreInitialized?.Invoke ();
		}
	}

	public static class StoreInventory {
		public static void BuyItem (string itemId) {
			Debug.Log ("BuyItem " + itemId);
			IEnumerable<PurchasableVirtualItem> items = SoomlaStore.assets.GetGoods ().Concat<PurchasableVirtualItem> (SoomlaStore.assets.GetCurrencyPacks ());
			// An unknown itemId makes First throw InvalidOperationException, while Soomla throws
			// its own VirtualItemNotFoundException.
			StoreEvents.OnMarketPurchaseCancelled?.Invoke (items.First (item => item.ItemId == itemId));
		}
	}
}
