/*
 * Screen whose timeline is split into an opening section from frame 1, an idle frame at 16, and a
 * closing section from frame 31 to the end. Init and Open register a callback at the idle frame
 * that runs Idle, and an end callback runs EndCloseAnim. State moves OPENING to IDLE to CLOSING to
 * NULL. The open and close callbacks fire at most once each, and the screen is removed from the
 * ScreenManager when closing was requested with remove.
 */
using System;
using Boo.Lang;

[Serializable]
public class OpenCloseScreen : FlashScreen
{
	private Callback _closeCallback;
	private Callback _openCallback;
	private bool _removeOnClose;
	private Game _context;

	public OpenCloseScreen()
	{
	}

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		// Registers the idle-frame stop for the first play; the end callback, added only here,
		// drives EndCloseAnim.
		this.animation.AddCallbackAt(new AnimationCallback(this.idleFrame, new CallableAction(this.Idle), this, null));
		this.animation.AddEndCallback(new Callback(new CallableAction(this.EndCloseAnim), this, null));
		this.state = FlashScreen.STATE_OPENING;
		this._closeCallback = null;
		this._removeOnClose = false;
		this._context = context;
	}

	public override void Destroy()
	{
		base.Destroy();
	}

	public virtual void Open()
	{
		this.Open(null);
	}

	public virtual void Open(Callback c)
	{
		this._openCallback = c;
		// Both the clip and the animation's frame counter are set, so they stay in step.
		this.animation.gotoAndPlay(this.openFrame);
		this.animation.SetCurrentFrame(this.openFrame);
		this.animation.isPlayingAnim = true;
		// The idle callback is registered again on each Open.
		this.animation.AddCallbackAt(new AnimationCallback(this.idleFrame, new CallableAction(this.Idle), this, null));
		this.state = FlashScreen.STATE_OPENING;
	}

	public virtual void Idle()
	{
		this.visual.gotoAndStop(this.idleFrame);
		this.animation.isPlayingAnim = false;
		this.state = FlashScreen.STATE_IDLE;
		// The open callback is cleared after firing, so reaching idle again does not repeat it.
		if (this._openCallback != null)
		{
			this._openCallback.DoCallback();
			this._openCallback = null;
		}
	}

	public virtual void Close(bool remove)
	{
		this.Close(remove, null, false);
	}

	public virtual void Close(bool remove, Callback c)
	{
		this.Close(remove, c, false);
	}

	public virtual void Close(bool remove, Callback c, bool quickClose)
	{
		// A repeat Close while already closing keeps the earlier callback unless a new one is
		// given.
		if (c != null || this.state != FlashScreen.STATE_CLOSING)
		{
			this._closeCallback = c;
		}
		// A screen that never opened or has finished closing has no animation to wait for, so it
		// is removed and called back at once.
		if (this.state == FlashScreen.STATE_NULL && remove)
		{
			ScreenManager.getinstance().RemoveScreen(this);
			if (this._closeCallback != null)
			{
				this._closeCallback.DoCallback();
				this._closeCallback = null;
			}
		}
		else
		{
			if (remove)
			{
				this.RemoveListeners();
			}
			if (this.state == FlashScreen.STATE_CLOSING)
			{
				// Closing is not restarted; a later remove request is merged, so Close(false) then
				// Close(true) still removes the screen at the end.
				this._removeOnClose = this._removeOnClose || remove;
				return;
			}
			if (!quickClose)
			{
				this.visual.gotoAndPlay(this.closeFrame);
				this.animation.SetCurrentFrame(this.closeFrame);
			}
			else
			{
				// quickClose jumps to the last frame, so the end of the animation comes right
				// away.
				this.visual.gotoAndPlay(this.animation.totalFrames);
				this.animation.SetCurrentFrame(this.animation.totalFrames);
			}
			this.animation.isPlayingAnim = true;
			this.state = FlashScreen.STATE_CLOSING;
			this._removeOnClose = remove;
		}
	}

	protected virtual void EndCloseAnim()
	{
		this.visual.stop();
		this.animation.isPlayingAnim = false;
		this.state = FlashScreen.STATE_NULL;
		// The screen is removed before the close callback runs.
		if (this._removeOnClose)
		{
			ScreenManager.getinstance().RemoveScreen(this);
		}
		if (this._closeCallback != null)
		{
			this._closeCallback.DoCallback();
			this._closeCallback = null;
		}
	}

	public override void Update(MainGame context)
	{
		base.Update(context);
		// The animation advances every frame, whatever the state.
		this.animation.Update(context.game);
	}

	protected virtual MovieClip panel
	{
		get
		{
			return this.visual.getChildByName("panel") as MovieClip;
		}
	}

	/// <summary>
	/// Override these frame numbers for timelines with different section boundaries.
	/// </summary>
	protected virtual int openFrame
	{
		get
		{
			return 1;
		}
	}

	protected virtual int idleFrame
	{
		get
		{
			return 16;
		}
	}

	protected virtual int closeFrame
	{
		get
		{
			return 31;
		}
	}

	public virtual Callback openCallback
	{
		get
		{
			return this._openCallback;
		}
		set
		{
			this._openCallback = value;
		}
	}
}
