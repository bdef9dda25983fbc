/*
 * Keeps one static, process-wide slot per service interface, and lets game code swap a real
 * backend into each slot at runtime. All eight slots start out pointing at the single
 * EmptyController, and ResetAll points them all back to it. Callers fetch the current
 * implementation through the get methods, so a setter call affects later lookups but not
 * references a caller already holds.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ExternalAPIManager
{
    
    
    /// <summary>
    /// Must stay above the other fields: static initializers run in textual order, so moving it
    /// down would leave the slots below it initialized to null.
    /// </summary>
    [System.NonSerialized]
    private static EmptyController _emptyController = new EmptyController();
    
    
    [System.NonSerialized]
    private static ISaveFileAPI _savedFileAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IPremiumAPIController _premiumAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IAchievementAPI _achievementAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IScoreAPI _scoreAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IMetricsAPI _metricsAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static ISocialNetworkAPI _socialNetworkAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IDataSharingAPI _dataSharingAPI = _emptyController;
    
    
    [System.NonSerialized]
    private static IStatsAPI _statsAPI = _emptyController;
    
    
    /// <summary>
    /// Each setter stores its argument with no null check; passing null makes the matching getter
    /// return null until the slot is set again or ResetAll runs.
    /// </summary>
    public static void SetPremiumAPI(IPremiumAPIController p)
    {
        _premiumAPI = p;
    }
    
    public static void SetAchievementAPI(IAchievementAPI a)
    {
        _achievementAPI = a;
    }
    
    public static void SetScoreAPI(IScoreAPI s)
    {
        _scoreAPI = s;
    }
    
    public static void SetSaveFileAPI(ISaveFileAPI s)
    {
        _savedFileAPI = s;
    }
    
    public static void SetMetricsAPI(IMetricsAPI m)
    {
        _metricsAPI = m;
    }
    
    public static void SetSocialNetwrokAPI(ISocialNetworkAPI m)
    {
        _socialNetworkAPI = m;
    }
    
    public static void SetDataSharing(IDataSharingAPI m)
    {
        _dataSharingAPI = m;
    }
    
    public static void SetStatsAPI(IStatsAPI m)
    {
        _statsAPI = m;
    }
    
    public static IPremiumAPIController getPremiumAPI()
    {
        return _premiumAPI;
    }
    
    public static IAchievementAPI getAchievementAPI()
    {
        return _achievementAPI;
    }
    
    public static IScoreAPI getScoreAPI()
    {
        return _scoreAPI;
    }
    
    public static ISaveFileAPI getSavedFileAPI()
    {
        return _savedFileAPI;
    }
    
    /// <summary>
    /// Points all eight slots back at the shared EmptyController; backends set earlier are only
    /// dropped from the slots, and nothing is called on them.
    /// </summary>
    public static void ResetAll()
    {
        _savedFileAPI = _emptyController;
        _premiumAPI = _emptyController;
        _achievementAPI = _emptyController;
        _scoreAPI = _emptyController;
        _metricsAPI = _emptyController;
        _socialNetworkAPI = _emptyController;
        _dataSharingAPI = _emptyController;
        _statsAPI = _emptyController;
    }
    
    /// <summary>
    /// Returns the very instance the slots fall back to, so comparing a getter's result with it by
    /// reference shows whether a real backend is set.
    /// </summary>
    public static EmptyController getEmptyController()
    {
        return _emptyController;
    }
    
    public static IMetricsAPI getMetricsAPI()
    {
        return _metricsAPI;
    }
    
    public static ISocialNetworkAPI getSocialNetworkAPI()
    {
        return _socialNetworkAPI;
    }
    
    public static IDataSharingAPI getDataSharingAPI()
    {
        return _dataSharingAPI;
    }
    
    public static IStatsAPI getStatsAPI()
    {
        return _statsAPI;
    }
}
