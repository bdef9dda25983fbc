/*
 * Forwards Unity mouse and touch hits on a BoxCollider to the callback lists of a DisplayObject,
 * with one listener GameObject per object. Listeners sit in a static singly linked list and are
 * reclaimed by mark-and-sweep. GetColliderListener finds or builds a listener and clears its
 * notUsed mark. CacheAll destroys the listeners not requested since the previous sweep and
 * re-marks the rest, so each pass must request every listener it still needs before calling
 * CacheAll.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ColliderListener : MonoBehaviour
{
	[NonSerialized]
	private static ColliderListener _firstActiveCollider = null;

	public DisplayObject displayObj;

	public ColliderListener nextCollider;

	public BoxCollider boxCollider;

	public UnityEngine.GameObject go;

	public UnityEngine.Transform goTransform;

	public bool notUsed;

	private bool _wasOver = false;

	private bool _wasDown = false;

	/// <summary>
	/// Down fires once per press; OnMouseUp or OnMouseExit must reset _wasDown before another down
	/// is sent.
	/// </summary>
	public virtual void OnMouseDown ()
	{
		if (this._wasDown)
		{
			return;
		}

		this.DoCallback(this.displayObj.GetAllMouseDownEvent());
		this._wasDown = true;
	}

	public virtual void OnMouseUp ()
	{
		if (!this._wasDown)
		{
			return;
		}

		this.DoCallback(this.displayObj.GetAllMouseUpEvent());
		this._wasDown = false;
	}

	/// <summary>
	/// Unity calls OnMouseOver every frame while the cursor stays on the collider, so _wasOver
	/// limits the over event to once until OnMouseExit.
	/// </summary>
	public virtual void OnMouseOver ()
	{
		if (this._wasOver)
		{
			return;
		}

		this.DoCallback(this.displayObj.GetAllMouseOverEvent());
		this._wasOver = true;
	}

	/// <summary>
	/// Clears both flags, so a button released after the cursor has left sends no up event.
	/// </summary>
	public virtual void OnMouseExit ()
	{
		this.DoCallback(this.displayObj.GetAllMouseOutEvent());
		this._wasOver = false;
		this._wasDown = false;
	}

	/// <summary>
	/// Shares _wasDown with the mouse handlers, so a touch press and a mouse press cannot both send
	/// a down.
	/// </summary>
	public virtual void OnTouchDown ()
	{
		if (this._wasDown)
		{
			return;
		}

		this.DoCallback(this.displayObj.GetAllMouseDownEvent());
		this._wasDown = true;
	}

	public virtual void OnTouchUp ()
	{
		if (!this._wasDown)
		{
			return;
		}

		this.DoCallback(this.displayObj.GetAllMouseUpEvent());
		this._wasDown = false;
	}

	public virtual void DoCallback (UnityScript.Lang.Array theArray)
	{
		// Iterates over a copy, so callbacks that add or remove handlers on the DisplayObject do
		// not shift this loop; each callback gets its own MouseEvent.
		theArray = theArray.slice(0);
		for (int i = 0; i < theArray.length; i++)
		{
			Callback currentCallback = (Callback)theArray[i];
			MouseEvent ev = new MouseEvent();
			ev.target = this.displayObj;
			ev.currentTarget = this.displayObj;

			currentCallback.DoCallbackWithParams(new UnityScript.Lang.Array(new MouseEvent[] { ev } ));
		}
	}

	/// <summary>
	/// Reuses the DisplayObject's listener and clears its mark; otherwise builds a GameObject with
	/// a BoxCollider, links listener and DisplayObject both ways and pushes the listener at the
	/// head of the active list. A new listener starts unmarked because notUsed defaults to false.
	/// </summary>
	public static ColliderListener GetColliderListener (DisplayObject d)
	{
		ColliderListener res = null;

		if (d.colListener != null)
		{
			d.colListener.notUsed = false;
			res = d.colListener;
		}
		else
		{
			UnityEngine.GameObject go = new UnityEngine.GameObject();
			res = go.AddComponent(typeof(ColliderListener)) as ColliderListener;
			
			var boxCollider = go.AddComponent(typeof(UnityEngine.BoxCollider)) as BoxCollider;

			go.name = "listeners_" + d.name;
			
			res.goTransform = go.transform;
			res.goTransform.position = new Vector3(240, - 160, 0);
			res.boxCollider = boxCollider;
			res.displayObj = d;
			res.go = go;
			d.colListener = res;
			
			res.nextCollider = _firstActiveCollider;
			_firstActiveCollider = res;
		}

		return res;
	}

	/// <summary>
	/// Example: list A→B→C with only B still marked. A is re-marked and becomes prev. B is unlinked
	/// so A points to C, detached and destroyed. C is re-marked.
	/// </summary>
	public static void CacheAll ()
	{
		ColliderListener current = _firstActiveCollider;
		ColliderListener prev = null;

		ColliderListener next = null;

		while (current != null)
		{
			if (current.notUsed)
			{
				if (prev != null)
				{
					prev.nextCollider = current.nextCollider;
				}

				// prev only ever points at a kept node, so removing nodes at the head moves
				// _firstActiveCollider instead.
				if (current == _firstActiveCollider)
				{
					_firstActiveCollider = current.nextCollider;
				}

				next = current.nextCollider;
				current.nextCollider = null;
				// Clearing the back-reference makes the next request build a fresh listener; Unity
				// runs Destroy at the end of the frame.
				current.displayObj.colListener = null;
				UnityEngine.Object.Destroy(current.go);
				current = next;
			}
			else
			{
				current.notUsed = true;
				prev = current;
				current = current.nextCollider;
			}
		}
	}
}
