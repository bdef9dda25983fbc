/*
 * Wraps one PlayerPrefs string entry named by the constructor argument: getLocal loads it when the
 * key exists, flush writes data back, and clear deletes the key.
 */
using System;
using UnityEngine;

[Serializable]
public class SharedObject
{ 
	private string _name;

	public string data;

	public SharedObject(string s)
	{ 
    	data = string.Empty; 
    	_name = s; 
    }

	public static SharedObject getLocal(string s)
	{ 
    	SharedObject so = new SharedObject(s); 
	    if (PlayerPrefs.HasKey(s)) { 
	    	so.data = PlayerPrefs.GetString(s); 
	    }
	    return so; 
    }

    public virtual void flush()
    { 
    	PlayerPrefs.SetString(_name, data); 
    }

    public virtual void clear()
    { 
    	PlayerPrefs.DeleteKey(_name); 
    }
}
