// Stand-in for the app store's billing plug-in, not the service: it answers unpaid. Only a test's
// own call to GoogleIAB.markBought marks a product as bought.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase {
	public string productId;

	public override string ToString () {
		return "purchase " + productId;
	}
}

public class GoogleSkuInfo {
	public string productId;

	public override string ToString () {
		return "product " + productId;
	}
}

public static class GoogleIABManager {
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
}

public static class GoogleIAB {
	static HashSet<string> bought = new HashSet<string> ();

	public static void markBought (string productId) {
		bought.Add (productId);
	}

	public static void init (string publicKey) {
		Debug.Log ("billing: init");
	}

	public static void queryInventory (string[] skus) {
		GoogleIABManager.queryInventorySucceededEvent?.Invoke (skus.Where (bought.Contains).Select (id => new GooglePurchase { productId = id }).ToList (),
			skus.Select (id => new GoogleSkuInfo { productId = id }).ToList ());
	}

	public static void purchaseProduct (string productId, string developerPayload) {
		Debug.Log ("billing: " + productId + " not paid");
		GoogleIABManager.purchaseFailedEvent?.Invoke ("not paid");
	}

	public static void consumeProduct (string productId) {
		if (bought.Remove (productId)) GoogleIABManager.consumePurchaseSucceededEvent?.Invoke (new GooglePurchase { productId = productId });
	}
}

namespace Prime31 {
	public static class Utils {
		public static void logObject (object obj) {
			Debug.Log (string.Join (", ", ((IEnumerable)obj).Cast<object> ()));
		}
	}
}
