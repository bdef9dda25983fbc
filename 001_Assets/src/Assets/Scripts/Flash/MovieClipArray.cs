/*
 * A growable list of MovieClip references: vectorArray is the backing store and length counts the
 * live slots at its front, which stay packed in insertion order. Capacity starts at START_UNIT and
 * grows by STEP_UNIT; removals shift later items down, and freed slots are set to null. Matching
 * uses RuntimeServices.EqualityOperator.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MovieClipArray 
{ 
	public int START_UNIT; 
	public int STEP_UNIT; 
	public MovieClip[] vectorArray; 
	public int length; 
	
	// constructor
	public MovieClipArray()
	{ 
		START_UNIT = 10; 
		STEP_UNIT = 10; 
	}
	
	
	public virtual void AddObject(MovieClip obj)
	{ 
		 if (RuntimeServices.op_Equality(vectorArray, null)){ 
		 	vectorArray = new MovieClip[START_UNIT]; 
		 } 
		 vectorArray[length] = obj; 
		 length ++; 
		 // Grows as soon as the array is full, so after each add length stays below
		 // vectorArray.Length; RemoveObject relies on that spare slot. Example: the tenth add
		 // makes length 10, and capacity becomes 20.
		 if (length >= vectorArray.Length) 
		 { 
		 	MovieClip[] newVectorArray = new MovieClip[vectorArray.Length + STEP_UNIT]; 
		 	for (int i=0; i<vectorArray.Length; i++) { 
		 		newVectorArray[i] = vectorArray[i]; 
		 	} 
		 	vectorArray = newVectorArray; 
		 }
	}
	
	public virtual void RemoveObject(MovieClip obj)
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
				// Once the match is found, each slot takes its successor, ending with the spare
				// slot at index length.
				vectorArray[i] = vectorArray[i+1]; 
				
			}
			i++;
		} 
		if (found) 
		{ 
			vectorArray[i] = null; 
			length --; 
		}else 
		{ 
			Debug.Log("WARNING :: MovieClipArray::RemoveObject :: Object not found not found"); 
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
		
		// After shifting, i is length-1, the old last slot, which is cleared.
		vectorArray[i] = null; 
		length --; 
	}
	
	public virtual bool Contains(MovieClip c)
	{ 
		int i = 0;
		while(i < length) {
			if (RuntimeServices.EqualityOperator(vectorArray[i], c)) { 
				return true; 
			}
			i++;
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
	
	public virtual void AddIfNotIn(MovieClip obj)
	{ 
		if (Contains(obj )) { 
			return; 
		}
		AddObject(obj ); 
	}
	
	public virtual MovieClip push(MovieClip o)
	{
		AddObject(o); return null;
	}
	
	public virtual MovieClip shift()
	{ 
		if (length<=0) { 
			return null ; 
		}
		MovieClip returnObj = vectorArray[0]; 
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
	
	public virtual MovieClip pop()
	{ 
		if (length<=0) { 
			return null ; 
		}else 
		{ 
			// Decrementing first makes length index the last item.
			length--; 
			MovieClip returnVal = vectorArray[length]; 
			vectorArray[length] = null ; 
			return returnVal; 
		} 
	}
	
	public virtual int GetIndex(MovieClip obj)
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
