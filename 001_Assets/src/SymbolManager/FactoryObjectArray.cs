/*
 * Stores FactoryObject references in a growable array, comparing items by reference and keeping
 * each item's iInArrayTemp as a position hint. RemoveObject jumps straight to that hint when it
 * points at the same object and otherwise scans from index 0. Every item it shifts down gets its
 * iInArrayTemp rewritten to its new index, and the removed item gets -1. AddObject, RemoveAt,
 * shift and pop place or move items without touching iInArrayTemp, so the hint is trusted only
 * after the slot check.
 */
using System;
using UnityEngine;

[Serializable]
public class FactoryObjectArray
{
	public int START_UNIT = 10;
	public int STEP_UNIT = 10;
	public FactoryObject[] vectorArray;
	public int length = 0;
	
	public virtual void AddObject(FactoryObject obj)
	{
		if (vectorArray == null )
		{
			vectorArray = new FactoryObject[START_UNIT];
		}
		vectorArray[length] = obj;
		length++;
		if (length >= vectorArray.Length)
		{
			var vectorArrayTemp = new FactoryObject[vectorArray.Length + STEP_UNIT];
			for (var i = 0; i < vectorArray.Length; i++)
			{
				vectorArrayTemp[i] = vectorArray[i];
			}
			vectorArray = vectorArrayTemp;
		}
	}
	
	public virtual void RemoveObject(FactoryObject obj)
	{
		var found = false;
		var i = 0;
		var j = 0;
		// The hint is used only if it is within length and that slot holds this very object; for
		// example, iInArrayTemp 3 with vectorArray[3] being obj starts the shift at 3.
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
			// The i < length - 1 bound stops at the last live slot, so the loop never reads past
			// length.
			if (found && i < length - 1)
			{
				vectorArray[i] = vectorArray[i + 1];
				vectorArray[i].iInArrayTemp = i;
			}
			i++;
		}
		if (found)
		{
			// After the loop i equals length, so i - 1 is the last live slot, which after the
			// shift duplicates the slot before it; on [a, b, c], removing a clears slot 2.
			vectorArray[i - 1] = null;
			obj.iInArrayTemp = -1;
			length--;
		}
		else
		{
			Debug.Log("WARNING :: FactoryObjectArray::RemoveObject :: Object not found not found");
		}
	}
	
	public virtual void RemoveAt(int index)
	{
		var i = index;
		while (i < length - 1)
		{
			vectorArray[i] = vectorArray[i + 1];
			i++;
		}
		vectorArray[i] = null;
		length--;
	}
	
	public virtual Boolean Contains(FactoryObject c)
	{
		for (var i = 0; i < length; i++)
		{
			// ReferenceEquals ignores any == operator the element type defines, unlike GetIndex,
			// which uses ==.
			if (System.Object.ReferenceEquals(vectorArray[i], c))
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
	
	public virtual void AddIfNotIn(FactoryObject obj)
	{
		if (Contains(obj))
		{
			return;
		}
		AddObject(obj);
	}
	
	public virtual FactoryObject push(FactoryObject o)
	{
		AddObject(o);
		return null;
	}
	
	public virtual FactoryObject shift()
	{
		if (length <= 0)
		{
			return null;
		}
		var toReturn = vectorArray[0];
		var i = 0;
		while (i < length - 1)
		{
			vectorArray[i] = vectorArray[i + 1];
			i++;
		}
		vectorArray[i] = null;
		length--;
		return toReturn;
	}
	
	public virtual FactoryObject pop()
	{
		if (length <= 0)
		{
			return null;
		}
		length--;
		var toReturn = vectorArray[length];
		vectorArray[length] = null;
		return toReturn;
	}
	
	public virtual int GetIndex(FactoryObject obj)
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
