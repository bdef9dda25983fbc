/*
 * A mutable three-component vector with in-place normalisation and static distance helpers. Dist
 * is the square root of DistCarre.
 */
using System;

//////////////////////////////////////////////////////
//
//	Vector3D
//
//	vecteur trois dimensions
//
//////////////////////////////////////////////////////

[Serializable]

public class Vector3D
{
	public Vector3D(	float newX, 
						float newY, 
						float newZ)
	{
		x = newX;
		y = newY;
		z = newZ;
	}

	public virtual void Normalize()
	{
		float norme = Math.sqrt( x*x + y*y + z*z);
		
		// Lengths below 1e-13 become the zero vector instead of dividing by almost nothing.
		// Otherwise (3,0,4) normalises to (0.6,0,0.8).
		if( norme < 1e-13f )
		{
			x = 0; 
			y = 0; 
			z = 0;
			return;
		}
		
		x /= norme; 
		y /= norme; 
		z /= norme;
	}
	
	public static float Dist(Vector3D v1, Vector3D v2)
	{
		return Math.sqrt( DistCarre(v1, v2) );
	}
	
	public static float DistCarre(Vector3D v1, Vector3D v2)
	{
		float x = (v1.x-v2.x);
		float y = (v1.y-v2.y);
		float z = (v1.z-v2.z);
		
		return (x*x + y*y + z*z);
	}
	
	public float x;
	public float y;
	public float z;
}
