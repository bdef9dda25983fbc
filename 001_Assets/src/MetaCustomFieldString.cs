/*
 * A custom field holding a string; the two-argument constructor defaults expiry to TYPE_FOREVER,
 * and assigning a non-string through value stores null because of the as cast.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaCustomFieldString : MetaCustomField
{
    
    
    private String _value;
    
    
    public MetaCustomFieldString(String key, String value) : base(key, MetaCustomFieldExpireType.TYPE_FOREVER)
    {
        _value = value;
    }
    
    public MetaCustomFieldString(String key, String value, int expiringType) : base(key, expiringType)
    {
        _value = value;
    }
    
    public override object value
    {
        get { return _value; }
        set { _value = value as String; }
    }
}
