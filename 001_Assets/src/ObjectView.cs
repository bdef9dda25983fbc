/*
 * Base view around a MovieClip; visual and visualMc return the same clip. Destroy, Refresh, Update
 * and onAddedOnScreen are empty hooks that FlashScreen and ObjectGroupView call.
 */
using System;
using Boo.Lang;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

[Serializable]
public class ObjectView
{
	private MovieClip _visual;

	public ObjectView(MovieClip visual)
	{
		this._visual = visual;
	}

	public virtual void Destroy()
	{
	}

	public virtual MovieClip visualMc
	{
		get
		{
			return this._visual;
		}
	}

	public virtual MovieClip visual
	{
		get
		{
			return this._visual;
		}
	}

	public virtual void Refresh()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void onAddedOnScreen(FlashScreen s)
	{
	}
}
