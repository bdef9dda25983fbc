/*
 * Represents one shared-data record: a string payload, a numeric id and an ordered list of custom
 * fields, each unique by key. The constructor seeds the dummy, author and social-author fields,
 * and the author, socialAuthorUid and isDummy properties read and write those fields by key rather
 * than through members of their own. AddCustomField keeps keys unique by removing any field with
 * the same key before appending, while the private string helpers update an existing string field
 * in place. A new record has id -1 and EMPTY_STRING as data until something assigns them.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MetaSharedData
{
    
    
    [System.NonSerialized]
    public static String EMPTY_STRING = "[EMPTY]";
    
    
    [System.NonSerialized]
    public static String CUSTOM_FIELD_DUMMY_KEY = "IS_DUMMY";
    
    
    [System.NonSerialized]
    public static String CUSTOM_FIELD_AUTHOR_KEY = "GS_AUTHOR";
    
    
    [System.NonSerialized]
    public static String CUSTOM_FIELD_SOCIAL_AUTHOR_UID_KEY = "SOCIALNETWORK_AUTHOR";
    
    
    [System.NonSerialized]
    public static String CUSTOM_FIELD_DAILY_REWARD_KEY = "DAILY_REWARD_";
    
    
    [System.NonSerialized]
    public static String CUSTOM_FIELD_WEEKLY_REWARD_KEY = "WEEKLY_REWARD_";
    
    
    private int _id;
    
    
    private String _data;
    
    
    private UnityScript.Lang.Array _customFields;
    
    
    /// <summary>
    /// Example: new MetaSharedData("a", "b") yields fields in the order IS_DUMMY="FALSE",
    /// GS_AUTHOR="a", SOCIALNETWORK_AUTHOR="b"; a null author still creates its field, holding
    /// null.
    /// </summary>
    public MetaSharedData(String author, String socialAuthor)
    {
        _id = -1;
        _data = EMPTY_STRING;
        _customFields = new UnityScript.Lang.Array();
        AddCustomField(new MetaCustomFieldString(CUSTOM_FIELD_DUMMY_KEY, "FALSE"));
        AddCustomField(new MetaCustomFieldString(CUSTOM_FIELD_AUTHOR_KEY, author));
        AddCustomField(new MetaCustomFieldString(CUSTOM_FIELD_SOCIAL_AUTHOR_UID_KEY, socialAuthor));
    }
    
    public virtual String data
    {
        get { return _data; }
        set { _data = value; }
    }
    
    /// <summary>
    /// Replacing by key moves the field to the end: adding GS_AUTHOR again to the example above
    /// gives the order IS_DUMMY, SOCIALNETWORK_AUTHOR, GS_AUTHOR.
    /// </summary>
    public virtual void AddCustomField(MetaCustomField m)
    {
        MetaCustomField existingField = GetCustomFieldFromKey(m.key);
        if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(existingField, null))
        {
            RemoveCustomField(existingField);
        }
        _customFields.push(m);
    }
    
    public virtual void RemoveCustomField(MetaCustomField m)
    {
        // Stops at the first match, so only one entry is removed; splice shifts the later fields
        // down one index.
        for(int i = 0; i < numCustomFields; i++)
        {
            MetaCustomField field = GetCustomField(i);
            if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(m, field))
            {
                _customFields.splice(i, 1);
                break;
            }
        }
    }
    
    public virtual MetaCustomField GetCustomField(int i)
    {
        return _customFields[i] as MetaCustomField;
    }
    
    /// <summary>
    /// Linear search that returns the first field whose key matches by string value, or null when
    /// none does.
    /// </summary>
    public virtual MetaCustomField GetCustomFieldFromKey(String key)
    {
        for(int i = 0; i < numCustomFields; i++)
        {
            MetaCustomField field = GetCustomField(i);
            if(key == field.key)
            {
                return field;
            }
        }
        return null;
    }
    
    public virtual int numCustomFields
    {
        get { return _customFields.length; }
    }
    
    public virtual int id
    {
        get { return _id; }
        set { _id = value; }
    }
    
    public virtual bool isEmpty
    {
        // Compares data with EMPTY_STRING by string value, so data that was set to the same text
        // also counts as empty.
        get { return _data == EMPTY_STRING; }
    }
    
    public virtual UnityScript.Lang.Array customFields
    {
        get { return _customFields; }
    }
    
    /// <summary>
    /// Returns null both when the key is missing and when the field's value is not a string.
    /// </summary>
    private String GetCustomStringValue(String key)
    {
        MetaCustomField previousField = GetCustomFieldFromKey(key);
        return Boo.Lang.Runtime.RuntimeServices.EqualityOperator(previousField, null) ? null : previousField.value as String;
    }
    
    /// <summary>
    /// A non-string field under the key fails the as cast and is replaced by a new string field
    /// appended at the end; an existing string field is updated in place and keeps its position.
    /// </summary>
    private void SetCustomStringValue(String key, String value)
    {
        MetaCustomFieldString field = GetCustomFieldFromKey(key) as MetaCustomFieldString;
        if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, null))
        {
            field = new MetaCustomFieldString(key, value);
            AddCustomField(field);
        }
        else
        {
            field.value = value;
        }
    }
    
    public virtual String author
    {
        get { return GetCustomStringValue(CUSTOM_FIELD_AUTHOR_KEY); }
        set { SetCustomStringValue(CUSTOM_FIELD_AUTHOR_KEY, value); }
    }
    
    public virtual String socialAuthorUid
    {
        get { return GetCustomStringValue(CUSTOM_FIELD_SOCIAL_AUTHOR_UID_KEY); }
        set { SetCustomStringValue(CUSTOM_FIELD_SOCIAL_AUTHOR_UID_KEY, value); }
    }
    
    public virtual object isDummy
    {
        set
        {
            MetaCustomFieldString field = GetCustomFieldFromKey(CUSTOM_FIELD_DUMMY_KEY) as MetaCustomFieldString;
            // Any value the Boo runtime treats as true stores "TRUE", anything else "FALSE"; there
            // is no getter, so the flag is read back through GetCustomFieldFromKey.
            String dummyValue = Boo.Lang.Runtime.RuntimeServices.ToBool(value) ? "TRUE" : "FALSE";
            if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, null))
            {
                field.value = dummyValue;
            }
            else
            {
                AddCustomField(new MetaCustomFieldString(CUSTOM_FIELD_DUMMY_KEY, dummyValue));
            }
        }
    }
    
    /// <summary>
    /// True until an id other than -1 is assigned.
    /// </summary>
    public virtual bool isNew
    {
        get { return id == -1; }
    }
}
