/*
 * A growable list of strings: length counts the used front of vectorArray, which starts with
 * START_UNIT slots on the first add and gains STEP_UNIT slots each time it fills. Unlike the
 * object lists, matching uses the C# string == operator, so equal text matches even across
 * different string instances.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class StringArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public string[] vectorArray; 
	public int length; 
  
	public StringArray()
	{ 
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
  
  
	public virtual void AddObject(string obj)
	{ 
    	if (RuntimeServices.op_Equality(vectorArray, null)){ 
    		vectorArray = new string[START_UNIT]; 
    	} 
    	vectorArray[length] = obj; 
    	length ++; 
    	// Example: with the defaults, adding the tenth string makes length 10, so capacity becomes
    	// 20 and index 10 stays free.
    	if (length >= vectorArray.Length) 
    	{ 
    		string[] newVector = new string[vectorArray.Length + STEP_UNIT]; 
    		for (int i=0; i<vectorArray.Length; i++) { 
    			newVector[i] = vectorArray[i]; 
    		} 
    		vectorArray = newVector; 
    	}
    }
	
	public virtual void RemoveObject(string obj)
	{ 
    	bool found = false; 
    	int i = 0; 
    	while( i < length) 
    	{ 
    		// Removes the first equal string only; a null argument matches a stored null.
    		if (!found && vectorArray[i] == obj) 
    		{ 
    			found = true; 
    		} 
    		if (found) 
    		{ 
    			vectorArray[i] = vectorArray[i+1]; 
    
    		}
			++i;
    	} 
    	if (found) 
    	{ 
    		vectorArray[i] = null; 
    		length --; 
    	}else 
    	{ 
    		Debug.Log("WARNING :: StringArray::RemoveObject :: Object not found not found"); 
    	}
    }
	
	public virtual void RemoveAt(int index)
	{ 
    	int i= index;
    	
    	while (i< length-1) 
    	{ 
    		vectorArray[i] = vectorArray[i+1]; 
    		i = i +1; 
    	}
    	
    	
    	// After the loop, i equals length-1, so the old last slot is cleared before length drops.
    	vectorArray[i] = null; 
    	length --; 
    }
	
	public virtual bool Contains(string c)
	{ 
    	int i = 0;
    	while(i < length) {
    		if (vectorArray[i] == c) { 
    			return true; 
    		}
			++i;
    	} 
    	return false; 
    }
	
	public virtual void Clear()
	{ 
    	for (int i=0; i<length; i++) 
    	{ 
    		vectorArray[i] = null; 
    	} 
    	length = 0; 
    }
	
	public virtual void AddIfNotIn(string obj)
	{ 
    	// Contains keeps this from adding a second copy of equal text.
    	if (Contains(obj )) { 
    		return; 
    	}
    	AddObject(obj ); 
    }
	
	public virtual string push(string o)
	{
		AddObject(o); return null;
	}
	
	public virtual string shift()
	{ 
    	if (length<=0) { 
    	    return null ; 
    	}
    	string returnObj = vectorArray[0]; 
    	int i = 0; 
    	// Each remaining string moves down one place before the front one is returned.
    	while (i < length-1) 
    	{ 
    		vectorArray[i] = vectorArray[i+1] ; 
    		i = i + 1 ; 
    	} 
    	vectorArray[i] = null ; 
    	length--; 
    	return returnObj; 
    }
	
	public virtual string pop()
	{ 
		if (length<=0) { 
		    return null ; 
		}else 
		{ 
			length--; 
			string returnVal = vectorArray[length]; 
			vectorArray[length] = null ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(string obj)
	{ 
    	int i = 0;
    	while(i < (length)) {
    		if (vectorArray[i] == obj) { 
    			return i; 
    		}
			i++;
    	} 
    	return -1; 
    }
} 
