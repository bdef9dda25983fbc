/*
 * Stores Sfx references in a list that grows in fixed steps: vectorArray is allocated lazily with
 * START_UNIT slots, enlarged by STEP_UNIT whenever it fills, and length counts the used prefix.
 * Adds append at the end; removals keep order by moving later items down one place.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SfxArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public Sfx[] vectorArray; 
	public int length; 
  
	public SfxArray()
	{ 
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
  
  
	public virtual void AddObject(Sfx obj)
	{ 
    	if (RuntimeServices.op_Equality(vectorArray, null)){ 
    		vectorArray = new Sfx[START_UNIT]; 
    	} 
    	vectorArray[length] = obj; 
    	length ++; 
    	// Growth is checked after the write, so the slot at index length is free for
    	// RemoveObject's shift to read.
    	if (length >= vectorArray.Length) 
    	{ 
    		Sfx[] newVector = new Sfx[vectorArray.Length + STEP_UNIT]; 
    		for (int i=0; i<vectorArray.Length; i++) { 
    			newVector[i] = vectorArray[i]; 
    		} 
    		vectorArray = newVector; 
    	}
    }
	
	public virtual void RemoveObject(Sfx obj)
	{ 
    	bool found = false; 
    	int i = 0; 
    	while( i < length) 
    	{ 
    		if (!found && RuntimeServices.EqualityOperator(vectorArray[i], obj)) 
    		{ 
    			found = true; 
    		} 
    		if (found) 
    		{ 
    			// From the match onward each item is overwritten by the next; with [a,b,c],
    			// removing b leaves [a,c,null].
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
    		Debug.Log("WARNING :: SfxArray::RemoveObject :: Object not found not found"); 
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
    	
    	
    	vectorArray[i] = null; 
    	length --; 
    }
	
	/// <summary>
	/// Linear scan over the used prefix only; slots past length are ignored.
	/// </summary>
	public virtual bool Contains(Sfx c)
	{ 
    	int i = 0;
    	while(i < length) {
    		if (RuntimeServices.EqualityOperator(vectorArray[i], c)) { 
    			return true; 
    		}
			++i;
    	} 
    	return false; 
    }
	
	public virtual void Clear()
	{ 
    	// Only used slots are nulled; the capacity stays, so later adds reuse it.
    	for (int i=0; i<length; i++) 
    	{ 
    		vectorArray[i] = null; 
    	} 
    	length = 0; 
    }
	
	public virtual void AddIfNotIn(Sfx obj)
	{ 
    	if (Contains(obj )) { 
    		return; 
    	}
    	AddObject(obj ); 
    }
	
	public virtual Sfx push(Sfx o)
	{
		AddObject(o); return null;
	}

	public virtual Sfx shift()
	{ 
    	if (length<=0) { 
    	    return null ; 
    	}
    	Sfx returnObj = vectorArray[0]; 
    	int i = 0; 
    	while (i < length-1) 
    	{ 
    		vectorArray[i] = vectorArray[i+1] ; 
    		i = i + 1 ; 
    	} 
    	vectorArray[i] = null ; 
    	length--; 
    	return returnObj; 
    }
	
	public virtual Sfx pop()
	{ 
		if (length<=0) { 
		    return null ; 
		}else 
		{ 
			// length is reduced before reading, so it indexes the last stored item.
			length--; 
			Sfx returnVal = vectorArray[length]; 
			vectorArray[length] = null ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(Sfx obj)
	{ 
    	int i = 0;
    	while(i < (length)) {
    		if (RuntimeServices.EqualityOperator(vectorArray[i], obj )) { 
    			return i; 
    		}
			i++;
    	} 
    	return -1; 
    }
} 
