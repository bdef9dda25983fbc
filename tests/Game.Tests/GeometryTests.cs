/*
 * Checks that a MovieClip's matrix maps Flash coordinates into world space with y negated, that
 * parent times child composes them, and that Rectangle derives its edges from its fields.
 */
using UnityEngine;
using Xunit;

public class GeometryTests
{
	[Fact]
	public void Transform2DComposesParentAndChildWithFlashYPointingDown()
	{
		MovieClip parent = new MovieClip();
		MovieClip child = new MovieClip();
		parent.x = 100;
		parent.y = 50;
		child.x = 10;
		child.y = 20;
		parent.transform.CalcMatrix();
		child.transform.CalcMatrix();

		Matrix4x4 world = parent.transform._matrix * child.transform._matrix;
		// x 100+10 = 110, and y 50+20 = 70 down becomes -70.
		Assert.Equal(110f, world.m03, 3);
		Assert.Equal(-70f, world.m13, 3);

		parent.rotation = 90;
		parent.transform.CalcMatrix();
		world = parent.transform._matrix * child.transform._matrix;
		// clockwise on screen: a child to the right of its parent ends up below it
		Assert.Equal(100f - 20f, world.m03, 3);
		Assert.Equal(-50f - 10f, world.m13, 3);
	}

	[Fact]
	public void RectangleEdgesFollowItsFields()
	{
		Rectangle r = new Rectangle(10, 20, 30, 40);
		Assert.Equal(10f, r.left);
		Assert.Equal(40f, r.right);
		Assert.Equal(20f, r.top);
		Assert.Equal(60f, r.bottom);
		r.width = 5;
		Assert.Equal(15f, r.right);
	}
}
