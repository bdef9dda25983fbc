/*
 * Models a circle whose center and radius live in its MetaCircle metadata, reached by casting
 * metaInfo, so Init must run before any position or radius access. The x and y setters write to
 * the metadata and also copy into one reused Point. Init copies an angular detection window that
 * AngleIsInRange and AngleRange treat as wrapping across ±180 degrees when its start is not below
 * its end.
 */
using System;
using UnityEngine;

[Serializable]
public class Circle : FactoryObject
{
	private  Point _point;
	private  int _index;
	private  float _angleDetectStart;
	private  float _angleDetectEnd;
	private  bool _dynamic;
	
	public Circle()  : base()
	{
		_index = -1;
		_point = new Point();
	}
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		MetaCircle metaCircle = (metaObject as MetaCircle);
		_angleDetectStart = metaCircle.angleDetectStart;
		_angleDetectEnd = metaCircle.angleDetectEnd;
	}
	
	public override void Destroy()
	{
		base.Destroy();
		_point.x = 0;
		_point.y = 0;
	}
	
	/// <summary>
	/// Compares squared values, so no square root is needed; the test is strict, so a point exactly
	/// on the edge counts as outside.
	/// </summary>
	public virtual bool IsInside(float px, float py)
	{
        // En comparant le rayon avec la distance du second point par rapport au centre
		return metaCircle.rayon * metaCircle.rayon > (px - x) * (px - x) + (py - y) * (py - y);
	}
		
	public virtual float GetDistanceCarre(float px, float py)
	{
        return (px - x) * (px - x) + (py - y) * (py - y);
	}
	
	public virtual bool AngleIsInRange(float nAngle)
	{
		bool bIn;
		// Start >= end means the window wraps: with start 150 and end -150, 170 is accepted (in
		// [150,180]), -170 is accepted (in (-180,-150]) and 0 is rejected.
		if (_angleDetectStart >= _angleDetectEnd)
		{
			bIn = nAngle >= _angleDetectStart;
			if (bIn)
				bIn = nAngle <= 180;
			if (!bIn)
			{
					bIn = nAngle > -180;
					if (nAngle > -180)
						bIn = nAngle <= _angleDetectEnd;
			}
		}
		else
		{
			bIn = _angleDetectStart <= nAngle;
			if (bIn)
				bIn = _angleDetectEnd >= nAngle;
		}
		return bIn;
	}
	
	public virtual float AngleRange()
	{
		// In the wrapped case, start 150 and end -150 give 360 - 300 = 60; equal start and end
		// give 360.
		if (_angleDetectStart < _angleDetectEnd)
			return _angleDetectEnd - _angleDetectStart;
		else
            return 360 - (_angleDetectStart - _angleDetectEnd);
	}
	
	public virtual void SetPosition(float newX, float newY)
	{
		x = newX;
		y = newY;
	}
	
	public virtual void SetIsDynamic(bool b)
	{
		_dynamic = b;
	}
	
	public virtual bool IsDynamic()
	{
		return _dynamic;
	}
	
	public virtual float x
	{
		
		get
		{
			return metaCircle.x;
		}
		
		set
		{
			metaCircle.x = value;
			_point.x = value;
		}
	}
	
	public virtual float y
	{
		
		get
		{
			return metaCircle.y;
		}
		
		set
		{
			metaCircle.y = value;
			_point.y = value;
		}
	}
	
	/// <summary>
	/// Refreshes the cached Point from the metadata on each read and returns the same instance, so
	/// all callers share one object.
	/// </summary>
	public virtual Point point
	{
		
		get
		{
			_point.x = x;
			_point.y = y;
			return _point;
		}
	}
	
	public virtual MetaCircle metaCircle
	{
		
		get
		{
			return (metaInfo as MetaCircle);
		}
	}
	
	public virtual float rayon
	{
		
		get
		{
			return metaCircle.rayon;
		}
		
		set
		{
			metaCircle.rayon = value;
		}
	}
}
