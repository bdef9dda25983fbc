/*
 * Adapts the Google Play billing plugin to IPremiumAPIController. The constructor subscribes to
 * the plugin's static events before calling IABAndroid.init with the public key. Billing support
 * marks the controller as logged in, while purchase failure, confirmation failure and cancellation
 * all go through onPurchaseFailed. ShowItem records a single pending item and starts the purchase
 * by its Google id, and the success and failure handlers clear that item and call back. Connect
 * only stores callbacks.
 */
using System;
using UnityEngine;

[Serializable]
public class Prime31GooglePlayInApp : IPremiumAPIController
{
	private IABAndroidManager _inAppManager;
	private StoreKitEventListener _gameCenterEventListener;
	private MetaExternalPremiumItem _lastSoldItem;
	private MetaExternalPremiumItem _pendingItem;
	private Callback _onPurchaseComplete;
	private Callback _onPurchaseFailed;
	private Callback _onLogin;
	private Callback _onLoginFailed;
	/// <summary>
	/// Set only by the billing-supported event and never reset to false; both getconnected and
	/// getloggedIn report it.
	/// </summary>
	private bool _loggedIn;
	
	public Prime31GooglePlayInApp(string publickey)
	{		
		IABAndroidManager.billingSupportedEvent += delegate { this.onLogin(); };
		IABAndroidManager.purchaseFailedEvent += delegate { this.onPurchaseFailed(); };
		// Confirmation failure and cancellation are reported exactly like a failed purchase, so
		// the error callback cannot tell them apart.
		IABAndroidManager.confirmationFailedEvent += delegate { this.onPurchaseFailed(); };
		IABAndroidManager.purchaseCancelledEvent += delegate { this.onPurchaseFailed(); };		
		IABAndroidManager.purchaseSucceededEvent += delegate { this.onPurchaseSuccess(); };
		this._loggedIn = false;
		this._pendingItem = null;
		IABAndroid.init(publickey);
	}

	public virtual void Connect(MovieClip root, Callback success, Callback error)
	{
		this._onLogin = success;
		this._onLoginFailed = error;
	}

	public virtual void onLogin()
	{
		this._loggedIn = true;
	}
	
	public virtual void onPurchaseFailed()
	{
		this._pendingItem = null;
		if (this._onPurchaseFailed != null)
		{
			this._onPurchaseFailed.DoCallback();
		}
	}

	public virtual void onPurchaseSuccess()
	{
		Debug.Log("onPurchaseSuccess : " + this._pendingItem.idGoogleIAP + "/" + this._onPurchaseComplete);
		// The last sold item is set before the callback and the pending item is cleared after it,
		// so the callback can query IsLastItemPurchased.
		this._lastSoldItem = this._pendingItem;
		if (this._onPurchaseComplete != null)
		{
			this._onPurchaseComplete.DoCallback();
		}
		this._pendingItem = null;
	}

	public virtual void onRequestSuccess()
	{
		if (this._pendingItem != null)
		{
			StoreKitBinding.purchaseProduct(this._pendingItem.idInAppApple, 1);
		}
	}

	/// <summary>
	/// Acts only when a purchase is pending: it drops that item and fires the error callback once;
	/// with nothing pending it does nothing.
	/// </summary>
	public virtual void onRequestFailed()
	{
		if (this._pendingItem != null)
		{
			this._pendingItem = null;
			if (this._onPurchaseFailed != null)
			{
				this._onPurchaseFailed.DoCallback();
			}
		}
	}
	
	public virtual bool getconnected()
	{
		return this._loggedIn;
	}
	public virtual bool getloggedIn()
	{
		return this._loggedIn;
	}
	public virtual string getnameOfSystem()
	{
		return "prime31";
	}
	public virtual void ShowBar(object o)
	{
	}
	public virtual void ShowLogin(object o)
	{
	}
	public virtual void ShowItem(MetaExternalPremiumItem m)
	{
		// Before billing support is reported, onPurchaseFailed clears any pending item and fires
		// the error callback, then execution continues to the checks below.
		if (!this._loggedIn)
		{
			this.onPurchaseFailed();		
		}
		// Only one purchase can be in flight; later calls return without any callback until the
		// pending one resolves.
		if (this._pendingItem != null)
		{
			return;
		}
		this._pendingItem = m;
		Debug.Log("Purchase Product : " + this._pendingItem.idGoogleIAP);
		IABAndroid.purchaseProduct(m.idGoogleIAP);
	}
	
	public virtual void ShowStore(object o)
	{
	}	

	public virtual void HideBar()
	{
	}
	public virtual void FlashBar()
	{
	}
	public virtual bool InUse()
	{
		return false;
	}
	public virtual bool HasItem(MetaExternalPremiumItem m)
	{
		return this.GetItemNumBought(m) > 0;
	}
	public virtual bool IsLastItemPurchased(MetaExternalPremiumItem m)
	{
		return this._lastSoldItem == m;
	}
	public virtual void setonPurchaseCallback(Callback c)
	{
		this._onPurchaseComplete = c;
	}
	public virtual void setonPurchaseCallbackError(Callback c)
	{
		this._onPurchaseFailed = c;
	}
	public virtual void setonLogInCallback(Callback c)
	{
	}
	public virtual int GetItemNumBought(MetaExternalPremiumItem m)
	{
		int numItem = 0;
		UnityScript.Lang.Array arr = StoreKitBinding.getAllSavedTransactions().ToArray();
		for (int i = 0; i < arr.length; i++)
		{
			StoreKitTransaction tran = (arr[i] as StoreKitTransaction);
			// Counts saved StoreKit transactions whose productIdentifier matches idInAppApple;
			// HasItem treats one or more as owned.
			if (tran.productIdentifier == m.idInAppApple)
			{
				numItem++;
			}
		}
		return numItem;
	}
	public virtual int GetItemCostGold(MetaExternalPremiumItem m)
	{
		return 0;
	}
	public virtual int GetItemCostPoint(MetaExternalPremiumItem m)
	{
		return 0;
	}	

	public virtual void ConsumeItem(MetaExternalPremiumItem m, int numToConsume, Callback callback)
	{
	}
	public virtual string getgoldCurrencyName()
	{
		return string.Empty;
	}
	public virtual string getpointCurrencyName()
	{
		return string.Empty;
	}
	public virtual string getgoldAcronym()
	{
		return string.Empty;
	}
	public virtual string getpointAcronym()
	{
		return string.Empty;
	}
	public virtual string getaccountName()
	{
		return string.Empty;
	}
	public virtual int getmyGold()
	{
		return 0;
	}
	public virtual int getmyPoint()
	{
		return 0;
	}
	public virtual bool getcanShowMyMoney()
	{
		return false;
	}	
	public virtual bool getmustShowPurchasePopup()
	{
		return false;
	}
}
