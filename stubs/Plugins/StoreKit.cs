// Stand-in for Prime31's StoreKit plug-in (StoreKitBinding, StoreKitManager): payments are unavailable and no purchase is ever paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class StoreKitBinding
{
	public static bool canMakePayments() { return false; }

	public static void requestProductData(string[] productIdentifiers)
	{
		Console.WriteLine("plugin: StoreKitBinding.requestProductData " + string.Join(",", productIdentifiers));
		PluginMessages.Send(() => { if (StoreKitManager.productListRequestFailedEvent != null) StoreKitManager.productListRequestFailedEvent("unpaid: no store behind this build"); });
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		Console.WriteLine("plugin: StoreKitBinding.purchaseProduct " + productIdentifier + " " + quantity);
		PluginMessages.Send(() => { if (StoreKitManager.purchaseCancelledEvent != null) StoreKitManager.purchaseCancelledEvent("unpaid: no store behind this build"); });
	}

	/// <summary>
	/// Always empty here, where the plug-in returns the transactions it has saved.
	/// </summary>
	public static List<StoreKitTransaction> getAllSavedTransactions() { return new List<StoreKitTransaction>(); }
}

public class StoreKitManager : MonoBehaviour
{
	public static Action<List<StoreKitProduct>> productListReceivedEvent;
	public static Action<string> productListRequestFailedEvent;
	public static Action<StoreKitTransaction> purchaseSuccessfulEvent;
	public static Action<string> purchaseCancelledEvent;
	public static Action<string> purchaseFailedEvent;
}

public class StoreKitEventListener : MonoBehaviour
{
}

public class StoreKitTransaction
{
	public string productIdentifier;
}

public class StoreKitProduct
{
}
