/*
 * String group names for metrics; NONE is never assigned, so it is null, not an empty string.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetricGroup
{
    
    
    [System.NonSerialized]
    public static String NONE;
    
    
    [System.NonSerialized]
    public static String UI = "ui";
    
    
    [System.NonSerialized]
    public static String VIRAL = "viral";
}
