/// <summary>
/// Animated mouse button that listens for its own mouse events and plays the frame label for each
/// state (up, over, out, down), starting on "up". The canGoto flag gates all four handlers and also
/// switches the hand cursor and button mode, so a subclass can freeze the current frame by clearing
/// it. Destroy asks the base to remove the four listeners and turns off mouse input and button
/// mode.
/// </summary>
[System.Serializable]
public class Button : MovieClip
{
	private bool _canGoto;

	public Button()
	{
		this._canGoto = true;
		this.buttonMode = true;
		this.useHandCursor = true;
		this.Init();
	}

	protected virtual  void Init()
	{
		base.addEventListener(MouseEvent.MOUSE_OVER, new CallableAction<MouseEvent>(this.onMouseOver), false, 0, true);
		base.addEventListener(MouseEvent.MOUSE_OUT, new CallableAction<MouseEvent>(this.onMouseOut), false, 0, true);
		base.addEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(this.onMouseDown), false, 0, true);
		base.addEventListener(MouseEvent.MOUSE_UP, new CallableAction<MouseEvent>(this.onMouseUp), false, 0, true);
		// Child clips no longer receive mouse events, so over and out fire for the button as a
		// whole rather than for each child clip.
		this.mouseChildren = false;
		this.gotoUp();
	}

	public virtual  void gotoUp()
	{
		this.gotoAndPlay("up");
	}

	public virtual  void gotoDown()
	{
		this.gotoAndPlay("down");
	}

	public virtual  void Destroy()
	{
		base.removeEventListener(MouseEvent.MOUSE_OVER, new CallableAction<MouseEvent>(this.onMouseOver));
		base.removeEventListener(MouseEvent.MOUSE_OUT, new CallableAction<MouseEvent>(this.onMouseOut));
		base.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(this.onMouseDown));
		base.removeEventListener(MouseEvent.MOUSE_UP, new CallableAction<MouseEvent>(this.onMouseUp));
		this.mouseEnabled = this.mouseChildren = false;
		this.buttonMode = false;
	}

	private  void onMouseOver(MouseEvent e)
	{
		if (!this.canGoto)
		{
			return;
		}
		this.gotoAndPlay("over");
	}

	private  void onMouseOut(MouseEvent e)
	{
		if (!this.canGoto)
		{
			return;
		}
		this.gotoAndPlay("out");
	}

	private  void onMouseDown(MouseEvent e)
	{
		if (!this.canGoto)
		{
			return;
		}
		this.gotoAndPlay("down");
	}

	private  void onMouseUp(MouseEvent e)
	{
		if (!this.canGoto)
		{
			return;
		}
		this.gotoAndPlay("up");
	}

	public virtual  bool canGoto
	{
		get
		{
			return this._canGoto;
		}
		set
		{
			this._canGoto = value;
			// Cursor feedback follows the flag, so a frozen button also stops looking clickable.
			this.buttonMode = value;
			this.useHandCursor = value;
		}
	}
}
