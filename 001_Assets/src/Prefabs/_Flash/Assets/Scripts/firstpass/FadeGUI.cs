/*
 * Fades a full-screen GUITexture between colors over a fixed number of frames and then fires an
 * optional callback. getInstance lazily builds one shared FadeScreen object, and Start keeps that
 * object across scene loads. FadeTo works out a per-frame color step, and Update adds that step
 * each frame until the frame count runs out. The target alpha is halved, matching the 0.5 alpha
 * the texture starts with.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FadeGUI : MonoBehaviour
{
	[NonSerialized]
	private static FadeGUI _newFadeGui = null;

	public UnityEngine.GUITexture gui;

	private Color _gotoColor;

	private Color _modColor;

	private int _numFrames = 0;

	private bool _finished;

	private Callback _callback;

	/// <summary>
	/// Target reused by the fade-out helpers; they copy the current rgb into it so only alpha moves
	/// to 0.
	/// </summary>
	private Color _nothingColor = new Color(0.5f, 0.5f, 0.5f, 0f);

	public virtual void Start ()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	public virtual void Update ()
	{
		// _finished starts false, so before the first FadeTo one Update adds the zero _modColor
		// and finishes at once.
		if (!this._finished)
		{
			this._numFrames--;

			this.gui.color += this._modColor;

			if (this._numFrames <= 0)
			{
				this._finished = true;
				if (!object.ReferenceEquals(this._callback, null))
				{
					this._callback.DoCallback();
					this._callback = null;
				}

				// The texture is hidden only when the fade ended fully transparent.
				if (!(this.gui.color.a > 0f))
				{
					this.gui.enabled = false;
				}
			}
		}
	}

	public virtual void FadeToNothing (int numFrames, Callback callback)
	{
		this._nothingColor.r = this.gui.color.r;
		this._nothingColor.g = this.gui.color.g;
		this._nothingColor.b = this.gui.color.b;
		this.FadeTo(numFrames, this._nothingColor, callback);
	}

	public virtual void FadeFromToNothing (int numFrames, Color colorFrom, Callback callback)
	{
		this._nothingColor.r = this.gui.color.r;
		this._nothingColor.g = this.gui.color.g;
		this._nothingColor.b = this.gui.color.b;
		this.FadeFromTo(numFrames, colorFrom, this._nothingColor, callback);
	}

	/// <summary>
	/// Example: FadeFromTo(16, (0,0,0,0), (0,0,0,1)) makes the target (0,0,0,0.5), and each Update
	/// adds 0.03125 alpha, reaching 0.5 on the 16th frame.
	/// </summary>
	public virtual void FadeTo (int numFrames, Color color, Callback callback)
	{
		Color c = new Color(color.r, color.g, color.b, color.a * 0.5f);
		this._gotoColor = c;
		this._modColor = c - this.gui.color;

		// A new call during a fade replaces the pending callback, so the earlier one never fires.
		this._callback = callback;
		this._numFrames = numFrames;
		this._finished = false;
		this.gui.enabled = true;

		// With zero or negative numFrames the step stays unscaled, and the whole difference is
		// applied in a single Update.
		if (numFrames > 0)
		{
			this._modColor *= 1 / ((float)numFrames + 0f);
		}
		else
		{
			this._numFrames = 1;
		}
	}

	public virtual void FadeFromTo (int numFrames, Color colorFrom, Color color, Callback callback = null)
	{
		this.gui.color = colorFrom;
		this.FadeTo(numFrames, color, callback);
	}

	public virtual bool getIsFading ()
	{
		return !this._finished;
	}

	public static FadeGUI getInstance ()
	{
		if (_newFadeGui == null)
		{
			UnityEngine.GameObject newGO = new UnityEngine.GameObject("FadeScreen");
			_newFadeGui = newGO.AddComponent(typeof(FadeGUI)) as FadeGUI;
			_newFadeGui.gui = newGO.AddComponent(typeof(UnityEngine.GUITexture)) as UnityEngine.GUITexture;
			newGO.transform.position = new Vector3(0, 0, 1000);

			_newFadeGui.gui.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			// pixelInset is a struct, so each field is changed on a copy and written back; the
			// inset takes the screen size at creation time.
			Rect inset = _newFadeGui.gui.pixelInset;
			inset.x = 0;
			_newFadeGui.gui.pixelInset = inset;
			inset = _newFadeGui.gui.pixelInset;
			inset.y = 0;
			_newFadeGui.gui.pixelInset = inset;
			inset = _newFadeGui.gui.pixelInset;
			inset.width = UnityEngine.Screen.width;
			_newFadeGui.gui.pixelInset = inset;
			inset = _newFadeGui.gui.pixelInset;
			inset.height = UnityEngine.Screen.height;
			_newFadeGui.gui.pixelInset = inset;
		}

		
		// Checked on every call, so an instance whose texture is missing gets a 1x1 grey texture
		// even if it already exists.
		if (_newFadeGui.gui.texture == null)
		{
			Texture2D tex = new Texture2D(1, 1);
			tex.SetPixel(0, 0, Color.grey);
			tex.Apply();

			_newFadeGui.gui.texture = tex;
		}

		return _newFadeGui;
	}

	public virtual void Main ()
	{
	}
}
