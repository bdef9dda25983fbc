// Stand-in for Prime31's Google Play In-App Billing plug-in (IABAndroid, IABAndroidManager): billing is there, but no purchase is ever paid.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static void init(string publicKey)
	{
		Console.WriteLine("plugin: IABAndroid.init " + publicKey);
		// billingSupportedEvent always follows init here; the real plug-in reports whether Google
		// Play billing is available.
		PluginMessages.Send(() => { if (IABAndroidManager.billingSupportedEvent != null) IABAndroidManager.billingSupportedEvent(); });
	}

	public static void purchaseProduct(string productId)
	{
		Console.WriteLine("plugin: IABAndroid.purchaseProduct " + productId);
		PluginMessages.Send(() => { if (IABAndroidManager.purchaseFailedEvent != null) IABAndroidManager.purchaseFailedEvent("unpaid: no store behind this build"); });
	}
}

public class IABAndroidManager : MonoBehaviour
{
	public static Action billingSupportedEvent;
	public static Action<string> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<string> purchaseCancelledEvent;
	public static Action<string> confirmationFailedEvent;
}
