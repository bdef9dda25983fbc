/*
 * A growable list of ints built like the object lists, but because an int slot cannot be null,
 * unused slots hold NULL_VALUE instead. length counts the used front of vectorArray; capacity
 * starts at START_UNIT and grows by STEP_UNIT, and removals shift later values down and refill the
 * freed slot with NULL_VALUE.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class intArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public int[] vectorArray; 
	public int length; 
  
  
	[NonSerialized]
	private static int NULL_VALUE = -2147483648;
  
	// constructor
	public intArray()
	{
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
  
  
	public virtual void AddObject(int obj)
	{ 
    	int i = 0; 
    	if (RuntimeServices.op_Equality(vectorArray, null)){ 
    		vectorArray = new int[START_UNIT]; 
    		i = 0; 
        	// A new int array is all zeros, so every slot is set to NULL_VALUE first.
        	while (i < vectorArray.Length) 
        	{ 
        		vectorArray[i] = NULL_VALUE; 
        		i ++; 
        	} 
    	} 
    	vectorArray[length] = obj; 
    	length ++; 
    	if (length >= vectorArray.Length) 
    	{ 
    		int[] newVector = new int[vectorArray.Length + STEP_UNIT]; 
    		i = 0; 
    		while (i < vectorArray.Length) 
    		{ 
    			newVector[i] = vectorArray[i]; 
    			i ++; 
    		} 
    		// Only the added STEP_UNIT slots need filling: growing from 10 to 20 sets slots 10 to
    		// 19.
    		i = vectorArray.Length; 
    		while (i < newVector.Length) 
    		{ 
    			newVector[i] = NULL_VALUE; 
    			i ++; 
    		} 
    		vectorArray = newVector; 
    	}
    }
	
	public virtual void RemoveObject(int obj)
	{ 
    	bool found = false; 
    	int i = 0; 
    	while( i < length) 
    	{ 
    		if (!found && vectorArray[i] == obj) 
    		{ 
    			found = true; 
    		} 
    		if (found) 
    		{ 
    			// Reads at i+1 stay in range because each add leaves a spare slot at index length.
    			vectorArray[i] = vectorArray[i+1]; 
    
    		}
			++i;
    	} 
    	if (found) 
    	{ 
    		vectorArray[i] = NULL_VALUE; 
    		length --; 
    	}else 
    	{ 
    		Debug.Log("WARNING :: intArray::RemoveObject :: Object not found not found"); 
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
    	
    	
    	vectorArray[i] = NULL_VALUE; 
    	length --; 
    }
	
	public virtual bool Contains(int c)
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
    		vectorArray[i] = NULL_VALUE; 
    	} 
    	length = 0; 
    }
	
	public virtual void AddIfNotIn(int obj)
	{ 
    	if (Contains(obj )) { 
    		return; 
    	}
    	AddObject(obj ); 
    }
	
	public virtual int push(int o)
	{
		// Always returns 0 after appending.
		AddObject(o); return 0;
	}
	
	public virtual int shift()
	{ 
    	if (length<=0) { 
    	    return NULL_VALUE ; 
    	}
    	int returnObj = vectorArray[0]; 
    	int i = 0; 
    	while (i < length-1) 
    	{ 
    		vectorArray[i] = vectorArray[i+1] ; 
    		i = i + 1 ; 
    	} 
    	vectorArray[i] = NULL_VALUE ; 
    	length--; 
    	return returnObj; 
    }
	
	public virtual int pop()
	{ 
		if (length<=0) { 
		    return NULL_VALUE ; 
		}else 
		{ 
			length--; 
			int returnVal = vectorArray[length]; 
			vectorArray[length] = NULL_VALUE ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(int obj)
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

	public virtual int PickRandom()
	{ 
		// An empty list returns -1; otherwise Math.random is scaled by length and floored to
		// choose the index.
		if (length > 0) { 
		    int index = (int)Math.floor(Math.random()*length); 
		    return vectorArray[index]; 
		} 
		return -1; 
	}
}
