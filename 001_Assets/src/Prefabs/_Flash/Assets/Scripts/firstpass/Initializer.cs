/*
 * Start fades the shared screen to opaque black over 16 frames, and the fade's callback loads the
 * scene at build index 1. StartMovie instead adds an EldemexIntro whose callback leads to the same
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Initializer : MonoBehaviour
{
	private EldemexIntro _eldemexIntro;

	public virtual void Start ()
	{
		FadeGUI.getInstance().FadeFromTo(16, new Color(0, 0, 0, 0), new Color(0, 0, 0, 1), new Callback(this.EndMovie, this, null));
	}

	public virtual IEnumerator StartMovie ()
	{
		this._eldemexIntro = this.gameObject.AddComponent(typeof(EldemexIntro)) as EldemexIntro;
		this._eldemexIntro.callback = new Callback(this.EndMovie, this, null);
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void EndMovie ()
	{
		this.StartPreloader();
	}

	public virtual void StartPreloader ()
	{
		UnityEngine.Application.LoadLevel(1);
	}

	public virtual void Main ()
	{
	}
}
