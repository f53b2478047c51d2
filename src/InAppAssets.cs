using UnityEngine;

using Soomla.Store;

/// <summary>
/// The store catalog passed to SoomlaStore.Initialize in GlobalServices.
/// </summary>
public class InAppAssets : IStoreAssets {

	public const string TYCOON_CURRENCY_ITEM_ID = "currency_gems";
	
	public static VirtualCurrency GEM_CURRENCY = new VirtualCurrency(
		"Gem", // name
		string.Empty, // description
		TYCOON_CURRENCY_ITEM_ID // item id
		);
		
	/// <summary>
	/// GlobalServices.onMarketPurchase matches purchases against these ids. Each id is also used as
	/// the market product id in PurchaseWithMarket below.
	/// </summary>
	public static string REMOVE_ADS_PRODUCT_ID = "blockfruit.removead";
	public static string THREE_MAGIC_HATS = "blockfruit.3_magic_hats";
	
	/// <summary>
	/// Sells 3 units of the gem currency through the market product THREE_MAGIC_HATS at 0.99. The
	/// hats themselves are granted in onMarketPurchase.
	/// </summary>
	public static VirtualCurrencyPack THREE_MAGIC_HATS_PACK = new VirtualCurrencyPack(
		"3 Magic Hats", // name
		"3 Magic Hats", // description
		THREE_MAGIC_HATS, // item id
		3, // number of currencies in the pack
		TYCOON_CURRENCY_ITEM_ID, // the currency associated with this pack
		new PurchaseWithMarket(THREE_MAGIC_HATS, 0.99)); // purchase type: Market with productId

	/// <summary>
	/// A lifetime good is bought once and stays owned.
	/// </summary>
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"Remove All Ads",                           // name
		"Remove All Ads!",                              // description
		REMOVE_ADS_PRODUCT_ID,                                  // item id
		new PurchaseWithMarket(REMOVE_ADS_PRODUCT_ID, 1.99)      // the way this virtual good is purchased
		);
	
	public int GetVersion() {
		return 0;
	}
	
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{GEM_CURRENCY};
	}
	
	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{NO_ADS_LTVG};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{THREE_MAGIC_HATS_PACK};
	}
	
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{  };
	}
	
}
