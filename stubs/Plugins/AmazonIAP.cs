// Stand-in for Prime31's Amazon In-App Purchasing plug-in (AmazonIAP, AmazonIAPManager): no purchase is ever paid.
using System;
using UnityEngine;

public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] items)
	{
		Console.WriteLine("plugin: AmazonIAP.initiateItemDataRequest " + string.Join(",", items));
	}

	public static void initiatePurchaseRequest(string sku)
	{
		Console.WriteLine("plugin: AmazonIAP.initiatePurchaseRequest " + sku);
		// Always fails, a frame later; the real plug-in asks Amazon's store.
		PluginMessages.Send(() => { if (AmazonIAPManager.purchaseFailedEvent != null) AmazonIAPManager.purchaseFailedEvent(); });
	}
}

public class AmazonIAPManager : MonoBehaviour
{
	public static Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static Action purchaseFailedEvent;
}

public class AmazonIAPEventListener : MonoBehaviour
{
}

public class AmazonReceipt
{
}
