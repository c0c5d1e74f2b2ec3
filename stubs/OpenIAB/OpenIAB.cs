// Stand-in for OnePF's OpenIAB (a billing service: not rebuilt): only the types and members that
// OpenIABTest uses. It answers unpaid: init reports billing supported, the inventory holds only what was
// bought, and a purchase fails unless a test's own call has set purchasesSucceed; consuming removes it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }
	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku;
		public override string ToString() => "Purchase " + Sku;
	}

	/// <summary>What the store held when it was queried.</summary>
	public class Inventory
	{
		readonly List<Purchase> purchases;
		internal Inventory(IEnumerable<Purchase> held) { purchases = held.ToList(); }
		public bool HasPurchase(string sku) => purchases.Any(p => p.Sku == sku);
		public Purchase GetPurchase(string sku) => purchases.FirstOrDefault(p => p.Sku == sku);
		public override string ToString() => "Inventory [" + string.Join(", ", purchases) + "]";
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class OpenIAB
	{
		/// <summary>Stand-in only: false answers every purchase unpaid. Only a test sets it.</summary>
		public static bool purchasesSucceed;
		/// <summary>Stand-in only: what was bought and not yet consumed.</summary>
		public static readonly List<Purchase> owned = new List<Purchase>();

		/// <summary>The one store here sells every sku under its own name: nothing to map.</summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options)
		{
			Debug.Log("OpenIAB.init: verify " + options.verifyMode + ", " + options.storeSearchStrategy + ", keys for " + string.Join(", ", options.storeKeys.Keys));
			OpenIABEventManager.billingSupportedEvent?.Invoke();
		}

		public static void queryInventory(string[] skus) =>
			OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory(owned.Where(p => skus.Contains(p.Sku))));

		public static void purchaseProduct(string sku)
		{
			if (!purchasesSucceed)
			{
				OpenIABEventManager.purchaseFailedEvent?.Invoke(1, "not paid: " + sku);
				return;
			}
			var purchase = new Purchase { Sku = sku };
			owned.Add(purchase);
			OpenIABEventManager.purchaseSucceededEvent?.Invoke(purchase);
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (owned.Remove(purchase))
				OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
			else
				OpenIABEventManager.consumePurchaseFailedEvent?.Invoke("not owned: " + purchase.Sku);
		}
	}
}
