/*
 * Growable FlashAnimation array in which every removal goes through RemoveObject: RemoveAt, shift
 * and pop look up the item at the requested position and remove it by reference. RemoveObject uses
 * each item's iInArrayTemp as a position hint when that slot really holds the item, otherwise
 * scans from index 0, and rewrites iInArrayTemp for every item it moves. Adding is a plain append
 * with lazy allocation and growth by STEP_UNIT.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashAnimationArray
{
	public int START_UNIT = 10;
	public int STEP_UNIT = 10;
	public FlashAnimation[] vectorArray;
	public int length = 0;
	
	public virtual void AddObject(FlashAnimation obj)
	{
		if (System.Object.ReferenceEquals(vectorArray, null))
		{
			vectorArray = new FlashAnimation[START_UNIT];
		}
		vectorArray[length] = obj;
		length++;
		if (length >= vectorArray.Length)
		{
			var vectorArrayTemp = new FlashAnimation[vectorArray.Length + STEP_UNIT];
			for (var i = 0; i < vectorArray.Length; i++)
			{
				vectorArrayTemp[i] = vectorArray[i];
			}
			vectorArray = vectorArrayTemp;
		}
	}
	
	public virtual void RemoveObject(FlashAnimation obj)
	{
		var found = false;
		var i = 0;
		var j = 0;
		// The hint is trusted only when it lies within length and that slot holds this exact
		// object; otherwise the scan starts at 0.
		if (obj.iInArrayTemp >= 0 && obj.iInArrayTemp < length && System.Object.ReferenceEquals(obj, vectorArray[obj.iInArrayTemp]))
		{
			j = obj.iInArrayTemp;
			found = true;
		}
		i = j;
		while (i < length)
		{
			if (found == false && System.Object.ReferenceEquals(vectorArray[i], obj))
			{
				found = true;
			}
			// Items after the removed one move down and record their new index; removing index 1
			// of [a, b, c] gives c iInArrayTemp 1.
			if (found && i < length - 1)
			{
				vectorArray[i] = vectorArray[i + 1];
				vectorArray[i].iInArrayTemp = i;
			}
			i++;
		}
		if (found)
		{
			// -1 marks the item as no longer placed in this array.
			obj.iInArrayTemp = -1;
			vectorArray[i] = null;
			length--;
		}
		else
		{
			Debug.Log("WARNING :: FlashAnimationArray::RemoveObject :: Object not found not found");
		}
	}
	
	public virtual void RemoveAt(int index)
	{
		// index is expected to be below length; removal by reference keeps the moved items' hints
		// current.
		var toRemove = vectorArray[index];
		RemoveObject(toRemove);
	}
	
	public virtual Boolean Contains(FlashAnimation c)
	{
		for (var i = 0; i < length; i++)
		{
			if (vectorArray[i] == c)
			{
				return true;
			}
		}
		return false;
	}
	
	public virtual void Clear()
	{
		for (var i = 0; i < length; i++)
		{
			vectorArray[i] = null;
		}
		length = 0;
	}
	
	public virtual void AddIfNotIn(FlashAnimation obj)
	{
		if (Contains(obj))
		{
			return;
		}
		AddObject(obj);
	}
	
	public virtual FlashAnimation push(FlashAnimation o)
	{
		AddObject(o);
		return null;
	}
	
	public virtual FlashAnimation shift()
	{
		if (length <= 0)
		{
			return null;
		}
		var toReturn = vectorArray[0];
		RemoveObject(toReturn);
		return toReturn;
	}
	
	public virtual FlashAnimation pop()
	{
		if (length <= 0)
		{
			return null;
		}
		// The last live item is removed through RemoveObject, which also updates the hints.
		var toReturn = vectorArray[length - 1];
		RemoveObject(toReturn);
		return toReturn;
	}
	
	public virtual int GetIndex(FlashAnimation obj)
	{
		for (var i = 0; i < length; i++)
		{
			if (vectorArray[i] == obj)
			{
				return i;
			}
		}
		return -1;
	}
	
}
