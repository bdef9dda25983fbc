/*
 * Pairs a hit circle with the actor's centre position at first contact.
 */
using Boo.Lang;
using System;


[Serializable]
public class EquationVectoPointCol : object
{
	public Circle point;

	public Point pFirstCol;

	public EquationVectoPointCol(Circle p, Point firstCol)
	{
		this.point = p;
		this.pFirstCol = firstCol;
	}
}
