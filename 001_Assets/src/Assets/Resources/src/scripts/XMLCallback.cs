/// <summary>
/// Callback whose event handler ignores events, so dispatch never runs the stored call.
/// </summary>
[System.Serializable]
public class XMLCallback : Callback
{
	public XMLCallback(Boo.Lang.ICallable fct, object scope, UnityScript.Lang.Array @params) : base(fct, scope, @params)
	{
	}

	public override  void onEvent(FlashEvent e)
	{
	}
}
