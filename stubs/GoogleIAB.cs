// Stand-in for Prime31's Google Play billing plugin (a billing service, not rebuilt). It answers unpaid:
// no product is owned unless a test's own call to GoogleIAB.markOwned says so.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public static class GoogleIABManager
	{
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
	}

	public static class GoogleIAB
	{
		static List<string> owned = new List<string>();

		/// <summary>For tests only: the store now reports this product as bought.</summary>
		public static void markOwned(string productId) { owned.Add(productId); }

		internal static void Reset()
		{
			owned.Clear();
			GoogleIABManager.purchaseSucceededEvent = null;
			GoogleIABManager.purchaseFailedEvent = null;
			GoogleIABManager.queryInventorySucceededEvent = null;
			GoogleIABManager.queryInventoryFailedEvent = null;
		}

		public static void init(string publicKey) { }

		public static void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
			GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}

		public static void purchaseProduct(string sku)
		{
			if (owned.Contains(sku)) GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
			else GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase not paid: " + sku, 1);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(string.Join(", ", ((System.Collections.IEnumerable)obj).Cast<object>())); }
	}
}
