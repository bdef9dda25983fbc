/*
 * Base screen adding faded transitions and Escape handling. CloseToScreen fades to white while the
 * screen closes. Once the close callback runs, onClose runs the caller's callback, shows the
 * target screen and fades back in. Calls made during a fade are ignored.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SK_Screen : OpenCloseScreen
{
	private Callback _closeCall;
	
	public virtual void CloseToScreen(int i, Callback c = null)
	{
		if( FadeGUI.getInstance().getIsFading() )
			return;
		
		// Listeners are removed first so presses during the close animation cannot trigger a
		// second transition.
		this.RemoveListeners();
		
		_closeCall = c;
		Close( true, new Callback( delegate(){ this.onClose( i ); } ), false );
		
		FadeGUI.getInstance().FadeFromTo( 
			32, 
			new Color( 1, 1, 1, 0 ),
			Color.white
		);
	}
	
	private void onClose( int i )
	{
		if( _closeCall != null )
			_closeCall.DoCallback();
		
		ScreenManager.getinstance().ShowScreen( i );
		
		FadeGUI.getInstance().FadeFromTo( 
			32, 
			Color.white,
			new Color( 1, 1, 1, 0 )
		);
	}
	
	public override void Update(MainGame context)
	{
		base.Update( context );
		
		if( Input.GetKeyDown( KeyCode.Escape ) )
			this.Back();
	}
	
	/// <summary>
	/// Empty by default; subclasses override it to react to Escape.
	/// </summary>
	protected virtual void Back()
	{
	}
}
