/*
 * Manages an ordered, growable collection of TextField references. vectorArray holds them at the
 * front and length says how many; capacity begins at START_UNIT on the first add and rises by
 * STEP_UNIT each time length reaches it. Each removal keeps the remaining order by shifting, then
 * nulls the freed slot.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class TextFieldArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public TextField[] vectorArray; 
	public int length; 
  
	public TextFieldArray()
	{ 
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
  
  
	public virtual void AddObject(TextField obj)
	{ 
    	if (RuntimeServices.op_Equality(vectorArray, null)){ 
    		vectorArray = new TextField[START_UNIT]; 
    	} 
    	vectorArray[length] = obj; 
    	length ++; 
    	// With the defaults, the 10th, 20th and 30th adds resize to 20, 30 and 40 slots, so index
    	// length is spare after each add.
    	if (length >= vectorArray.Length) 
    	{ 
    		TextField[] newVector = new TextField[vectorArray.Length + STEP_UNIT]; 
    		for (int i=0; i<vectorArray.Length; i++) { 
    			newVector[i] = vectorArray[i]; 
    		} 
    		vectorArray = newVector; 
    	}
    }
	
	public virtual void RemoveObject(TextField obj)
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
    			// Each slot from the match on takes the next one, so [a,b,c,d] minus b becomes
    			// [a,c,d,null].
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
    		Debug.Log("WARNING :: TextFieldArray::RemoveObject :: Object not found not found"); 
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
	
	public virtual bool Contains(TextField c)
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
    	// Clears only the used slots and keeps the allocated capacity.
    	for (int i=0; i<length; i++) 
    	{ 
    		vectorArray[i] = null; 
    	} 
    	length = 0; 
    }
	
	public virtual void AddIfNotIn(TextField obj)
	{ 
    	// Skips the add when an equal TextField is already present.
    	if (Contains(obj )) { 
    		return; 
    	}
    	AddObject(obj ); 
    }
	
	public virtual TextField push(TextField o)
	{
		AddObject(o); return null;
	}

	public virtual TextField shift()
	{ 
    	if (length<=0) { 
    	    return null ; 
    	}
    	TextField returnObj = vectorArray[0]; 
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
	
	public virtual TextField pop()
	{ 
		if (length<=0) { 
		    return null ; 
		}else 
		{ 
			// Returns the last item and nulls its slot; an empty list gives null.
			length--; 
			TextField returnVal = vectorArray[length]; 
			vectorArray[length] = null ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(TextField obj)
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
