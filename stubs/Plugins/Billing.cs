// Stand-in for the Google Play (IABAndroid) and Amazon (AmazonIAP) in-app billing plugins. No
// store is reached: every purchase request ends in the plugin's failed event (unpaid). Only a
// test's own call of RaiseSucceeded raises a success event.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static bool BillingStarted;
	public static void init(string publicKey) { BillingStarted = true; }
	public static void startCheckBillingAvailableRequest() { }
	public static void stopBillingService() { BillingStarted = false; }
	public static void purchaseProduct(string productId)
	{
		Engine.Output("store: purchase " + productId + " not paid");
		IABAndroidManager.RaiseFailed(productId);
	}
}

public static class IABAndroidManager
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void RaiseFailed(string productId) { if (purchaseFailedEvent != null) purchaseFailedEvent(productId); }
	/// <summary>For a test only: the store's answer that the purchase went through.</summary>
	public static void RaiseSucceeded(string productId) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId); }
}

public class AmazonReceipt
{
	public string sku;
	public AmazonReceipt(string sku) { this.sku = sku; }
}

public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] skus) { }
	public static void initiatePurchaseRequest(string sku)
	{
		Engine.Output("store: purchase " + sku + " not paid");
		AmazonIAPManager.RaiseFailed(sku);
	}
}

public static class AmazonIAPManager
{
	public static event Action<string> purchaseFailedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;

	internal static void RaiseFailed(string sku) { if (purchaseFailedEvent != null) purchaseFailedEvent(sku); }
	/// <summary>For a test only: the store's answer that the purchase went through.</summary>
	public static void RaiseSucceeded(string sku) { if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(new AmazonReceipt(sku)); }
}

/// <summary>Stand-in for the iOS StoreKit plugin's event listener: a component with nothing to do here.</summary>
public class StoreKitEventListener : MonoBehaviour { }
