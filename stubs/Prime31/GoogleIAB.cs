// Stand-in for the Prime31 Google In-App Billing plug-in (not the real plug-in): billing that answers unpaid; only a test's own switch makes a purchase paid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public static class GoogleIAB {
		/// <summary>Stand-in only, for tests: the next purchaseProduct is paid (then it turns off again).</summary>
		public static bool testPurchasePaid;

		static bool started;
		static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();

		/// <summary>
		/// The public key is ignored here and billingSupportedEvent is raised before init returns;
		/// the Prime31 plug-in uses the key to check purchase signatures and reports the setup
		/// result from the store asynchronously.
		/// </summary>
		public static void init(string publicKey) {
			started = true;
			GoogleIABManager.billingSupported();
		}

		public static void queryInventory(string[] skus) {
			if (!started) {
				GoogleIABManager.queryInventoryFailed("billing not started");
				return;
			}
			// Each sku passed in is reported back with only its product id, whether or not it
			// exists; the plug-in returns only skus the store knows, with their price and title
			// filled in.
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
				infos.Add(new GoogleSkuInfo { productId = sku });
			GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(owned.Values), infos);
		}

		public static void purchaseProduct(string sku) {
			bool paid = testPurchasePaid;
			testPurchasePaid = false;
			string error = !started ? "billing not started" : owned.ContainsKey(sku) ? "item already owned" : !paid ? "purchase not paid" : null;
			Debug.Log("IAB purchaseProduct " + sku + ": " + (error ?? "paid"));
			if (error != null) {
				// response codes of Play billing: 3 billing unavailable, 7 item already owned, 1 user cancelled
				GoogleIABManager.purchaseFailed(error, !started ? 3 : owned.ContainsKey(sku) ? 7 : 1);
				return;
			}
			GooglePurchase purchase = new GooglePurchase { productId = sku, orderId = "order." + Guid.NewGuid().ToString("N") };
			owned[sku] = purchase;
			GoogleIABManager.purchaseSucceeded(purchase);
		}

		public static void consumeProduct(string sku) {
			GooglePurchase purchase;
			if (owned.TryGetValue(sku, out purchase)) {
				owned.Remove(sku);
				GoogleIABManager.consumePurchaseSucceeded(purchase);
			} else
				GoogleIABManager.consumePurchaseFailed("item not owned: " + sku);
		}

		public static void consumeProducts(string[] skus) {
			foreach (string sku in skus)
				consumeProduct(sku);
		}
	}

	public static class GoogleIABManager {
		/// <summary>
		/// This stub never raises billingNotSupportedEvent or
		/// purchaseCompleteAwaitingVerificationEvent, although the plug-in does.
		/// </summary>
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void billingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void queryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
		internal static void queryInventoryFailed(string error) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error); }
		internal static void purchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
		internal static void purchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
		internal static void consumePurchaseSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
		internal static void consumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
	}

	public class GooglePurchase {
		public string productId;
		public string orderId;
		public override string ToString() { return "GooglePurchase " + productId + " " + orderId; }
	}

	public class GoogleSkuInfo {
		public string productId;
		public override string ToString() { return "GoogleSkuInfo " + productId; }
	}

	public static class Utils {
		public static void logObject(object obj) {
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string) {
				Debug.Log(obj);
				return;
			}
			foreach (object o in list)
				Debug.Log(o);
		}
	}
}
