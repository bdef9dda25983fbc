/*
 * Carries one collision's data; IsWithCircle reports whether pointOfCollision holds a circle.
 */
using System;

[Serializable]
public class Collision2D
{
	public  float distV1;
	public  float distV2;
	public  Point pFirstCollision;
	public  Point pFinal;
	public  Point vecFinal;
	public  Point vecRebound;
	public  Point vecAng;
	public  Point vecFollow;
	public  Point vecFollowSansPerte;
	public  Line line;
	public  float sens;
	public  Circle pointOfCollision;
	
	public virtual bool IsWithCircle()
	{
		return pointOfCollision != null;
    }
}
