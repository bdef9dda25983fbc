/*
 * Describes one achievement by the identifier it carries on each external service, so an
 * achievement backend can read the id it needs. The constructor copies its arguments into fields
 * that are only read afterwards. The identifiers differ in type, one int, one float and the rest
 * strings, so callers must read the property that matches their service.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaExternalAchievement
{
    
    
    private int _idGS;
    
    
    private float _idLorveFen;
    
    
    private String _idMoFunZone;
    
    
    private String _idNewgrounds;
    
    
    private String _idSpillGroup;
    
    
    private String _idSocialAffiliates;
    
    
    private String _idGameCenter;
    
    
    private String _idOF;
    
    
    public MetaExternalAchievement(int idGS, float idLorveFen, String idMoFunZone, String idNewgrounds, object gatcha, String idSpillGroup, String idSocialAffiliates, String idGameCenter, String idOF)
    {
        _idGS = idGS;
        _idLorveFen = idLorveFen;
        _idMoFunZone = idMoFunZone;
        _idNewgrounds = idNewgrounds;
        _idSpillGroup = idSpillGroup;
        _idSocialAffiliates = idSocialAffiliates;
        _idGameCenter = idGameCenter;
        _idOF = idOF;
    }
    
    /// <summary>
    /// Only getters exist, so an achievement's identifiers are fixed once it is constructed.
    /// </summary>
    public virtual int idGS
    {
        get { return _idGS; }
    }
    
    public virtual float idLorveFen
    {
        get { return _idLorveFen; }
    }
    
    public virtual String idMoFunZone
    {
        get { return _idMoFunZone; }
    }
    
    public virtual String idNewgrounds
    {
        get { return _idNewgrounds; }
    }
    
    public virtual String idSpillGroup
    {
        get { return _idSpillGroup; }
    }
    
    public virtual String idSocialAffiliates
    {
        get { return _idSocialAffiliates; }
    }
    
    public virtual String idGameCenter
    {
        get { return _idGameCenter; }
    }
    
    /// <summary>
    /// idOpenFeint reads _idOF, which is filled from the last constructor argument.
    /// </summary>
    public virtual String idOpenFeint
    {
        get { return _idOF; }
    }
}
