/*
 * A custom field whose integer value is kept inside a SecureNumber; the value getter returns that
 * number boxed as an object.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaCustomFieldNumber : MetaCustomField
{
    
    
    private SecureNumber _value;
    
    
    public MetaCustomFieldNumber(String key, int value, int expiringType) : base(key, expiringType)
    {
        _value = new SecureNumber();
        _value.value = value;
    }
    
    public override object value
    {
        get { return _value.value; }
    }
}
