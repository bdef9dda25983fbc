/*
 * Integer codes for a custom field's expiring type; TYPE_DAILY has no initializer, so it is 0.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaCustomFieldExpireType
{
    
    
    [System.NonSerialized]
    public static int TYPE_DAILY;
    
    
    [System.NonSerialized]
    public static int TYPE_WEEKLY = 1;
    
    
    [System.NonSerialized]
    public static int TYPE_FOREVER = 2;
}
