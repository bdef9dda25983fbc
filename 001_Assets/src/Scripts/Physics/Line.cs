/*
 * A physics line segment built from the endpoints in a MetaLine. InitLine derives the centre,
 * half-length, unit direction, unit normal and angle. It also computes the coefficients of A*x +
 * B*y + C = 0, which the side tests and GetDistanceWithCircle evaluate. Because (A, B) has unit
 * length, that value is a signed distance. The x1, x2, y1 and y2 setters write the meta and rerun
 * InitLine, which keeps the derived values in step. Each end of the line can hold a joint circle
 * and a linked neighbour line.
 */
using System;

//////////////////////////////////////////////////////
//
//	Line
//
//	ligne du monde physique
//
//////////////////////////////////////////////////////


[Serializable]

public class Line : FactoryObject
{
	public Line()
	{
		nRayon = -1;
		nRayonCarre = -1;
		nA = -1;
		nB = -1;
		nC = -1;
		m_iIndex = -1;
		p1 = new Point();
		p2 = new Point();
		pCentre = new Point();
	}
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		InitLine(metaObject as MetaLine);
		m_myJoint1 = null;
		m_myJoint2 = null;
		m_myLinkedLine1 = null;
		m_myLinkedLine2 = null;
		m_bDynamic = false;
	}
	
	public virtual void ReInit()
	{
		InitLine(metaLine);
	}
	
	private void InitLine(MetaLine metaLine)
	{
		m_nFriction = 0;
		pCentre.x = ((metaLine.x2-metaLine.x1)/2)+metaLine.x1;
		pCentre.y = ((metaLine.y2-metaLine.y1)/2)+metaLine.y1;
		// nRayon is half the segment length, from the centre to either end. For a line from (0,0)
		// to (6,8) it is 5, and nRayonCarre is 25.
		nRayon = Math.sqrt(Math.pow(metaLine.x2-metaLine.x1,2) + Math.pow(metaLine.y2-metaLine.y1,2))/2;
		nRayonCarre = nRayon*nRayon;

		// Dividing by the full length 2*nRayon gives the unit direction, with nLen holding the y
		// part and nHei the x part. A zero-length line gets zeros here instead of a division by
		// zero.
		float nLen = (nRayon == 0) ? 0 : (metaLine.y2-metaLine.y1)/(nRayon*2);
		float nHei = (nRayon == 0) ? 0 : (metaLine.x2-metaLine.x1)/(nRayon*2);

		float x = pCentre.x;
		float y = pCentre.y;

		// initialize norm
		float vxNorm = nHei;
		float vyNorm = nLen;

		p1.x = metaLine.x1;
		p1.y = metaLine.y1;
		p2.x = metaLine.x2;
		p2.y = metaLine.y2;
		// The normal is the direction turned a quarter turn. For a line from (0,0) to (10,0), the
		// direction is (1,0) and the normal is (0,-1).
		m_normVx = vyNorm;
		m_normVy = -vxNorm;
		nAngle = EquationVecto.GetRotation(metaLine.x2, metaLine.x1, metaLine.y2, metaLine.y1);
		
		nA = nLen;
		nB = -vxNorm;
		// C is chosen so that the centre evaluates to zero. For a line from (0,0) to (10,0), A =
		// 0, B = -1 and C = 0, so a point at y = -5 gives +5 and lies on the positive side.
		nC = vxNorm*y - nLen*x;
		vx = vxNorm;
		vy = nLen;
	}
	
	public virtual Line GetNormLine()
	{
		float x = pCentre.x;
		float y = pCentre.y;
		// Each call creates a new 20-unit segment through PhysicManager, running from the centre
		// along the normal, with canDrop and canWallKick both false.
		float dx = m_normVx*20;
		float dy = m_normVy*20;
		float nx = x+dx;
		float ny = y+dy;
		
		return PhysicManager.getinstance().CreateLine( x, nx, y, ny, false, false );
	}
	
	public virtual void SetJoint1(Circle oCircle, Line line)
	{
		m_myJoint1 = oCircle;
		m_myLinkedLine1 = line;
	}
	
	public virtual void SetJoint2(Circle oCircle, Line line)
	{
		m_myJoint2 = oCircle;
		m_myLinkedLine2 = line;
	}
	
	public virtual void DestroyJoint1()
	{
		m_myJoint1 = null;
		m_myLinkedLine1 = null;
	}
	
	public virtual void DestroyJoint2()
	{
		m_myJoint2 = null;
		m_myLinkedLine2 = null;
	}
	
	public virtual float GetDistanceWithCircle(Circle c)
	{
		return nA*c.x + nB*c.y + nC;
	}
	
	public virtual bool IsPointInPositiveSide(float x, float y)
	{
		return nA*x + nB*y + nC	> 0;
	}

	public virtual bool IsPointInNegativeSide(float x, float y)
	{
		return nA*x + nB*y + nC	< 0;
	}

	public virtual bool IsPointInOnLine(float x, float y)
	{
		// This is an exact float comparison, so a point counts as on the line only when the
		// equation value is exactly zero.
		return nA*x + nB*y + nC	== 0;
	}

	public virtual Circle GetJoint1()
	{
		return m_myJoint1;
	}
	
	public virtual Line GetLinkedLine1()
	{
		return m_myLinkedLine1;
	}
	
	public virtual Circle GetJoint2()
	{
		return m_myJoint2;
	}
	
	public virtual Line GetLinkedLine2()
	{
		return m_myLinkedLine2;
	}

	/// <summary>
	/// A floor is an angle strictly between -60 and 60, in the units EquationVecto.GetRotation
	/// returns. IsACeiling accepts angles beyond 90 plus the tolerance on either side, so with a
	/// tolerance of 10, both 120 and -120 count as ceilings.
	/// </summary>
	public virtual bool IsAFloor()
	{	
		return Angle() < 60 && Angle() > -60;
	}

	public virtual bool IsACeiling(int tolerance)
	{
		return Angle() > 90+tolerance || Angle() < -(90+tolerance);
	}

	public virtual float A()	{	return nA;	}
	public virtual float B()	{	return nB;	}
	public virtual float C()	{	return nC;	}
	public virtual float Angle()	{	return nAngle;	}
	
	public virtual float normVx	{	get	{	return m_normVx;	}	}
	
	public virtual float normVy	{	get	{	return m_normVy;	}	}
	
	public virtual Point GetCenterPoint()
	{
		return pCentre;
	}

	public virtual float GetRayon()
	{
		return nRayon;
	}
	
	public virtual float GetRayonCarre()
	{
		return nRayonCarre;
	}
	
	public virtual float GetVx()
	{
		return vx;
	}
	
	public virtual float GetVy()
	{
		return vy;
	}
	
	public virtual float GetFriction()
	{
		return m_nFriction;
	}
	
	public virtual void SetIndex(int i)
	{
		m_iIndex = i;
	}
	
	public virtual int GetIndex()
	{
		return m_iIndex;
	}
	
	public virtual void SetIsDynamic(bool b)
	{
		m_bDynamic = b;
	}
	
	public virtual bool IsDynamic()
	{
		return m_bDynamic;
	}
	
	public virtual bool IsMoving()
	{
		return false;
	}
	
	public virtual Point GetVelocity()
	{
		return new Point();
	}
	
	public virtual MetaLine metaLine	{	get{ return metaInfo as MetaLine;	}	}
	
	public virtual float x1
	{
		get{	return metaLine.x1;	}
		set{ metaLine.x1 = value; InitLine(metaLine);}
	}

	public virtual float x2
	{
		get{	return metaLine.x2;	}
		set{ metaLine.x2 = value; InitLine(metaLine); }
	}

	public virtual float y1
	{
		get{	return metaLine.y1;	}
		set{ metaLine.y1 = value; InitLine(metaLine); }
	}

	public virtual float y2
	{
		get{	return metaLine.y2;	}
		set{ metaLine.y2 = value; InitLine(metaLine); }
	}

	public virtual bool canDrop
	{
		get{	return metaLine.canDrop;	}
		set{ metaLine.canDrop	 = value; }
	}
	
	public virtual bool canWallKick
	{
		get{	return metaLine.canWallKick;	}
		set{ metaLine.canWallKick	 = value; }
	}

	
	// Attributes
	private float nRayon;
	private float nRayonCarre;
	private float nA;
	private float nB;
	private float nC;
	
	protected Point p1;
	protected Point p2;

	private Point pCentre;
	
	private float m_normVx;
	private float m_normVy;
	private float nAngle;
	private float m_nFriction;
	
	private float vx;
	private float vy;
	
	private int m_iIndex;
	
	// Joint part
	private Circle m_myJoint1;
	private Circle m_myJoint2;
	private Line m_myLinkedLine1;
	private Line m_myLinkedLine2;

	// Special dynamic action
	private bool m_bDynamic;
}
