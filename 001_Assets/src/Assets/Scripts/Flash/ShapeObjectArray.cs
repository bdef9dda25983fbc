/*
 * Ordered list of ShapeObject references with manual capacity management: length tracks the filled
 * front of vectorArray, which is created on first use with START_UNIT slots and copied into an
 * array STEP_UNIT larger whenever it fills. Removal, shift and pop each null the slot they vacate,
 * so freed slots hold no references.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ShapeObjectArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public ShapeObject[] vectorArray; 
	public int length; 
  
	public ShapeObjectArray()
	{ 
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
  
  
	public virtual void AddObject(ShapeObject obj)
	{ 
    	if (RuntimeServices.op_Equality(vectorArray, null)){ 
    		vectorArray = new ShapeObject[START_UNIT]; 
    	} 
    	vectorArray[length] = obj; 
    	length ++; 
    	if (length >= vectorArray.Length) 
    	{ 
    		ShapeObject[] newVector = new ShapeObject[vectorArray.Length + STEP_UNIT]; 
    		// Copies every old slot; the extra STEP_UNIT slots start as null.
    		for (int i=0; i<vectorArray.Length; i++) { 
    			newVector[i] = vectorArray[i]; 
    		} 
    		vectorArray = newVector; 
    	}
    }
	
	public virtual void RemoveObject(ShapeObject obj)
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
    			// Items after the first match slide down one place; the read at i+1 is in bounds
    			// because length stays below capacity after each add.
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
    		Debug.Log("WARNING :: ShapeObjectArray::RemoveObject :: Object not found not found"); 
    	}
    }
	
	public virtual void RemoveAt(int index)
	{ 
    	int i= index;
    	
    	// For index length-1 the loop is skipped and only that slot is cleared.
    	while (i< length-1) 
    	{ 
    		vectorArray[i] = vectorArray[i+1]; 
    		i = i +1; 
    	}
    	
    	
    	vectorArray[i] = null; 
    	length --; 
    }
	
	public virtual bool Contains(ShapeObject c)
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
    	for (int i=0; i<length; i++) 
    	{ 
    		vectorArray[i] = null; 
    	} 
    	length = 0; 
    }
	
	public virtual void AddIfNotIn(ShapeObject obj)
	{ 
    	if (Contains(obj )) { 
    		return; 
    	}
    	AddObject(obj ); 
    }
	
	public virtual ShapeObject push(ShapeObject o)
	{
		// Returns null after appending, whatever was added.
		AddObject(o); return null;
	}

	public virtual ShapeObject shift()
	{ 
    	if (length<=0) { 
    	    return null ; 
    	}
    	ShapeObject returnObj = vectorArray[0]; 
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
	
	public virtual ShapeObject pop()
	{ 
		// An empty list returns null rather than throwing.
		if (length<=0) { 
		    return null ; 
		}else 
		{ 
			length--; 
			ShapeObject returnVal = vectorArray[length]; 
			vectorArray[length] = null ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(ShapeObject obj)
	{ 
    	int i = 0;
    	while(i < (length)) {
    		// Returns the first match's index, or -1.
    		if (RuntimeServices.EqualityOperator(vectorArray[i], obj )) { 
    			return i; 
    		}
			i++;
    	} 
    	return -1; 
    }
} 
