/*
 * Waits one frame after Start, then fires the assigned callback once, if one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EldemexIntro : MonoBehaviour
{
	public Callback callback;

	public virtual IEnumerator Start ()
	{
		yield return null;
		if (!object.ReferenceEquals(this.callback, null)) this.callback.DoCallback();
	}

	public virtual void Main ()
	{
	}
}
