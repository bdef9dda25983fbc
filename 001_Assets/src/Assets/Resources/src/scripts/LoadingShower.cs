/// <summary>
/// Fading loading overlay built from a FlashAnimation whose named children it sizes, centers and
/// animates. The per-frame fade runs only while the overlay is on stage. Being added subscribes
/// onUpdate and the removal handler; removal unsubscribes them and waits for the next addition.
/// Show attaches the overlay to a parent at alpha 0 and fades it in. Hide only flips the flag, so
/// the overlay fades out and turns invisible but stays attached.
/// </summary>
[System.Serializable]
public class LoadingShower
{
	private MovieClip _loadingScreen;

	private DisplayObjectContainer _parent;

	private bool _show;

	public LoadingShower()
	{
		this._loadingScreen = new FlashAnimation();
		this._loadingScreen.x = 0;
		this._loadingScreen.y = 0;
		this._loadingScreen.addEventListener(FlashEvent.ADDED_TO_STAGE, new CallableAction<FlashEvent>(this.onAdded), false, 0, true);
		// Runs the text and icon lookups at construction, so the animation must already contain
		// centerMc with children named txt and icon.
		this.SetText(string.Empty);
	}

	private  void onAdded(FlashEvent @event)
	{
		this._loadingScreen.removeEventListener(FlashEvent.ADDED_TO_STAGE, new CallableAction<FlashEvent>(this.onAdded));
		this._loadingScreen.addEventListener(FlashEvent.ENTER_FRAME, new CallableAction<FlashEvent>(this.onUpdate), false, 0, true);
		this._loadingScreen.addEventListener(FlashEvent.REMOVED_FROM_STAGE, new CallableAction<FlashEvent>(this.onRemove), false, 0, true);
	}

	private  void onRemove(FlashEvent @event)
	{
		this._loadingScreen.removeEventListener(FlashEvent.ENTER_FRAME, new CallableAction<FlashEvent>(this.onUpdate));
		this._loadingScreen.removeEventListener(FlashEvent.REMOVED_FROM_STAGE, new CallableAction<FlashEvent>(this.onRemove));
		this._loadingScreen.addEventListener(FlashEvent.ADDED_TO_STAGE, new CallableAction<FlashEvent>(this.onAdded), false, 0, true);
	}

	public virtual  void Destroy()
	{
		this._loadingScreen.removeEventListener(FlashEvent.ADDED_TO_STAGE, new CallableAction<FlashEvent>(this.onAdded));
		this._loadingScreen.removeEventListener(FlashEvent.ENTER_FRAME, new CallableAction<FlashEvent>(this.onUpdate));
		this._loadingScreen.removeEventListener(FlashEvent.REMOVED_FROM_STAGE, new CallableAction<FlashEvent>(this.onRemove));
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._loadingScreen.parent, null))
		{
			this._loadingScreen.parent.removeChild(this._loadingScreen);
		}
		this._loadingScreen = null;
		this._parent = null;
	}

	public virtual  void Show(MovieClip parent, int w, int h)
	{
		this._parent = parent;
		parent.addChild(this._loadingScreen);
		this.back.width = w;
		this.back.height = h;
		// centerMc is placed at the middle of the given area, for example (400, 300) for 800 by
		// 600.
		this.centerMc.x = w * 0.5f;
		this.centerMc.y = h * 0.5f;
		this.RecurPlay(this.icon);
		this._loadingScreen.alpha = 0;
		this._show = true;
	}

	public virtual  void SetText(string txt)
	{
		this.tf.text = txt;
		this.RecurPlay(this.icon);
	}

	private  void RecurPlay(DisplayObjectContainer d)
	{
		int i = 0;
		// Depth first: plays each MovieClip below d and recurses into every container child; d
		// itself is not played.
		while (i < d.numChildren)
		{
			DisplayObject child = d.getChildAt(i);
			MovieClip childClip = child as MovieClip;
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(childClip, null))
			{
				childClip.play();
			}
			DisplayObjectContainer childContainer = child as DisplayObjectContainer;
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(childContainer, null))
			{
				this.RecurPlay(childContainer);
			}
			i++;
		}
	}

	public virtual  void Hide()
	{
		this._show = false;
	}

	private  void onUpdate(FlashEvent @event)
	{
		// Alpha moves 0.1 per frame toward the target and is clamped to 0..1, so a full fade in or
		// out takes about ten frames. The overlay stays visible while shown or while still fading
		// out.
		this._loadingScreen.alpha = this._loadingScreen.alpha + (this._show ? 0.1f : -0.1f);
		this._loadingScreen.alpha = Math.min(1, Math.max(0, this._loadingScreen.alpha));
		this._loadingScreen.visible = this._show || this._loadingScreen.alpha > 0;
	}

	public virtual  MovieClip back
	{
		get
		{
			// Children are looked up by name on every access rather than cached.
			return this._loadingScreen.getChildByName("back") as MovieClip;
		}
	}

	public virtual  MovieClip centerMc
	{
		get
		{
			return this._loadingScreen.getChildByName("centerMc") as MovieClip;
		}
	}

	public virtual  MovieClip icon
	{
		get
		{
			return this.centerMc.getChildByName("icon") as MovieClip;
		}
	}

	public virtual  TextField tf
	{
		get
		{
			return this.centerMc.getChildByName("txt") as TextField;
		}
	}
}
