// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager), which is not on
// these machines: a store that answers unpaid. Its answers arrive on a later frame, as the device's
// do. Only the tests add a SKU to paidByTest: it is then bought, and listed as owned.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;

	public override string ToString()
	{
		return "GoogleSkuInfo " + productId;
	}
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
	// only the tests add to it
	public static HashSet<string> paidByTest = new HashSet<string>();

	public static void init(string publicKey)
	{
		Console.WriteLine("GoogleIAB: billing started");
	}

	public static void queryInventory(string[] skus)
	{
		Console.WriteLine("GoogleIAB: inventory asked for " + string.Join(", ", skus));
		PlayerLoop.Later(0, delegate
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				infos.Add(new GoogleSkuInfo { productId = sku });
				if (paidByTest.Contains(sku))
					purchases.Add(new GooglePurchase { productId = sku });
			}
			if (GoogleIABManager.queryInventorySucceededEvent != null)
				GoogleIABManager.queryInventorySucceededEvent(purchases, infos);
		});
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Console.WriteLine("GoogleIAB: purchase of " + sku + " asked");
		PlayerLoop.Later(0, delegate
		{
			if (paidByTest.Contains(sku))
			{
				Console.WriteLine("GoogleIAB: " + sku + " paid");
				if (GoogleIABManager.purchaseSucceededEvent != null)
					GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
			}
			else
			{
				Console.WriteLine("GoogleIAB: " + sku + " not paid, purchase failed");
				if (GoogleIABManager.purchaseFailedEvent != null)
					GoogleIABManager.purchaseFailedEvent("not paid", 1);
			}
		});
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			foreach (object item in (IEnumerable)obj)
				Console.WriteLine(item);
		}
	}
}
