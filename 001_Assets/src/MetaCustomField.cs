/*
 * Base class for a keyed custom field on shared data: it holds the key and an expiring type, while
 * its value property yields null and ignores writes unless a subclass overrides it.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaCustomField
{
    
    
    private String _key;
    
    
    private int _expiringType;
    
    
    public MetaCustomField(String key, int expiringType)
    {
        _expiringType = -1;
        _key = key;
        _expiringType = expiringType;
    }
    
    public virtual String key
    {
        get { return _key; }
        set { _key = value; }
    }
    
    public virtual object value
    {
        get { return null; }
        set { }
    }
    
    /// <summary>
    /// A null array gives null; any other array, including an empty one, gives a new plain object.
    /// </summary>
    public static object GetObjectFromArray(UnityScript.Lang.Array array)
    {
        if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array, null))
        {
            return null;
        }
        object o = new object();
        for(uint i = 0; i < array.length; i++)
        {
            MetaCustomField field = array[(int)i] as MetaCustomField;
        }
        return o;
    }
    
    /// <summary>
    /// MetaCustomFieldString defaults this to MetaCustomFieldExpireType.TYPE_FOREVER when no
    /// expiring type is given.
    /// </summary>
    public virtual int expiringType
    {
        get { return _expiringType; }
    }
}
