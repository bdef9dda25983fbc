/*
 * Base screen driven by a Flash animation. Init builds the visual through the overridable
 * CreateVisual, turns off caching and, when metrics are on, records an OPENED stat and hooks click
 * tracking onto named buttons in the display tree. Every listener added through AddEvent is kept
 * in _metaEvents so RemoveListeners can detach them all and destroy the attached ObjectViews. Each
 * Update ticks the views, then calls ShowOpen, ShowIdle or ShowClose by state, and does nothing
 * once the screen is marked removed.
 */
using System;

[Serializable]
public class FlashScreen : FactoryObject
{
	[NonSerialized]
	public static int STATE_NULL = -1;
	[NonSerialized]
	public static int STATE_OPENING = 0;
	[NonSerialized]
	public static int STATE_IDLE = 1;
	[NonSerialized]
	public static int STATE_CLOSING = 2;
	protected FlashAnimation _animation;
	private bool _isActive;
	private int _state;
	private bool _isRemoved;
	private bool _isDestroyed;
	private UnityScript.Lang.Array _metaEvents;
	private string _longClassName;
	private string _shortClassName;
	private ObjectViewArray _objectViews;

	public FlashScreen()
	{
		this._state = FlashScreen.STATE_NULL;
		this._metaEvents = new UnityScript.Lang.Array();
		this._objectViews = new ObjectViewArray();
	}

	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		// Subclasses must override CreateVisual: the base returns null, which the next line
		// dereferences.
		this._animation = this.CreateVisual();
		this._animation.canBeCached = false;
		this.isRemoved = false;
		this.isDestroyed = false;
		base.canBeCached = false;
		this._animation.startTextFieldBatch = true;
		if (this.visual != null && this.trackMetrics)
		{
			// The full runtime type name is the prefix of every metrics key; the long and short
			// names are the same.
			this._longClassName = UnityScript.Lang.UnityRuntimeServices.GetTypeOf(this).ToString();
			this._shortClassName = this._longClassName;
			ExternalAPIManager.getMetricsAPI().RecordStats(this._shortClassName + "::OPENED", MetricGroup.UI);
			this.RecurAddTrack(this.visual);
		}
	}

	private void RecurAddTrack(DisplayObjectContainer container)
	{
		if (container == null)
		{
			return;
		}
		for (int i = 0; i < container.numChildren; i++)
		{
			DisplayObject displayObject = container.getChildAt(i);
			// A named Button whose name lacks "instance" gets a click tracker and is not descended
			// into; every other container, such as a button named "instance12", is searched
			// recursively.
			if (displayObject as Button != null && displayObject.name != string.Empty)
			{
				if (displayObject.name.IndexOf("instance") == -1)
				{
					this.AddEvent(new MetaScreenBtnEvent(displayObject as MovieClip, new CallableAction<MouseEvent>(this.TrackBtnClick), MouseEvent.MOUSE_DOWN));
					continue;
				}
			}
			if (displayObject as DisplayObjectContainer != null)
			{
				this.RecurAddTrack(displayObject as DisplayObjectContainer);
			}
		}
	}

	private void TrackBtnClick(MouseEvent e)
	{
		MovieClip movieClip = e.target as MovieClip;
		if (movieClip != null && movieClip.name != string.Empty && movieClip as Button != null)
		{
			// Example key: screen type ShopScreen and button buyBtn give
			// "ShopScreen.buyBtn::CLICKED".
			ExternalAPIManager.getMetricsAPI().RecordStats(this._shortClassName + "." + movieClip.name + "::CLICKED", MetricGroup.UI);
		}
	}

	public virtual void InitOkBtn(MovieClip b)
	{
		// OK and Cancel buttons get their own mouse-down sound, plus the rollover sound that
		// InitBtn adds.
		this.AddEvent(new MetaScreenBtnEvent(b, new CallableAction<FlashEvent>(this.PlayOkBtnSound), MouseEvent.MOUSE_DOWN));
		this.InitBtn(b);
	}

	public virtual void InitCancelBtn(MovieClip b)
	{
		this.AddEvent(new MetaScreenBtnEvent(b, new CallableAction<FlashEvent>(this.PlayCancelBtnSound), MouseEvent.MOUSE_DOWN));
		this.InitBtn(b);
	}

	public virtual void InitBtn(MovieClip b)
	{
		this.AddEvent(new MetaScreenBtnEvent(b, new CallableAction<FlashEvent>(this.PlayOverBtnSound), MouseEvent.MOUSE_OVER));
	}

	protected virtual void AddEvent(MetaScreenBtnEvent m)
	{
		// The listener is attached at once and recorded so RemoveListeners can detach it later.
		m.AddEvent();
		this._metaEvents.push(m);
	}

	public virtual void BlockMouseInput()
	{
		// A no-op mouse-down listener together with a stage-sized hit area makes the screen catch
		// clicks over the whole stage.
		this.AddEvent(new MetaScreenBtnEvent(this.visual, new CallableAction(this.DoNothing), MouseEvent.MOUSE_DOWN));
		this.visual.hitArea.x = 0;
		this.visual.hitArea.y = 0;
		this.visual.hitArea.width = Stage.STAGE_WIDTH;
		this.visual.hitArea.height = Stage.STAGE_HEIGHT;
	}

	private void DoNothing()
	{
	}

	private void PlayOkBtnSound(FlashEvent e)
	{
		// An id of -1 means no sound is configured for this UI action, so nothing plays.
		if (SfxManager.getfactory().uiOkSoundId == -1)
		{
			return;
		}
		Jukebox.getinstance().PlaySound(SfxManager.getfactory().uiOkSoundId);
	}

	private void PlayCancelBtnSound(FlashEvent e)
	{
		if (SfxManager.getfactory().uiCancelSoundId == -1)
		{
			return;
		}
		Jukebox.getinstance().PlaySound(SfxManager.getfactory().uiCancelSoundId);
	}

	private void PlayOverBtnSound(FlashEvent e)
	{
		if (SfxManager.getfactory().uiRollOverSoundId == -1)
		{
			return;
		}
		Jukebox.getinstance().PlaySound(SfxManager.getfactory().uiRollOverSoundId);
	}

	public virtual void Update(MainGame context)
	{
		if (this._isRemoved)
		{
			return;
		}
		// Views update before the state hook runs each frame.
		for (int i = 0; i < this._objectViews.length; i++)
		{
			this._objectViews.vectorArray[i].Update();
		}
		int currentState = this._state;
		if (currentState == FlashScreen.STATE_OPENING)
		{
			this.ShowOpen(context);
		}
		else
		{
			if (currentState == FlashScreen.STATE_IDLE)
			{
				this.ShowIdle(context);
			}
			else
			{
				if (currentState == FlashScreen.STATE_CLOSING)
				{
					this.ShowClose(context);
				}
			}
		}
	}

	public virtual void AddViews(ObjectView v)
	{
		this._objectViews.push(v);
		v.onAddedOnScreen(this);
	}

	public virtual void Refresh()
	{
		for (int i = 0; i < this._objectViews.length; i++)
		{
			ObjectView v = this._objectViews.vectorArray[i];
			v.Refresh();
		}
	}

	public virtual FlashAnimation CreateVisual()
	{
		return null;
	}

	public virtual void ShowOpen(MainGame context)
	{
	}

	public virtual void ShowIdle(MainGame context)
	{
	}

	public virtual void ShowClose(MainGame context)
	{
	}

	/// <summary>
	/// After destruction the screen is marked removed, so later Update calls return at once.
	/// </summary>
	public override void Destroy()
	{
		base.Destroy();
		AnimationManager.getinstance().Destroy(this._animation);
		this.visual.stop();
		this.isRemoved = true;
		this._isDestroyed = true;
	}

	/// <summary>
	/// Override to return false to skip the OPENED stat and button click tracking.
	/// </summary>
	protected virtual bool trackMetrics
	{
		get
		{
			return true;
		}
	}

	public virtual bool isActive
	{
		get
		{
			return this._isActive;
		}
		set
		{
			this._isActive = value;
		}
	}

	public virtual int state
	{
		get
		{
			return this._state;
		}
		set
		{
			this._state = value;
		}
	}

	public virtual FlashAnimation animation
	{
		get
		{
			return this._animation;
		}
		set
		{
			this._animation = value;
		}
	}

	public virtual MovieClip visual
	{
		get
		{
			return this._animation;
		}
	}

	public virtual bool isRemoved
	{
		get
		{
			return this._isRemoved;
		}
		set
		{
			this._isRemoved = value;
		}
	}

	public virtual bool isDestroyed
	{
		get
		{
			return this._isDestroyed;
		}
		set
		{
			this._isDestroyed = value;
		}
	}

	public virtual void RemoveListeners()
	{
		// Both lists are drained with shift, so each entry is handled once and both end empty.
		while (this._metaEvents.length > 0)
		{
			MetaScreenBtnEvent metaScreenBtnEvent = (MetaScreenBtnEvent)Boo.Lang.Runtime.RuntimeServices.Coerce(this._metaEvents.shift(), typeof(MetaScreenBtnEvent));
			metaScreenBtnEvent.RemoveEvent();
		}
		while (this._objectViews.length > 0)
		{
			ObjectView v = this._objectViews.shift();
			v.Destroy();
		}
	}
}
