// Stand-in for the Soomla store plug-in (a billing service) that always answers unpaid: purchases are cancelled unless a test has set the next one to succeed.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action OnMarketItemsRefreshStarted = delegate { };
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished = delegate { };
		public static Action<string> OnMarketItemsRefreshFailed = delegate { };
		public static Action<int> OnUnexpectedStoreError = delegate { };
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		/// <summary>Keeps the purchasable items of the assets by item id, then raises OnSoomlaStoreInitialized.</summary>
		public static void Initialize(IStoreAssets assets)
		{
			items.Clear();
			foreach (VirtualGood g in assets.GetGoods() ?? new VirtualGood[0]) items[g.ItemId] = g;
			foreach (VirtualCurrencyPack p in assets.GetCurrencyPacks() ?? new VirtualCurrencyPack[0]) items[p.ItemId] = p;
			if (StoreEvents.OnSoomlaStoreInitialized != null) StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInventory
	{
		static bool sNextSucceeds;
		static int sTransaction;

		/// <summary>For tests only: the next BuyItem is paid.</summary>
		public static void SetNextPurchaseSucceeds() { sNextSucceeds = true; }

		/// <summary>Starts a market purchase of the item. Unpaid: it is cancelled and nothing is granted.
		/// Paid (set by a test): OnMarketPurchase carries a generated receipt in 'extra'.</summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem pvi;
			if (itemId == null || !SoomlaStore.items.TryGetValue(itemId, out pvi)) throw new VirtualItemNotFoundException("itemId", itemId);
			StoreEvents.OnMarketPurchaseStarted(pvi);
			if (!sNextSucceeds)
			{
				StoreEvents.OnMarketPurchaseCancelled(pvi);
				return;
			}
			sNextSucceeds = false;
			string trans = "stand-in-" + (++sTransaction);
			PurchaseWithMarket pwm = pvi.PurchaseType as PurchaseWithMarket;
			string product = pwm != null ? pwm.MarketItem.ProductId : pvi.ItemId;
			Dictionary<string, string> extra = new Dictionary<string, string>();
			extra["transactionIdentifier"] = trans;
			extra["originalTransactionIdentifier"] = trans;
			extra["receiptBase64"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("receipt:" + product + ":" + trans));
			StoreEvents.OnMarketPurchase(pvi, "", extra);
		}
	}
}
