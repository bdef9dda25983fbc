/*
 * Pairs a hit line with the actor's centre position at first contact.
 */
using Boo.Lang;
using System;


[Serializable]
public class EquationVectoLineCol : object
{
	public Line line;

	public Point pFirstCol;

	public EquationVectoLineCol(Line l, Point firstCol)
	{
		this.line = l;
		this.pFirstCol = firstCol;
	}
}
