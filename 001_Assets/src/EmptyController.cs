/*
 * Supplies a do-nothing implementation of eight service interfaces, so code that talks to
 * achievements, shared data, metrics, premium items, save files, scores, social networks and stats
 * can run with no real backend plugged in. ExternalAPIManager hands out one shared instance of it
 * as the default for every slot and again after ResetAll. Every action method returns without
 * effect, no callback passed as an argument is invoked, and every query answers with false, zero,
 * null, an empty string or a default DateTime. Code that only moves on inside a callback will not
 * move on with this backend, so callers should check getconnected, getloggedIn or getdataLoaded
 * first.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class EmptyController : IAchievementAPI, IDataSharingAPI, IMetricsAPI, IPremiumAPIController, ISaveFileAPI, IScoreAPI, ISocialNetworkAPI, IStatsAPI
{
    
    
    private Callback _connectSuccessCallback;
    
    
    private Callback _connectErrorCallback;
    
    
    private Callback _onPurchaseCallback;
    
    
    /// <summary>
    /// Returns at once without calling pSuccess or pError, and getconnected and getloggedIn still
    /// answer false afterwards.
    /// </summary>
    public virtual void Connect(MovieClip root, Callback pSuccess, Callback pError)
    {
    }
    
    public virtual void SaveToAPI(bool placeCurrent)
    {
    }
    
    public virtual void ShowBar(object o)
    {
    }
    
    public virtual void HideBar()
    {
    }
    
    public virtual void FlashBar()
    {
    }
    
    /// <summary>
    /// InUse answers false for this backend, so a caller can test it before relying on any other
    /// result from the same object.
    /// </summary>
    public virtual bool InUse()
    {
        return false;
    }
    
    /// <summary>
    /// Premium queries: no item is ever owned or last purchased here, and GetItemNumBought and both
    /// cost getters below return 0 for any item, including null.
    /// </summary>
    public virtual bool HasItem(MetaExternalPremiumItem m)
    {
        return false;
    }
    
    public virtual bool getconnected()
    {
        return false;
    }
    
    public virtual bool getloggedIn()
    {
        return false;
    }
    
    public virtual void SendScore(int score, object extra, MetaExternalScoreboard m)
    {
    }
    
    public virtual void bestowAchievement(MetaExternalAchievement m)
    {
    }
    
    public virtual void ShowLogin(object o)
    {
    }
    
    public virtual void ShowItem(MetaExternalPremiumItem m)
    {
    }
    
    public virtual void ShowStore(object o)
    {
    }
    
    /// <summary>
    /// The string is dropped and onDone is not called, so getsavedData still returns null and
    /// getisEmpty still returns false after a save.
    /// </summary>
    public virtual void SaveData(String s, Callback onDone)
    {
    }
    
    public virtual void RefreshSavedFile(Callback onDone)
    {
    }
    
    /// <summary>
    /// Returns null, while the currency and account-name getters below return String.Empty, so
    /// callers reading strings from this backend must handle both.
    /// </summary>
    public virtual String getsavedData()
    {
        return null;
    }
    
    public virtual bool getisEmpty()
    {
        return false;
    }
    
    public virtual void setconnectSuccessCallback(Callback value)
    {
        _connectSuccessCallback = value;
    }
    
    public virtual void setconnectErrorCallback(Callback value)
    {
        _connectErrorCallback = value;
    }
    
    public virtual bool getdataLoaded()
    {
        return false;
    }
    
    public virtual void setonDataLoadedCallback(Callback value)
    {
    }
    
    public virtual void ShowHighscore(MetaExternalScoreboard m)
    {
    }
    
    public virtual void setonPurchaseCallback(Callback value)
    {
        _onPurchaseCallback = value;
    }
    
    public virtual int GetItemNumBought(MetaExternalPremiumItem m)
    {
        return 0;
    }
    
    public virtual int GetItemCostGold(MetaExternalPremiumItem m)
    {
        return 0;
    }
    
    public virtual int GetItemCostPoint(MetaExternalPremiumItem m)
    {
        return 0;
    }
    
    /// <summary>
    /// Currency names and acronyms come back as String.Empty rather than null, so they can be
    /// concatenated or have their Length read without a null check.
    /// </summary>
    public virtual String getgoldCurrencyName()
    {
        return String.Empty;
    }
    
    public virtual String getpointCurrencyName()
    {
        return String.Empty;
    }
    
    public virtual String getgoldAcronym()
    {
        return String.Empty;
    }
    
    public virtual String getpointAcronym()
    {
        return String.Empty;
    }
    
    public virtual int getmyGold()
    {
        return 0;
    }
    
    public virtual int getmyPoint()
    {
        return 0;
    }
    
    public virtual void ClearData()
    {
    }
    
    public virtual String getaccountName()
    {
        return String.Empty;
    }
    
    public virtual void RecordAPlay()
    {
    }
    
    public virtual void RecordStats(String name, String group)
    {
    }
    
    public virtual void setonLogInCallback(Callback value)
    {
    }
    
    /// <summary>
    /// The only answer in this class that is not a default value; it is the fixed name of this
    /// backend.
    /// </summary>
    public virtual String getnameOfSystem()
    {
        return "Empty";
    }
    
    public virtual bool getcanShowMyMoney()
    {
        return false;
    }
    
    public virtual bool getmustShowPurchasePopup()
    {
        return false;
    }
    
    /// <summary>
    /// Friend lookups return null for every index, name or uid, and getnumFriends is 0, so a loop
    /// from 0 to getnumFriends never calls GetFriendAt.
    /// </summary>
    public virtual MetaSocialNetworkUser GetFriendAt(int i)
    {
        return null;
    }
    
    public virtual MetaSocialNetworkUser GetFriendFromName(String name)
    {
        return null;
    }
    
    public virtual MetaSocialNetworkUser GetFriendFromUid(String uid)
    {
        return null;
    }
    
    public virtual MetaSocialNetworkUser getuser()
    {
        return null;
    }
    
    public virtual int getnumFriends()
    {
        return 0;
    }
    
    public virtual void LoadProfile(Callback loadFinished)
    {
    }
    
    /// <summary>
    /// Each data-sharing call here returns null instead of a query object, so a caller that calls
    /// AddSuccessCallback or reads isPending on the result gets a NullReferenceException unless it
    /// tests for null first.
    /// </summary>
    public virtual MetaSharedDataQuerySave SaveSharedData(MetaSharedData s, bool addAuthField, bool isDummy)
    {
        return null;
    }
    
    public virtual MetaSharedDataQueryFlag FlagData(MetaSharedData metaData)
    {
        return null;
    }
    
    public virtual MetaSharedDataQueryRate RateData(int rate, MetaSharedData metaData)
    {
        return null;
    }
    
    public virtual void ProcessQuery(MetaSharedDataQuery query)
    {
    }
    
    public virtual UnityScript.Lang.Array ConvertRawData(UnityScript.Lang.Array @params)
    {
        return null;
    }
    
    public virtual MetaSharedData getmyData()
    {
        return null;
    }
    
    public virtual bool getfriendsLoaded()
    {
        return false;
    }
    
    public virtual MetaSharedDataQuery LoadMyFriendData()
    {
        return null;
    }
    
    public virtual String getauthorKey()
    {
        return null;
    }
    
    public virtual String getsocialNetworkAuthorKey()
    {
        return null;
    }
    
    public virtual UnityScript.Lang.Array getfriendsData()
    {
        return null;
    }
    
    public virtual MetaSharedDataQuery GiveDailyReward(int reward)
    {
        return null;
    }
    
    public virtual MetaSharedDataQuery GiveWeeklyReward(int reward)
    {
        return null;
    }
    
    /// <summary>
    /// Reward totals are 0 and both can-give flags are false, so this backend never offers a daily
    /// or weekly reward.
    /// </summary>
    public virtual float gettotalDailyReward()
    {
        return 0;
    }
    
    public virtual float gettotalWeeklyReward()
    {
        return 0;
    }
    
    public virtual float gettotalReward()
    {
        return 0;
    }
    
    public virtual bool getcanGiveDailyReward()
    {
        return false;
    }
    
    public virtual bool getcanGiveWeekReward()
    {
        return false;
    }
    
    public virtual bool gethasReceivedRewardToday()
    {
        return false;
    }
    
    public virtual bool gethasReceivedRewardThisWeek()
    {
        return false;
    }
    
    /// <summary>
    /// new DateTime() is DateTime.MinValue, so subtracting the current time from it gives a large
    /// negative TimeSpan.
    /// </summary>
    public virtual DateTime getnextDailyReward()
    {
        return new DateTime();
    }
    
    public virtual DateTime getnextWeelyReward()
    {
        return new DateTime();
    }
    
    public virtual void SendNotification(MetaSocialNetworkNotification msg, Callback success, Callback failed)
    {
    }
    
    public virtual bool getcanShowHighscore()
    {
        return false;
    }
    
    public virtual void SendLevel(int level, object extra)
    {
    }
    
    public virtual void SendStat(MetaStatData m)
    {
    }
    
    public virtual void LoadPicture(MetaSocialNetworkUser m, Callback c)
    {
    }
    
    /// <summary>
    /// callback is not invoked, so a consumption flow that continues from it stops here.
    /// </summary>
    public virtual void ConsumeItem(MetaExternalPremiumItem m, int numToConsume, Callback callback)
    {
    }
    
    public virtual bool IsLastItemPurchased(MetaExternalPremiumItem m)
    {
        return false;
    }
    
    /// <summary>
    /// Same DateTime.MinValue default as the reward dates above.
    /// </summary>
    public virtual DateTime getServerStartingTime()
    {
        return new DateTime();
    }
    
    public virtual void ShowAchievement()
    {
    }
    
    /// <summary>
    /// Same answer as getuser above: both casings of this accessor return null.
    /// </summary>
    public virtual MetaSocialNetworkUser getUser()
    {
        return null;
    }
}
