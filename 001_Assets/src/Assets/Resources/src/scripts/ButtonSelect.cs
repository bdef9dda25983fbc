/// <summary>
/// Button with a latched selected state. Select plays the "selected" label and clears canGoto, so
/// the hover and press handlers leave that frame alone. Deselect restores them and returns to "up".
/// With toggleButtonMode on, each mouse press flips between the two states.
/// </summary>
[System.Serializable]
public class ButtonSelect : Button
{
	private bool _isSelected;

	private bool _toggleButtonMode;

	public ButtonSelect()
	{
	}

	public override  void Destroy()
	{
		base.Destroy();
		base.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(this.onToggleDown));
	}

	public virtual  void Select()
	{
		this._isSelected = true;
		this.canGoto = false;
		this.gotoAndPlay("selected");
	}

	public virtual  void Deselect()
	{
		this._isSelected = false;
		this.canGoto = true;
		this.gotoUp();
	}

	public virtual  bool isSelected
	{
		get
		{
			return this._isSelected;
		}
	}

	public virtual  bool toggleButtonMode
	{
		get
		{
			return this._toggleButtonMode;
		}
		set
		{
			this._toggleButtonMode = value;
			if (this._toggleButtonMode)
			{
				base.addEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(this.onToggleDown), false, 0, true);
			}
			else
			{
				base.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(this.onToggleDown));
			}
		}
	}

	public virtual  void Toggle()
	{
		// Toggle decides from _isSelected, so calling Select or Deselect directly keeps it in
		// step.
		if (this._isSelected)
		{
			this.Deselect();
		}
		else
		{
			this.Select();
		}
	}

	private  void onToggleDown(MouseEvent e)
	{
		this.Toggle();
	}
}
