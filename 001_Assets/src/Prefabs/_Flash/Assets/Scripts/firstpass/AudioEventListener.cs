/*
 * Keeps one audio listener object alive across scene loads and fires a callback after a delay.
 * Cache removes an AudioSource together with this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AudioEventListener : MonoBehaviour
{
	/// <summary>
	/// Static, so only the first Init of any instance marks its GameObject DontDestroyOnLoad; later
	/// instances stay bound to their scene.
	/// </summary>
	[NonSerialized]
	private static bool _dontDestroyDone = false;

	private bool _isCached = false;

	public virtual void Init ()
	{
		if (!_dontDestroyDone)
		{
			UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
			_dontDestroyDone = true;
		}
	}

	/// <summary>
	/// Coroutine that must be started with StartCoroutine; it calls c after timeOfClip seconds of
	/// scaled time.
	/// </summary>
	public virtual IEnumerator DoCallbackAfter (float timeOfClip, Callback c)
	{
		yield return new UnityEngine.WaitForSeconds(timeOfClip);
		c.DoCallback();
	}

	public virtual void Cache (AudioSource au)
	{
		UnityEngine.Object.Destroy(au);
		UnityEngine.Object.Destroy(this);
	}

	public virtual void UnCache (AudioSource au)
	{
	}

	public virtual void Main ()
	{
	}
}
