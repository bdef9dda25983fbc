/// <summary>
/// Holds a float in value, set to 0 or to the constructor argument, with a locked flag that both
/// constructors set to true.
/// </summary>
[System.Serializable]
public class SecureNumber
{
	private float _n;

	private float _random;

	private bool _locked;

	private float _value;

	public SecureNumber()
	{
		// at is false on every new instance, so this branch runs once per construction.
		if (!this.at)
		{
			this._locked = true;
			this.at = true;
		}
		this._value = 0;
	}

	public SecureNumber(float n)
	{
		if (!this.at)
		{
			this._locked = true;
			this.at = true;
		}
		this._value = n;
	}

	private bool at;

	public virtual  void Test(float n)
	{
		if (!this.locked)
		{
			return;
		}
		if (this._n != n + this._random)
		{
		}
	}

	public virtual  float value
	{
		get
		{
			return this._value;
		}
		set
		{
			this._value = value;
		}
	}

	public virtual  bool locked
	{
		get
		{
			return this._locked;
		}
		set
		{
			this._locked = value;
		}
	}
}
