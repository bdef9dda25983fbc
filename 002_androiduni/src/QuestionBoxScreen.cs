/*
 * Modal box with two layouts: a single OK button for messages, or yes and no buttons for
 * questions. An Init method fills the text and calls SetMsgBox or SetQuestionBox, which hide the
 * unused buttons and store the callbacks. Each button handler closes the box and hands the stored
 * callback to Close. OK and yes both pass the yes callback.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class QuestionBoxScreen : OpenCloseScreen
{
	private Callback _yesCallback;
	private Callback _noCallback;
	
	[System.NonSerialized] 
	public static int TYPE_YES_NO = 1;
	
	[System.NonSerialized] 
	public static int TYPE_OK = 2;

	/// <summary>
	/// Left at its default of 0, which keeps it distinct from 1 and 2; it chooses the layout from
	/// which callbacks are present.
	/// </summary>
	[System.NonSerialized] 
	public static int TYPE_AUTO;
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init( metaObject, context );
		
		this.ok.addEventListener( MouseEvent.MOUSE_DOWN, onOk );
		this.yes.addEventListener( MouseEvent.MOUSE_DOWN, onYes );
		this.no.addEventListener( MouseEvent.MOUSE_DOWN, onNo );
		
		this.InitOkBtn( this.ok );
		this.InitOkBtn( this.yes );
		this.InitCancelBtn( this.no );
	}
	
	/// <summary>
	/// Removes exactly the three handlers that Init attached, so a closing box stops reacting to
	/// presses.
	/// </summary>
	public override void RemoveListeners()
	{
		base.RemoveListeners();
		this.ok.removeEventListener( MouseEvent.MOUSE_DOWN, onOk );
		this.yes.removeEventListener( MouseEvent.MOUSE_DOWN, onYes );
		this.no.removeEventListener( MouseEvent.MOUSE_DOWN, onNo );
	}
	
	
	private TextField desc{
		get{ return this.panel.getChildByName( "desc" ) as TextField; }
	}
	
	private Button ok{
		get{ return this.panel.getChildByName( "ok" ) as Button; }
	}
	
	private Button yes{
		get{ return this.panel.getChildByName( "yes" ) as Button; }
	}
	
	private Button no{
		get{ return this.panel.getChildByName( "no" ) as Button; }
	}
	
	/*
	 * Event listeners
	 */
	private void onOk( FlashEvent e )
	{
		Close( true, _yesCallback, false );
	}
	
	private void onYes( FlashEvent e )
	{
		Close( true, _yesCallback, false );
	}
	
	private void onNo( FlashEvent e )
	{
		Close( true, _noCallback, false );
	}
	
	/*
	 * Specific functionalities
	 */
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_QUESTIONBOX_SCREEN );
	}
	
	public virtual void InitMsgBox(int msgId, Callback yesCallback, Callback noCallback, int size, int typeMsg)
	{
		this.desc.text = TextFactory.getinstance().GetMsg( msgId );
		TextFormat format = this.desc.getTextFormat();
        format.size = size;
        this.desc.setTextFormat( format );
		
		// Grouped as (AUTO and any callback) or YES_NO, which gives the question layout; TYPE_OK,
		// or AUTO with both callbacks null, gives the message layout with only the OK button.
		if( typeMsg == QuestionBoxScreen.TYPE_AUTO
		   && ( !object.ReferenceEquals( yesCallback, null ) || !object.ReferenceEquals( noCallback, null ) )
		   || typeMsg == QuestionBoxScreen.TYPE_YES_NO )
			this.SetQuestionBox( yesCallback, noCallback );
		else{
			this.SetMsgBox( yesCallback );
		}
	}
	
	public virtual void InitMsgBoxWithString(string msgText, Callback yesCallback, Callback noCallback)
	{
		this.desc.text = msgText;
		TextFormat format = this.desc.getTextFormat();
        format.size = 20;
        // Uses a fixed size of 20 that is also passed to the utility capping the field's text
        // size.
        Utils.SetMaxSizeOfTxtField( this.desc, 20 );
        this.desc.setTextFormat( format );
        
        // A message layout only when both callbacks are null; any callback at all makes it a
        // question.
        if( object.ReferenceEquals( yesCallback, null ) 
		   && object.ReferenceEquals( noCallback, null ) )
			this.SetMsgBox( yesCallback );
		else
			this.SetQuestionBox( yesCallback, noCallback );
	}
	
	/// <summary>
	/// Message layout keeps only OK visible and leaves _noCallback unassigned.
	/// </summary>
	private void SetMsgBox( Callback y )
	{
		this.yes.visible = false;
		this.no.visible = false;
		
		this._yesCallback = y;
	}
	
	private void SetQuestionBox( Callback y, Callback n )
	{
		this.ok.visible = false;
		
		this._yesCallback = y;
		this._noCallback = n;
	}
}
