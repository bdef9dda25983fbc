// Stand-in for DGPlugin, the entitlements and "more games" plug-in of the Nook and Amazon builds: prints what it is asked and knows no entitlement.
using System;
using UnityEngine;

public delegate void DGPluginEntitlementEvent(string[] entitlements);

public class DGPlugin : MonoBehaviour
{
	public event DGPluginEntitlementEvent OnEntitlementsLoaded;

	public void LoadEntitlements()
	{
		Console.WriteLine("plugin: DGPlugin.LoadEntitlements");
		PluginMessages.Send(() => { if (OnEntitlementsLoaded != null) OnEntitlementsLoaded(new string[0]); });
	}

	public void ShowMoreGames() { Console.WriteLine("plugin: DGPlugin.ShowMoreGames"); }
}
