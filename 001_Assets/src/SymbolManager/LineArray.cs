using System;
using UnityEngine;

[Serializable]
public class LineArray
{
	public int START_UNIT = 10;
	public int STEP_UNIT = 10;
	public Line[] vectorArray;
	public int length = 0;
	
	public virtual void AddObject(Line obj)
	{
		if (System.Object.ReferenceEquals(vectorArray, null))
		{
			vectorArray = new Line[START_UNIT];
		}
		vectorArray[length] = obj;
		length++;
		if (length >= vectorArray.Length)
		{
			var vectorArrayTemp = new Line[vectorArray.Length + STEP_UNIT];
			for (var i = 0; i < vectorArray.Length; i++)
			{
				vectorArrayTemp[i] = vectorArray[i];
			}
			vectorArray = vectorArrayTemp;
		}
	}
	
	public virtual void RemoveObject(Line obj)
	{
		var found = false;
		var i = 0;
		while (i < length)
		{
			if (found == false && vectorArray[i] == obj)
			{
				found = true;
			}
			if (found)
			{
				vectorArray[i] = vectorArray[i + 1];
			}
			i++;
		}
		if (found)
		{
			vectorArray[i] = null;
			length--;
		}
		else
		{
			Debug.Log("WARNING :: LineArray::RemoveObject :: Object not found not found");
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
	
	public virtual Boolean Contains(Line c)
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
	
	public virtual void AddIfNotIn(Line obj)
	{
		if (Contains(obj))
		{
			return;
		}
		AddObject(obj);
	}
	
	public virtual Line push(Line o)
	{
		AddObject(o);
		return null;
	}
	
	public virtual Line shift()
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
	
	public virtual Line pop()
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
	
	public virtual int GetIndex(Line obj)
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
