/// <summary>
/// Keeps an ordered list of ButtonSelect items and tracks at most one selected item through
/// SelectButton, which deselects the previous one before selecting the new one. SelectNext and
/// SelectPrev move the selection by list position and wrap at both ends. Destroy destroys every
/// button and drops the list, so the group must not be used afterwards.
/// </summary>
[System.Serializable]
public class ButtonSelectGroup
{
	private UnityScript.Lang.Array _btns;

	private ButtonSelect _selectedButton;

	public ButtonSelectGroup()
	{
		this.Init();
	}

	private  void Init()
	{
		this._btns = new UnityScript.Lang.Array();
	}

	public virtual  void Clear()
	{
		this.RemoveAllButton();
	}

	public virtual  void AddButton(ButtonSelect b)
	{
		Utils.AddInArrayIfNotIn(this._btns, b);
	}

	public virtual  void RemoveButton(ButtonSelect b)
	{
		Utils.RemoveFromArray(this._btns, b);
	}

	public virtual  void RemoveAllButton()
	{
		Utils.ClearArray(this._btns);
	}

	public virtual  ButtonSelect GetButton(int i)
	{
		if (i < 0 || i >= this._btns.length)
		{
			throw new Error(("index error : " + i));
		}
		object expressionValue = this._btns[i];
		if (!(expressionValue is ButtonSelect))
		{
			expressionValue = Boo.Lang.Runtime.RuntimeServices.Coerce(expressionValue, typeof(ButtonSelect));
		}
		return (ButtonSelect)expressionValue;
	}

	public virtual  int GetButtonIndex(ButtonSelect b)
	{
		int j = 0;
		while (j < this._btns.length)
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._btns[j], b))
			{
				return j;
			}
			j++;
		}
		return -1;
	}

	public virtual  void Destroy()
	{
		// Empties the list front to back, destroying each button as it is taken out.
		while (this._btns.length > 0)
		{
			object expressionValue = this._btns.shift();
			if (!(expressionValue is ButtonSelect))
			{
				expressionValue = Boo.Lang.Runtime.RuntimeServices.Coerce(expressionValue, typeof(ButtonSelect));
			}
			ButtonSelect b = (ButtonSelect)expressionValue;
			b.Destroy();
		}
		this._btns = null;
	}

	public virtual  void Deselect()
	{
		int i = 0;
		// Deselects every button, not just the tracked one, so a button selected outside the group
		// is reset too.
		while (i < this._btns.length)
		{
			(this._btns[i] as ButtonSelect).Deselect();
			i++;
		}
		this._selectedButton = null;
	}

	public virtual  bool Contains(ButtonSelect b)
	{
		return Utils.IsInArray(this._btns, b);
	}

	public virtual  void SelectButtonFromIndex(int i)
	{
		this.SelectButton(this.GetButton(i));
	}

	public virtual  void SelectButton(ButtonSelect b)
	{
		// Buttons not in the group are ignored and the current selection stays. Reselecting the
		// same button runs Deselect and then Select, which replays its "selected" frame.
		if (!this.Contains(b))
		{
			return;
		}
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._selectedButton, null))
		{
			this._selectedButton.Deselect();
		}
		this._selectedButton = b;
		this._selectedButton.Select();
	}

	public virtual  void SelectNext()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._selectedButton, null))
		{
			return;
		}
		// With three buttons and index 2 selected, i becomes 3 and wraps to 0. If the selected
		// button was removed from the group, GetButtonIndex gives -1 and this lands on index 0.
		int i = this.GetButtonIndex(this._selectedButton) + 1;
		if (i >= this._btns.length)
		{
			i = 0;
		}
		object expressionValue = this._btns[i];
		if (!(expressionValue is ButtonSelect))
		{
			expressionValue = Boo.Lang.Runtime.RuntimeServices.Coerce(expressionValue, typeof(ButtonSelect));
		}
		this.SelectButton((ButtonSelect)expressionValue);
	}

	public virtual  void SelectPrev()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this._selectedButton, null))
		{
			return;
		}
		// From index 0, i becomes -1 and wraps to the last button; a removed selection gives -2,
		// which also wraps to the last.
		int i = this.GetButtonIndex(this._selectedButton) - 1;
		if (i < 0)
		{
			i = this._btns.length - 1;
		}
		object expressionValue = this._btns[i];
		if (!(expressionValue is ButtonSelect))
		{
			expressionValue = Boo.Lang.Runtime.RuntimeServices.Coerce(expressionValue, typeof(ButtonSelect));
		}
		this.SelectButton((ButtonSelect)expressionValue);
	}

	public virtual  int length
	{
		get
		{
			return this._btns.length;
		}
	}

	public virtual  ButtonSelect selectedButton
	{
		get
		{
			return this._selectedButton;
		}
	}
}
