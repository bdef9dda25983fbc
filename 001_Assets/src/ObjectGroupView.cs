/*
 * Groups child ObjectViews under one visual and turns mouse events on their clips into per-view
 * hooks. AddView listens for mouse down, over and out on each child's visual. The handlers map the
 * event target back to its child with GetViewFromVisual and call the overridable OnClickView,
 * OnRollOverView or OnRollOutView. RemoveView and Destroy detach these listeners with new
 * wrappers, which match the ones added because CallableAction compares wrapped delegates.
 */
using System;
using Boo.Lang;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

[Serializable]
public class ObjectGroupView : ObjectView
{
	private UnityScript.Lang.Array _views;

	public ObjectGroupView(MovieClip visual) : base(visual)
	{
		this._views = new UnityScript.Lang.Array();
	}

	public override void Destroy()
	{
		// Base cleanup runs first; the children are then drained one by one, each unhooked before
		// it is destroyed.
		base.Destroy();
		while (this._views.length > 0)
		{
			ObjectView objectView = (ObjectView)Boo.Lang.Runtime.RuntimeServices.Coerce(this._views.shift(), typeof(ObjectView));
			objectView.visual.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<FlashEvent>(this.OnClickViewVisual));
			objectView.visual.removeEventListener(MouseEvent.MOUSE_OVER, new CallableAction<FlashEvent>(this.OnRollOverViewVisual));
			objectView.visual.removeEventListener(MouseEvent.MOUSE_OUT, new CallableAction<MouseEvent>(this.OnRollOutViewVisual));
			objectView.Destroy();
		}
	}

	public virtual void AddView(ObjectView v)
	{
		this._views.push(v);
		v.visual.addEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<FlashEvent>(this.OnClickViewVisual));
		v.visual.addEventListener(MouseEvent.MOUSE_OVER, new CallableAction<FlashEvent>(this.OnRollOverViewVisual));
		v.visual.addEventListener(MouseEvent.MOUSE_OUT, new CallableAction<MouseEvent>(this.OnRollOutViewVisual));
	}

	protected virtual void OnClickViewVisual(FlashEvent e)
	{
		// Only events whose target is exactly a child's visual reach the hook; a nested clip
		// inside that visual does not match and is ignored.
		ObjectView viewFromVisual = this.GetViewFromVisual(e.target as MovieClip);
		if (viewFromVisual != null)
		{
			this.OnClickView(viewFromVisual);
		}
	}

	private void OnRollOverViewVisual(FlashEvent e)
	{
		ObjectView viewFromVisual = this.GetViewFromVisual(e.target as MovieClip);
		if (viewFromVisual != null)
		{
			this.OnRollOverView(viewFromVisual);
		}
	}

	private void OnRollOutViewVisual(MouseEvent e)
	{
		ObjectView viewFromVisual = this.GetViewFromVisual(e.target as MovieClip);
		if (viewFromVisual != null)
		{
			this.OnRollOutView(viewFromVisual);
		}
	}

	protected virtual void OnClickView(ObjectView v)
	{
	}

	protected virtual void OnRollOverView(ObjectView v)
	{
	}

	protected virtual void OnRollOutView(ObjectView v)
	{
	}

	public virtual void RemoveView(ObjectView v)
	{
		// The child is removed and unhooked but not destroyed; the caller keeps ownership.
		Utils.RemoveFromArray(this._views, v);
		v.visual.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<FlashEvent>(this.OnClickViewVisual));
		v.visual.removeEventListener(MouseEvent.MOUSE_OVER, new CallableAction<FlashEvent>(this.OnRollOverViewVisual));
		v.visual.removeEventListener(MouseEvent.MOUSE_OUT, new CallableAction<MouseEvent>(this.OnRollOutViewVisual));
	}

	public override void Refresh()
	{
		// The group refreshes itself before its children.
		base.Refresh();
		for (int i = 0; i < this._views.length; i++)
		{
			ObjectView objectView = (ObjectView)Boo.Lang.Runtime.RuntimeServices.Coerce(this._views[i], typeof(ObjectView));
			objectView.Refresh();
		}
	}

	public virtual ObjectView GetViewFromVisual(DisplayObject mc)
	{
		// Linear search by reference; returns the first child whose visual is mc, or null if none
		// matches.
		for (int i = 0; i < this._views.length; i++)
		{
			ObjectView objectView = (ObjectView)Boo.Lang.Runtime.RuntimeServices.Coerce(this._views[i], typeof(ObjectView));
			if (objectView.visual == mc)
			{
				return objectView;
			}
		}
		return null;
	}

	public virtual UnityScript.Lang.Array views
	{
		get
		{
			return this._views;
		}
	}
}
