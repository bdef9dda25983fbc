/* An external save-file service (the null one is EmptyController) */
public interface ISaveFileAPI
{
	/// <summary>
	/// Loaded, empty and login state of the external save data.
	/// </summary>
	bool getdataLoaded();
	bool getisEmpty();
	bool getloggedIn();
	string getsavedData();
	void ClearData();
	void SaveData(string s, Callback onDone);
	void setonDataLoadedCallback(Callback value);
}
