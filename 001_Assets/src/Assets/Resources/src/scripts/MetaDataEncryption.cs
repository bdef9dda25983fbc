/// <summary>
/// Saves and loads a save object's encoded string through a SharedObject's data field. The
/// Encrypted methods delegate to the plain ones, so both paths write and read the same unmodified
/// string.
/// </summary>
[System.Serializable]
public class MetaDataEncryption
{
	private ISaveObject _saveObject;

	private SharedObject _sharedObject;

	private string _dataName;

	public MetaDataEncryption(ISaveObject saveObject, SharedObject sharedObject, string dataName)
	{
		this._saveObject = saveObject;
		this._sharedObject = sharedObject;
		this._dataName = dataName;
	}

	public virtual  void SaveWithoutEncrypt()
	{
		this._sharedObject.data = this._saveObject.Encode();
		this._sharedObject.flush();
	}

	public virtual  string LoadWithoutEncrypt()
	{
		// Returns the stored string as is; decoding it back into a save object is left to the
		// caller.
		return this._sharedObject.data;
	}

	public virtual  string EncryptedLoad()
	{
		return this.LoadWithoutEncrypt();
	}

	public virtual  void EncryptedSave()
	{
		this.SaveWithoutEncrypt();
	}

	public virtual  string GetStringData()
	{
		return this._saveObject.Encode();
	}

	public virtual  void SetSaveObject(ISaveObject s)
	{
		this._saveObject = s;
	}
}
