using UnityEngine;

/* Runtime transform of a DisplayObject. x and rotation (degrees, clockwise) are as in flash,
 * y points up as in Unity (DisplayObject.y = -y). _matrix is the local TRS, concatenedMatrix the world one
 * (parent.concatenedMatrix * _matrix), both kept by DisplayObjectRenderer. */
[System.Serializable]
public class Transform2D
{
	private float _x = 0;
	private float _y = 0;
	private float _scaleX = 1;
	private float _scaleY = 1;
	private float _rotation = 0;
	public Matrix4x4 _matrix = Matrix4x4.identity;
	public Matrix4x4 concatenedMatrix = Matrix4x4.identity;
	public float concatenedRot = 0;
	public bool _isDirty = true;
	public bool mustUpdateConcatened = true;
	public ColorTransform colorTransform = new ColorTransform();

	public Transform2D() { }

	public virtual float x
	{
		get { return _x; }
		set { _x = value; SetDirty(); }
	}
	public virtual float y
	{
		get { return _y; }
		set { _y = value; SetDirty(); }
	}
	public virtual float scaleX
	{
		get { return _scaleX; }
		set { _scaleX = value; SetDirty(); }
	}
	public virtual float scaleY
	{
		get { return _scaleY; }
		set { _scaleY = value; SetDirty(); }
	}
	public virtual float rotation
	{
		get { return _rotation; }
		set { _rotation = value; SetDirty(); }
	}
	private void SetDirty()
	{
		_isDirty = true;
		mustUpdateConcatened = true;
	}
	/* clockwise on screen is a negative angle around z in Unity */
	public virtual void CalcMatrix()
	{
		double rad = -_rotation * System.Math.PI / 180;
		float cos = (float)System.Math.Cos(rad);
		float sin = (float)System.Math.Sin(rad);
		_matrix = Matrix4x4.identity;
		_matrix.m00 = cos * _scaleX;
		_matrix.m01 = -sin * _scaleY;
		_matrix.m10 = sin * _scaleX;
		_matrix.m11 = cos * _scaleY;
		_matrix.m03 = _x;
		_matrix.m13 = _y;
		_isDirty = false;
	}
	/* copy the exported transform and colours */
	public virtual void LoadFromTransform(Meta2DTransform t)
	{
		_x = t.x;
		_y = t.y;
		_scaleX = t.scaleX;
		_scaleY = t.scaleY;
		_rotation = t.rotation;
		SetDirty();
		MetaColorTransform c = t.colorTransform;
		colorTransform.color = new Color(c.r, c.g, c.b, c.a);
		colorTransform.alphaColor.a = c.alpha;
	}
	/* back to identity, for reuse */
	public virtual void Dispose()
	{
		_x = _y = _rotation = 0;
		_scaleX = _scaleY = 1;
		concatenedRot = 0;
		concatenedMatrix = Matrix4x4.identity;
		SetDirty();
	}
}
