// Stand-in for the billing and ad plug-in (namespace Prime31): no store, no ads network. Billing
// answers unpaid: the store holds no purchase unless a test's own call puts one in `owned`, and
// only a test's own call raises purchaseSucceededEvent or purchaseFailedEvent.
using System;
using System.Collections;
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
		public static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
		static bool started;

		public static void init(string publicKey) { started = true; }

		public static void queryInventory(string[] skus)
		{
			if (!started)
				GoogleIABManager.queryInventoryFailedEvent?.Invoke("billing is not started");
			else
				GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.ToList(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}
	}

	public static class AdMobAndroid
	{
		static bool ready;

		public static void requestInterstital(string adUnitId) { ready = true; Debug.Log("AdMob: interstitial requested"); }
		public static bool isInterstitalReady() { return ready; }
		public static void displayInterstital() { ready = false; Debug.Log("AdMob: interstitial shown"); }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
		}
	}
}
