// Stand-in for Prime31's Google in-app billing plug-in (a billing service, not rebuilt). It answers
// unpaid: every purchase fails and the inventory holds no purchase. Only a test's own call may set
// testPays or testOwned.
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

		public override string ToString ()
		{
			return productId;
		}
	}

	public class GoogleSkuInfo
	{
		public string productId;

		public override string ToString ()
		{
			return productId;
		}
	}

	public class GoogleIAB
	{
		public static bool testPays;
		public static List<GooglePurchase> testOwned = new List<GooglePurchase> ();

		public static void queryInventory (string[] skus)
		{
			Debug.Log ("billing: inventory asked for " + skus.Length + " SKUs");
			GoogleIABManager.answerInventory (testOwned.Where (p => skus.Contains (p.productId)).ToList (), skus.Select (s => new GoogleSkuInfo { productId = s }).ToList ());
		}

		public static void purchaseProduct (string sku, string payload = "")
		{
			// The payload is ignored here; Prime31 passes it to Google with the purchase.
			Debug.Log ("billing: purchase of " + sku + (testPays ? " paid" : " refused, unpaid"));
			GoogleIABManager.answerPurchase (sku, testPays);
		}
	}

	// The plug-in's object in the scene: the billing's results come back through its events, in its next Update.
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		static GoogleIABManager instance;
		List<Action> answers = new List<Action> ();

		void Awake ()
		{
			instance = this;
		}

		void Update ()
		{
			List<Action> now = answers;
			answers = new List<Action> ();
			foreach (Action answer in now)
				answer ();
		}

		internal static void answerPurchase (string sku, bool paid)
		{
			if (paid)
				instance.answers.Add (() => purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku }));
			else
				instance.answers.Add (() => purchaseFailedEvent?.Invoke ("unpaid", 1));
		}

		internal static void answerInventory (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			instance.answers.Add (() => queryInventorySucceededEvent?.Invoke (purchases, skus));
		}
	}

	public class Utils
	{
		public static void logObject (object obj)
		{
			Debug.Log (obj is IEnumerable list ? "[" + string.Join (", ", list.Cast<object> ()) + "]" : obj);
		}
	}
}
