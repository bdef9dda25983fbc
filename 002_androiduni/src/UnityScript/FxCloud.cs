/*
 * Keeps a background cloud drifting and recycling inside the layer bounds read in Init. Each
 * Update moves it right by its speed and respawns it on the opposite side when it leaves
 * vertically. It also wraps the cloud horizontally once it is 100 units past either edge.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FxCloud : Actor
{
	private AnimationView _anim;

	private Rectangle _rectBounds;

	private float _speed;

	public FxCloud()
	{
	}
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		_anim = new AnimationView(animationContainer);
		// Speed is 0.75 plus a quarter of the random value, and it doubles as the scale, so
		// smaller clouds drift slower.
		_speed = Math.random() * 0.25f + 0.75f;
		animationContainer.scaleX = animationContainer.scaleY = _speed;
		if (Math.random() < 0.5f)
		{
			_anim.SetAnim(SK_AnimationFactory.ID_FX_CLOUD);
		}
		else
		{
			_anim.SetAnim(SK_AnimationFactory.ID_FX_CLOUD2);
		}
		_rectBounds = layer.boundsVisibleInCam;
	}
	public override void Destroy()
	{
		base.Destroy();
		_anim.Destroy();
	}
	public override void Update(Game context)
	{
		base.Update(context);
		animationContainer.visible = !(py >= -200);
		if (py > _rectBounds.bottom + 100)
		{
			py = _rectBounds.top - 200 - Math.random() * 200;
			px = Math.random() * 480 + _rectBounds.left;
		}
		else if (py < _rectBounds.top - 250)
		{
			py = _rectBounds.bottom + 50 + Math.random() * 100;
			px = Math.random() * 480 + _rectBounds.left;
		}
		px += _speed;
		if (px > _rectBounds.right + 100)
		{
			px = _rectBounds.left - 100;
		}
		if (px < _rectBounds.left - 100)
		{
			px = _rectBounds.right + 100;
		}
	}
}
