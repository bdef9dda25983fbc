/*
 * Static 2D collision math for a moving round actor. It finds where the actor's path for one step
 * first meets a line segment (shifted by the actor's radius) or a circle, then builds a
 * Collision2D describing the slide, the bounce, the final position and the spin change.
 * CheckCollision drives the flow: GetNearestCollisionWithLine and GetNearestCollisionWithPoint
 * find candidate contacts, CreateLineFromPoint turns a circle contact into a tangent line, and
 * GetObjCollision computes the response with GetNpPoint and the energy helpers. Static scratch
 * points and result holders are reused on every call, so a returned holder object is overwritten
 * by the next call. MySin and MyCos read lookup tables that Init must fill first.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
[Serializable]
public class EquationVecto
{
	/// <summary>
	/// Scratch value shared by MyCos and MySin; each call overwrites it.
	/// </summary>
	[NonSerialized]
	private static float a;
	[NonSerialized]
	private static bool m_bIsInit;

	/// <summary>
	/// Sine table at half-degree steps: entry i holds sin(i × 0.5°), covering 0° to 359.5°. It
	/// holds only zeros until Init runs.
	/// </summary>
	[NonSerialized]
	private static float[] tabSin = new float[720];

	[NonSerialized]
	private static float[] tabCos = new float[720];

	/// <summary>
	/// Half a degree in radians, which is the table step.
	/// </summary>
	[NonSerialized]
	private static float p = (float)(Math.PI / 360);

	/// <summary>
	/// Shared scratch points reused by several methods; a method that writes one overwrites
	/// whatever another left there.
	/// </summary>
	[NonSerialized]
	private static Point _pTemp = new Point();

	[NonSerialized]
	private static Point _pTemp2 = new Point();

	[NonSerialized]
	private static Point _pTemp3 = new Point();

	[NonSerialized]
	private static Point _pTemp4 = new Point();

	/// <summary>
	/// One-slot array that lets a single tangent line be passed to GetNearestCollisionWithLine.
	/// </summary>
	[NonSerialized]
	private static Line[] _pTemplinePointArray = new Line[1];

	/// <summary>
	/// Result holders returned by the nearest-collision searches; every successful call rewrites
	/// and returns the same instance.
	/// </summary>
	[NonSerialized]
	private static EquationVectoLineCol _pTempEquationVectoLineCol = new EquationVectoLineCol(null, null);

	[NonSerialized]
	private static EquationVectoPointCol _pTempEquationVectoPointCol = new EquationVectoPointCol(null, null);

	public EquationVecto()
	{
	}

	public static void Init()
	{
		// The body runs once; later calls return immediately.
		if (m_bIsInit)
			return;
		m_bIsInit = true;
		for (int index = 0; index < 720; ++index)
		{
			tabCos[index] = (float)Math.Cos((double)index * (double)p);
			tabSin[index] = (float)Math.Sin((double)index * (double)p);
		}
		// Sets sin(180°) to exactly zero, replacing the small rounding residue that Math.Sin
		// gives.
		tabSin[360] = 0.0f;
	}

	public static float MyCos(float n)
	{
		a = n;
		// Negative angles are raised by 360 until they are non-negative, then doubled and floored
		// into a half-degree index, wrapped by % 720 and clamped to 0..719. Example: -90 becomes
		// 270 and index 540, which gives cos(270°); 45.7 becomes index 91, the entry for 45.5°.
		while ((double)a < 0.0)
			a += 360f;
		a = (float)Math.Floor((double)a * 2.0);
		a = Math.Min(Math.Max(0f, a % 720f), 719f);
		return tabCos[(int)a];
	}

	public static float MySin(float n)
	{
		a = n;
		// Same indexing as MyCos.
		while ((double)a < 0.0)
			a += 360f;
		a = (float)Math.Floor((double)a * 2.0);
		a = Math.Min(Math.Max(0f, a % 720f), 719f);
		return tabSin[(int)a];
	}

	public static Collision2D CheckCollision(Actor ball, Line[] tabLine, Circle[] tabCircle, float nY)
	{
		return CheckCollision(ball, tabLine, tabCircle, nY, false);
	}

	public static Collision2D CheckCollision(
		Actor ball,
		Line[] tabLine,
		Circle[] tabCircle,
		float nY,
		bool bTrace)
	{
		// A stationary actor cannot hit anything, so no collision is reported.
		if ((double)ball.vx == 0.0 && (double)ball.vy == 0.0)
			return null;
		EquationVectoLineCol nearestCollisionWithLine = tabLine != null ? GetNearestCollisionWithLine(tabLine, ball) : null;
		EquationVectoPointCol nearestCollisionWithPoint = tabCircle != null ? GetNearestCollisionWithPoint(tabCircle, ball) : null;
		if (RuntimeServices.EqualityOperator(nearestCollisionWithLine, null) && RuntimeServices.EqualityOperator(nearestCollisionWithPoint, null))
			return null;
		// Only a line was hit, so its contact point is used directly.
		if (RuntimeServices.EqualityOperator(nearestCollisionWithPoint, null))
			return GetObjCollision(nearestCollisionWithLine.line, nearestCollisionWithLine.pFirstCol, ball, nY, null);
		if (RuntimeServices.EqualityOperator(nearestCollisionWithLine, null))
		{
			// Only a circle was hit. A short tangent line is built at the circle's surface facing
			// the contact, and the line search is re-run on it with force set, which skips the
			// segment-extent test. The circle is passed along so the collision records it.
			Line line = CreateLineFromPoint(nearestCollisionWithPoint.point, nearestCollisionWithPoint.pFirstCol);
			_pTemplinePointArray[0] = line;
			EquationVectoLineCol lineWithLine = GetNearestCollisionWithLine(_pTemplinePointArray, ball, true);
			if (RuntimeServices.EqualityOperator(lineWithLine, null))
			{
				// The tangent line is destroyed only when no contact is found; otherwise it
				// becomes the returned collision's line.
				PhysicManager.getinstance().DestroyPhysicObject(line);
				return null;
			}
			return GetObjCollision(lineWithLine.line, lineWithLine.pFirstCol, ball, nY, nearestCollisionWithPoint.point);
		}
		_pTemp2.x = ball.px;
		_pTemp2.y = ball.py;
		// Both were hit. The squared distances from the actor's current centre to each contact
		// decide: the line wins only when strictly closer, so ties go to the circle.
		float distLineAuCarre = GetDistAuCarre(nearestCollisionWithLine.pFirstCol, _pTemp2);
		float distPointAuCarre = GetDistAuCarre(nearestCollisionWithPoint.pFirstCol, _pTemp2);
		if (!((double)distLineAuCarre >= (double)distPointAuCarre))
			return GetObjCollision(nearestCollisionWithLine.line, nearestCollisionWithLine.pFirstCol, ball, nY, null);
		Line line1 = CreateLineFromPoint(nearestCollisionWithPoint.point, nearestCollisionWithPoint.pFirstCol);
		_pTemplinePointArray[0] = line1;
		// This reuses the shared line-result holder that nearestCollisionWithLine also points to,
		// which is why that variable is not read afterwards.
		EquationVectoLineCol lineWithLine1 = GetNearestCollisionWithLine(_pTemplinePointArray, ball, true);
		if (RuntimeServices.EqualityOperator(lineWithLine1, null))
		{
			PhysicManager.getinstance().DestroyPhysicObject(line1);
			return null;
		}
		return GetObjCollision(lineWithLine1.line, lineWithLine1.pFirstCol, ball, nY, nearestCollisionWithPoint.point);
	}

	public static Circle CollisionEntreCercle(Actor b, Circle[] tabPoint)
	{
		// Returns the first circle in array order whose centre lies within the sum of radii,
		// touching included. Null entries and circles without metaInfo are skipped. Example: radii
		// 5 and 3 at squared distance 64 match, since 64 is not greater than 8².
		if (tabPoint == null || RuntimeServices.EqualityOperator(b, null))
			return null;
		for (int index = 0; index < tabPoint.Length; ++index)
		{
			Circle circle = tabPoint[index];
			if (!RuntimeServices.EqualityOperator(circle, null) && !RuntimeServices.EqualityOperator(circle.metaInfo, null))
			{
				_pTemp.x = b.px;
				_pTemp.y = b.py;
				if (!((double)GetDistAuCarre(_pTemp, circle.point) > Math.Pow((double)b.rayon + (double)circle.rayon, 2.0)))
					return circle;
			}
		}
		return null;
	}

	public static Array CollisionsEntreCercle(Actor b, Circle[] tabPoint)
	{
		// Stays null when nothing overlaps, so callers get null rather than an empty Array.
		Array array = null;
		if (tabPoint == null || RuntimeServices.EqualityOperator(b, null))
			return null;
		for (int index = 0; index < tabPoint.Length; ++index)
		{
			Circle circle = tabPoint[index];
			if (!RuntimeServices.EqualityOperator(circle, null) && !RuntimeServices.EqualityOperator(circle.metaInfo, null))
			{
				_pTemp.x = b.px;
				_pTemp.y = b.py;
				if (!((double)GetDistAuCarre(_pTemp, circle.point) > Math.Pow((double)b.rayon + (double)circle.rayon, 2.0)))
				{
					if (RuntimeServices.EqualityOperator(array, null))
						array = new Array();
					array.push(circle);
				}
			}
		}
		return array;
	}

	public static float GetDistAuCarre(Point p1, Point p2)
	{
		return (float)(((double)p1.x - (double)p2.x) * ((double)p1.x - (double)p2.x) + ((double)p1.y - (double)p2.y) * ((double)p1.y - (double)p2.y));
	}

	public static Circle GetNearestCircle(Actor obj, Circle[] tabCircle)
	{
		Circle nearestCircle = (Circle) null;
		Circle circle = (Circle) null;
		// Finds the circle whose centre is nearest the actor by squared distance, with -1 marking
		// that none has been seen yet. Null entries are skipped but metaInfo is not checked, and
		// null is returned when no circle qualifies. tabCircle itself must not be null.
		float minDist = -1f;
		float dist = -1f;
		_pTemp.x = obj.px;
		_pTemp.y = obj.py;
		for (int index = 0; index < tabCircle.Length; ++index)
		{
			circle = tabCircle[index];
			if (!RuntimeServices.EqualityOperator(circle, null))
			{
				dist = GetDistAuCarre(_pTemp, circle.point);
				if ((double) minDist > (double) dist || (double) minDist == -1.0)
				{
					minDist = dist;
					nearestCircle = circle;
				}
			}
		}
		return nearestCircle;
	}

	public static Line CreateLineFromPoint(Circle objPoint, Point gP)
	{
		// Vector from gP to the circle centre; dividing by its length gives the direction toward
		// gP. If gP equals the centre, dist is 0 and the edge coordinates become non-finite.
		_pTemp.x = objPoint.x - gP.x;
		_pTemp.y = objPoint.y - gP.y;
		float dist = Mathf.Sqrt(_pTemp.x * _pTemp.x + _pTemp.y * _pTemp.y);
		if (float.IsNaN(gP.x))
			Debug.LogError("Putain de probleme");
		// Temporary line from the centre to gP, created only to read its normal and destroyed
		// right after.
		Line newLine = PhysicManager.getinstance().CreateLine(objPoint.x, gP.x, objPoint.y, gP.y, false, false);
		// Edge point: the centre moved toward gP by the radius, which is the point on the circle's
		// surface nearest gP.
		float edgeX = objPoint.x - objPoint.rayon / dist * _pTemp.x;
		float edgeY = objPoint.y - objPoint.rayon / dist * _pTemp.y;
		// The returned segment runs from edge − offset to edge + offset. It crosses the edge point
		// along the temporary line's normal, so it is tangent to the circle there.
		float offsetX = newLine.normVx * -20f;
		float offsetY = newLine.normVy * -20f;
		float endX = edgeX + offsetX;
		float endY = edgeY + offsetY;
		float startX = edgeX - offsetX;
		float startY = edgeY - offsetY;
		PhysicManager.getinstance().DestroyPhysicObject(newLine);
		return PhysicManager.getinstance().CreateLine(startX, endX, startY, endY, false, false);
	}

	public static Collision2D GetObjCollision(
		Line line,
		Point pFirstCol,
		Actor ball,
		float nPrctBounce,
		Circle pointOfCollision)
	{
		if (RuntimeServices.EqualityOperator(line, null))
			return null;
		Collision2D collision2D = new Collision2D();
		float nextX = ball.px + ball.vx;
		float nextY = ball.py + ball.vy;
		float endX = nextX;
		float endY = nextY;
		float vx = ball.vx;
		float vy = ball.vy;
		// Motion line through the actor's next position with direction (vx, vy), in A·x + B·y + C
		// = 0 form. sens later evaluates it at the projected point to tell which side of the path
		// that point lies on.
		float moveA = vy;
		float moveB = -vx;
		float moveC = vx * endY - vy * endX;
		collision2D.sens = 0.0f;
		Point nearestPoint = (Point) null;
		float refX = 0.0f;
		float refY = 0.0f;
		float colX = pFirstCol.x;
		float colY = pFirstCol.y;
		Point lineStart = new Point(line.x1, line.y1);
		Point lineEnd = new Point(line.x2, line.y2);
		// distV1 is the distance from the current centre to the contact; distV2 is the distance
		// from the next position to it, which is the travel left after contact.
		collision2D.distV1 = (float) Math.Sqrt(((double) ball.px - (double) colX) * ((double) ball.px - (double) colX) + ((double) ball.py - (double) colY) * ((double) ball.py - (double) colY));
		collision2D.distV2 = (float) Math.Sqrt(((double) nextX - (double) colX) * ((double) nextX - (double) colX) + ((double) nextY - (double) colY) * ((double) nextY - (double) colY));
		Point normal = new Point(lineEnd.y - lineStart.y, lineStart.x - lineEnd.x);
		Point offset = MultiplyVec(NormalizeVec(normal), 0.0f);
		// Projection of the next position onto the radius-shifted line. The follow vector slides
		// along the line from the contact to this point, and the rebound vector points from the
		// next position back to it.
		nearestPoint = GetNpPoint(line, ball);
		refX = nearestPoint.x;
		refY = nearestPoint.y;
		// Example: contact (0,0), next position (4,-2), projection (4,0). vecFollow is (4,0) and
		// vecFollowSansPerte is (√20 ≈ 4.47, 0). With nBounce × nPrctBounce = 0.5 the rebound is
		// (0,1), so vecFinal is (4,1).
		collision2D.vecFollow = new Point(nearestPoint.x - colX, nearestPoint.y - colY);
		collision2D.vecFollow = MultiplyVec(NormalizeVec(collision2D.vecFollow), (float) ((double) GetNorm(collision2D.vecFollow) + (double) GetNorm(offset)));
		collision2D.vecFollowSansPerte = MultiplyVec(NormalizeVec(collision2D.vecFollow), (float) collision2D.distV2);
		collision2D.vecRebound = new Point(nearestPoint.x - nextX, nearestPoint.y - nextY);
		collision2D.vecRebound = MultiplyVec(collision2D.vecRebound, ball.nBounce * nPrctBounce);
		collision2D.vecFinal = collision2D.vecFollow.add(collision2D.vecRebound);
		collision2D.pFinal = new Point(0.0f, 0.0f);
		// The line's own velocity is added, so a moving line carries the actor with it.
		collision2D.pFinal.x = (float) ((double) colX + (double) collision2D.vecFinal.x + (double) offset.x + (double) line.GetVelocity().x);
		collision2D.pFinal.y = (float) ((double) colY + (double) collision2D.vecFinal.y + (double) offset.y + (double) line.GetVelocity().y);
		collision2D.sens = moveA * refX + moveB * refY + moveC;
		// vecAng starts as a copy of vecFollow, but both components are replaced below by the
		// line's vx/vy scaled by the spin/speed mismatch and by the friction a second time.
		collision2D.vecAng = collision2D.vecFollow.clone();
		float angularEnergyDiff = GetDifferenceEnergieAngulaire(ball, collision2D.vecFollow, collision2D.vecFollowSansPerte, collision2D.sens, line.GetFriction());
		collision2D.vecAng.x = line.GetVx() * angularEnergyDiff * line.GetFriction();
		collision2D.vecAng.y = line.GetVy() * angularEnergyDiff * line.GetFriction();
		collision2D.line = line;
		collision2D.pFirstCollision = new Point((float) ((double) colX + (double) offset.x), (float) ((double) colY + (double) offset.y));
		collision2D.pointOfCollision = pointOfCollision;
		return collision2D;
	}

	public static float GetDifferenceEnergieAngulaire(
		Actor ball,
		Point vecFollow,
		Point vecFollowSansPerte,
		float sens,
		float nFriction)
	{
		float vitesse = ball.vitesse;
		// Direction is the sign of sens: 1, -1, or 0 when sens is exactly zero.
		float direction = sens <= 0.0f ? (sens != 0.0f ? -1f : 0f) : 1f;
		float linearEnergy = vitesse * direction;
		// Spin converted to surface speed: degrees per step over 360, times the circumference.
		// Example: vitesse 4, sens > 0, vitesseAngulaire 90, circonference 20 and friction 2 give
		// angular 5, linear 4, and a result of (5 − 4) × 0.2 = 0.2.
		float angularEnergy = ball.vitesseAngulaire / 360f * ball.circonference;
		return (angularEnergy - linearEnergy) * (nFriction / 10f);
	}

	public static EquationVectoPointCol GetNearestCollisionWithPoint(Circle[] tabCircle, Actor ball)
	{
		float minDist = -1f;
		// The best contact is kept in the shared _pTemp3 and copied into a new Point before
		// returning, so the result does not alias the scratch point.
		Point nearestPoint = _pTemp3;
		Circle nearestCircle = (Circle) null;
		float dist = 0.0f;
		Point gp = (Point) null;
		float speedSquared = (float) ((double) ball.vx * (double) ball.vx + (double) ball.vy * (double) ball.vy);
		float speed = Mathf.Sqrt(speedSquared);
		float reachSquared = 0.0f;
		for (int index = 0; index < tabCircle.Length; ++index)
		{
			Circle circle = tabCircle[index];
			if (!RuntimeServices.EqualityOperator(circle, null) && !RuntimeServices.EqualityOperator(circle.metaInfo, null))
			{
				reachSquared = (float) (((double) speed / 2.0 + ((double) ball.rayon + (double) circle.rayon)) * ((double) speed / 2.0 + ((double) ball.rayon + (double) circle.rayon)));
				// Centre position where the actor first touches this circle, written into _pTemp4.
				// It is null when the path misses the circle or the circle is not ahead of the
				// actor.
				gp = GetGpFromPoint(circle.point, ball, speed, circle.rayon, _pTemp4);
				if (!RuntimeServices.EqualityOperator(gp, null))
				{
					// Temporary lines used only to test whether the contact angle falls in the
					// circle's accepted range; both are destroyed before the next circle.
					Line newLine = PhysicManager.getinstance().CreateLine(circle.x, gp.x, circle.y, gp.y, false, false);
					Line normLine = newLine.GetNormLine();
					if (circle.AngleIsInRange(normLine.Angle()))
					{
						dist = (float) (((double) ball.px - (double) gp.x) * ((double) ball.px - (double) gp.x) + ((double) ball.py - (double) gp.y) * ((double) ball.py - (double) gp.y));
						// -1 marks that no candidate exists yet. A later circle replaces the best
						// only when strictly nearer, so ties keep the earlier one.
						if ((double) minDist == -1.0 || !((double) dist >= (double) minDist))
						{
							minDist = dist;
							nearestPoint.x = gp.x;
							nearestPoint.y = gp.y;
							nearestCircle = circle;
						}
					}
					PhysicManager.getinstance().DestroyPhysicObject(newLine);
					PhysicManager.getinstance().DestroyPhysicObject(normLine);
				}
			}
		}
		if (!RuntimeServices.EqualityOperator(nearestCircle, null))
		{
			_pTempEquationVectoPointCol.point = nearestCircle;
			_pTempEquationVectoPointCol.pFirstCol = new Point(nearestPoint.x, nearestPoint.y);
			return _pTempEquationVectoPointCol;
		}
		return null;
	}

	public static Array GetAllCollisionWithPoint(Circle[] tabPoint, Actor ball)
	{
		Array array = new Array();
		float speedSquared = (float) ((double) ball.vx * (double) ball.vx + (double) ball.vy * (double) ball.vy);
		double speed = (double) Mathf.Sqrt(speedSquared);
		float reachSquared = 0.0f;
		float nextX = ball.px + ball.vx;
		float nextY = ball.py + ball.vy;
		Point p2 = new Point(nextX, nextY);
		Point p1 = new Point(ball.px, ball.py);
		// Broad-phase filter: a circle is kept when its centre lies within half the step length
		// plus both radii of the step's midpoint, so the test disk encloses the whole swept path.
		// Example: speed 10 with radii 2 and 3 gives a reach of 10, or 100 squared. metaInfo is
		// not checked here, and an empty Array is returned when nothing is near.
		Point pCentral = GetPCentral(p1, p2);
		for (int index = 0; index < tabPoint.Length; ++index)
		{
			if (!RuntimeServices.EqualityOperator(tabPoint[index], null))
			{
				reachSquared = (float) ((speed / 2.0 + ((double) ball.rayon + (double) tabPoint[index].rayon)) * (speed / 2.0 + ((double) ball.rayon + (double) tabPoint[index].rayon)));
				float distAuCarre = GetDistAuCarre(pCentral, tabPoint[index].point);
				if (!((double) distAuCarre > (double) reachSquared))
					array.push(tabPoint[index]);
			}
		}
		return array;
	}

	public static EquationVectoLineCol GetNearestCollisionWithLine(Line[] tabLine, Actor ball)
	{
		return GetNearestCollisionWithLine(tabLine, ball, false);
	}

	public static EquationVectoLineCol GetNearestCollisionWithLine(Line[] tabLine, Actor ball, bool force)
	{
		float minDist = -1f;
		Line nearestLine = (Line) null;
		float dist = 0.0f;
		float centerDx = 0.0f;
		float centerDy = 0.0f;
		float lA = 0.0f;
		float lB = 0.0f;
		float lC = 0.0f;
		float nearestX = 0.0f;
		float nearestY = 0.0f;
		float colX = 0.0f;
		float colY = 0.0f;
		float nextX = ball.px + ball.vx;
		float nextY = ball.py + ball.vy;
		float endX = nextX;
		float endY = nextY;
		float vx = ball.vx;
		float vy = ball.vy;
		// Motion line of the actor in A·x + B·y + C = 0 form, through the next position with
		// direction (vx, vy).
		float ballA = vy;
		float ballB = -vx;
		float ballC = vx * endY - vy * endX;
		float rayon = ball.rayon;
		for (int index = 0; index < tabLine.Length; ++index)
		{
			Line currentLine = tabLine[index];
			if (!RuntimeServices.EqualityOperator(currentLine, null) && !RuntimeServices.EqualityOperator(currentLine.metaInfo, null))
			{
				lA = currentLine.A();
				lB = currentLine.B();
				// Shifting C by the radius moves the obstacle line, so intersecting it with the
				// motion line gives where the actor's centre is when its edge touches.
				lC = currentLine.C() - rayon;
				// Parallel lines have a zero determinant and no single intersection, so they are
				// skipped.
				if (ballA * lB - lA * ballB != 0.0f || lA * ballB - ballA * lB != 0.0f)
				{
					// Solves the two line equations by Cramer's rule, dividing by lA when it is
					// nonzero and by lB otherwise.
					if (lA != 0.0f)
					{
						colY = (lA * ballC - ballA * lC) / (ballA * lB - lA * ballB);
						colX = (-lB * colY - lC) / lA;
					}
					else
					{
						colX = (lB * ballC - lC * ballB) / (lA * ballB - ballA * lB);
						colY = (-lA * colX - lC) / lB;
					}
					// A non-finite result abandons the whole search and returns null, even if an
					// earlier line was already a candidate.
					if (float.IsNaN(colX) || !FlashUtils.myIsFinite(colX))
					{
						Debug.Log("ERROR:EQUATIONVECTO_c::GetNearestCollisionWithLine");
						Debug.Log("lA : " + lA);
						Debug.Log("lB : " + lB);
						Debug.Log("lC : " + lC);
						Debug.Log("Ab : " + ballA);
						Debug.Log("Bb : " + ballB);
						Debug.Log("Cb : " + ballC);
						Debug.Log("(Ab*lB - lA*Bb) : " + (lA * ballB - ballA * lB));
						return null;
					}
					float dx = colX - ball.px;
					float dy = colY - ball.py;
					dist = dx * dx + dy * dy;
					// The contact counts only within GetRayon() plus half the actor's radius of
					// the segment's centre, unless force is set.
					centerDx = currentLine.GetCenterPoint().x - colX;
					centerDy = currentLine.GetCenterPoint().y - colY;
					float endSide = lA * endX + lB * endY + lC;
					float endDistSquared = endSide * endSide / (lA * lA + lB * lB);
					float startSide = lA * ball.px + lB * ball.py + lC;
					if ((double) centerDx * (double) centerDx + (double) centerDy * (double) centerDy < Math.Pow((double)currentLine.GetRayon() + (double)(rayon / 2f), 2.0) || force)
					{
						// Accepts a crossing: the start position is on the non-negative side of
						// the shifted line and the end position is on the negative side. The
						// nearest such contact by squared distance from the current centre wins,
						// and ties keep the earlier line.
						if (!(startSide < 0.0f) && (endSide < 0.0f || !(endDistSquared >= 0.0f)) && (minDist == -1.0f || !(dist >= minDist)))
						{
							minDist = dist;
							nearestX = colX;
							nearestY = colY;
							nearestLine = currentLine;
						}
					}
				}
			}
		}
		// A value of -1 still means no line qualified.
		if (minDist != -1.0f)
		{
			_pTempEquationVectoLineCol.line = nearestLine;
			_pTempEquationVectoLineCol.pFirstCol = new Point(nearestX, nearestY);
			return _pTempEquationVectoLineCol;
		}
		return null;
	}

	public static Point GetPCentral(Point p1, Point p2)
	{
		float centerX = (p2.x - p1.x) / 2f + p1.x;
		float centerY = (p2.y - p1.y) / 2f + p1.y;
		return new Point(centerX, centerY);
	}

	public static Point GetGpFromPoint(Point p, Actor ball, float distT, float nRayon, Point result)
	{
		float nextX = ball.px + ball.vx;
		float nextY = ball.py + ball.vy;
		float endX = nextX;
		float endY = nextY;
		float vx = ball.vx;
		float vy = ball.vy;
		// Three lines in A·x + B·y + C = 0 form: the motion line, the perpendicular to the motion
		// through p, and the perpendicular through the actor's start.
		float moveA = vy;
		float moveB = -vx;
		float moveC = vx * endY - vy * endX;
		float perpA = -vx;
		float perpB = -vy;
		float perpC = vy * p.y + vx * p.x;
		float startA = -vx;
		float startB = -vy;
		float startC = vy * ball.py + vx * ball.px;
		float rayonCarre = (ball.rayon + nRayon) * (ball.rayon + nRayon);
		float pointSide = moveA * p.x + moveB * p.y + moveC;
		float distPoint = pointSide * pointSide / (moveA * moveA + moveB * moveB);
		float startSide = startA * p.x + startB * p.y + startC;
		float startDist = pointSide * pointSide / (startA * startA + startB * startB);
		float npX = 0.0f;
		float npY = 0.0f;
		float gpX = 0.0f;
		float gpY = 0.0f;
		float gpDist = 0.0f;
		// Rejects p when its squared distance to the motion line exceeds the squared sum of radii,
		// or when startSide is not negative, meaning p is not ahead of the actor along its
		// velocity.
		if (distPoint > rayonCarre || (!(startSide < 0.0f) && startDist >= 0.0f))
			return null;
		if (perpA * moveB - moveA * perpB == 0.0f && moveA * perpB - perpA * moveB == 0.0f)
			return null;
		// np is the foot of the perpendicular from p onto the motion line.
		if (moveA != 0.0f)
		{
			npY = (moveA * perpC - perpA * moveC) / (perpA * moveB - moveA * perpB);
			npX = (-moveB * npY - moveC) / moveA;
		}
		else
		{
			npX = (moveB * perpC - moveC * perpB) / (moveA * perpB - perpA * moveB);
			npY = (-moveA * npX - moveC) / moveB;
		}
		float distNpCp = (npX - p.x) * (npX - p.x) + (npY - p.y) * (npY - p.y);
		if (!(rayonCarre >= distNpCp))
		{
			Debug.Log("WARNING :: EquationVecto_c :: GetGpFromPoint :: Ok, probleme icitte la");
			Debug.Log("distNpCp : " + distNpCp);
			Debug.Log("p : " + p);
			Debug.Log("Npx : " + npX + "/" + npY);
			Debug.Log("rayonCarre : " + rayonCarre + "/" + nRayon);
			Debug.Log("distPoint : " + distPoint);
			return null;
		}
		// Backs off from np along the unit velocity (distT is expected to be the speed) by √(R² −
		// d²), giving the centre where the two circles first touch. Example: actor at (0,0),
		// velocity (10,0), p at (6,3), radii sum 5: d² = 9, np = (6,0), back-off 4, result (2,0).
		float backOffset = Mathf.Sqrt(rayonCarre - distNpCp);
		float dirX = ball.vx / distT;
		float dirY = ball.vy / distT;
		gpX = npX - dirX * backOffset;
		gpY = npY - dirY * backOffset;
		if (float.IsNaN(gpX))
		{
			Debug.Log("gPx :: " + npX + "/" + dirX + "/" + backOffset + "/" + rayonCarre + "/" + distNpCp + "/" + distPoint + "/" + npX + "/" + npY + "/" + p);
			return null;
		}
		gpDist = (ball.px - gpX) * (ball.px - gpX) + (ball.py - gpY) * (ball.py - gpY);
		// Written into the caller's buffer, so the returned Point is that same buffer.
		result.x = gpX;
		result.y = gpY;
		return result;
	}

	public static Point GetNpPoint(Line line, Actor ball)
	{
		float lA = line.A();
		float lB = line.B();
		// Uses the same radius-shifted line as GetNearestCollisionWithLine, then intersects it
		// with the perpendicular through the next position. The result is the projection of that
		// position onto the shifted line.
		float lC = line.C() - ball.rayon;
		float nextX = ball.px + ball.vx;
		float nextY = ball.py + ball.vy;
		float x = 0.0f;
		float y = 0.0f;
		float perpA = lB;
		float perpB = -lA;
		float perpC = lA * nextY - lB * nextX;
		if (lA != 0.0f)
		{
			y = (lA * perpC - perpA * lC) / (perpA * lB - lA * perpB);
			x = (-lB * y - lC) / lA;
		}
		else
		{
			x = (lB * perpC - lC * perpB) / (lA * perpB - perpA * lB);
			y = (-lA * x - lC) / lB;
		}
		return new Point(x, y);
	}

	public static Point NormalizeVec(Point p)
	{
		float f = Mathf.Sqrt(p.x * p.x + p.y * p.y);
		// Vectors shorter than 1e-13 come back as (0,0) instead of being divided by a near-zero
		// length.
		if (!(f >= 1E-13f))
		{
			return new Point(0.0f, 0.0f);
		}
		float v1 = (float) (p.x / (double) f);
		float v2 = (float) (p.y / (double) f);
		return new Point(v1, v2);
	}

	public static Point NormalizeCoor(float x, float y)
	{
		return NormalizeVec(new Point(x, y));
	}

	public static Point MultiplyVec(Point p, float mul)
	{
		return new Point(p.x * mul, p.y * mul);
	}

	public static float GetNorm(Point p)
	{
		return (float)((double) Mathf.Sqrt(p.x * p.x + p.y * p.y));
	}

	public static void ReduceAngularVelocity(Actor ball, float nFriction)
	{
		// Moves spin toward zero by nFriction without clamping, so 0.5 with friction 1 becomes
		// -0.5.
		if ((double) ball.vitesseAngulaire > 0.0)
			ball.vitesseAngulaire = ball.vitesseAngulaire - nFriction;
		else if ((double) ball.vitesseAngulaire < 0.0)
			ball.vitesseAngulaire = ball.vitesseAngulaire + nFriction;
	}

	public static void SetEquilibreInstantane(Actor ball, Collision2D objCollision, float prctToAdd)
	{
		float direction = objCollision.sens <= 0.0f ? (objCollision.sens != 0.0f ? -1f : 0f) : 1f;
		// Linear speed is scaled by how much of the lossless slide length survives in vecFollow;
		// the ratio is zero when the lossless vector has zero length.
		float ratio = GetNorm(objCollision.vecFollowSansPerte) != 0.0f ? GetNorm(objCollision.vecFollow) / GetNorm(objCollision.vecFollowSansPerte) : 0.0f;
		float linearEnergy = ratio * ball.vitesse * direction;
		float angularEnergy = ball.vitesseAngulaire / 360f * ball.circonference;
		float average = (linearEnergy + angularEnergy) / 2f;
		// Equal energies give a ratio of exactly 1 and leave spin unchanged. A linear energy of 0
		// makes the ratio non-finite, so the adjustment still runs.
		if (average / linearEnergy == 1f)
			return;
		float difference = angularEnergy - linearEnergy;
		// A fraction prctToAdd of the surface-speed gap is converted back to degrees and removed
		// from spin. Example: linear 4, angular 5, circumference 20 and prctToAdd 0.5 lower
		// vitesseAngulaire by 1 × 0.5 / 20 × 360 = 9.
		ball.vitesseAngulaire = ball.vitesseAngulaire - difference * prctToAdd / ball.circonference * 360f;
	}

	public static float GetRotation(float x1, float x2, float y1, float y2)
	{
		// Angle in degrees, between -180 and 180, of the vector from (x2, y2) to (x1, y1); note
		// the parameter order x1, x2, y1, y2.
		float dx = x1 - x2;
		float dy = y1 - y2;
		float angle = Mathf.Atan2(dy, dx);
		return (float) ((double) angle / Math.PI * 180.0);
	}

	public static float AngleToRadians(float n)
	{
		// Degrees to radians; for example, 180 gives π.
		return (float) (n / 180f * Math.PI);
	}
}
