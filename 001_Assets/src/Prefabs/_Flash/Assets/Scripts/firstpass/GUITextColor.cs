/*
 * Applies the inspector color, white by default, to the attached GUIText's material once at Start.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUITextColor : MonoBehaviour
{
	public Color TextColor;

	public GUITextColor ()
	{
		this.TextColor = Color.white;
	}

	public virtual void Start ()
	{
		this.guiText.material.color = this.TextColor;
	}

	public virtual void Main ()
	{
	}
}
