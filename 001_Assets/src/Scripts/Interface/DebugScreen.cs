/*
 * A debug overlay, 350 pixels wide, that slides in from the left and shows the game tree beside a
 * one-line input field. Pressing Enter passes the typed text to GameTree.DoCallback and clears the
 * field. Init starts the screen in the opening state at x = -350, and ShowOpen eases it toward 0
 * before switching to idle. While idle, ShowIdle refreshes the tree and reads input on every
 * frame. ShowClose eases it left until it passes -350 and then asks the ScreenManager to remove
 * it. Destroy detaches the tree visual and the input field.
 */
using System;

//////////////////////////////////////////////////////
//
//	DebugScreen
//
//	Le screen de debug : affiche l'arbre du jeu et
// un champ de saisie de commandes
//
//////////////////////////////////////////////////////

[Serializable]

public class DebugScreen	:	FlashScreen
{
	public DebugScreen()
	{
		_txtDebug.type = "INPUT";
		_txtDebug.multiline = false;
		_txtDebug.height = 20;
		_txtDebug.width = 350;
		_txtDebug.background = true;
		_txtDebug.backgroundColor = 0x666666;
		_txtDebug.textColor = 0xFFFFFF;
	}

	/// <summary>
	/// Dispose l'element
	/// </summary>
	public override void Init( MetaObject metaObject, Game context)
	{
		base.Init( metaObject, context );
		
		state = FlashScreen.STATE_OPENING;
		visual.x = -350;

		_context = context;
		visual.addChild(_txtDebug);
	}
	
	public override void Destroy()
	{
		base.Destroy();
		DebugTree tree = GameTree.GetTree(_context);
		if ( visual.contains( tree.getvisual()) ) visual.removeChild(tree.getvisual());
		
		visual.removeChild(_txtDebug);
		_context = null;
	}
	
	/// <summary>
	/// Construit le visuel
	/// </summary>
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( AnimationManager.getfactory().ID_EMPTY );
	}

	private void ShowTree( Game context )
	{
		if ( context == null ) return;
		GameTree.Update(context);
		DebugTree tree = GameTree.GetTree(context);
		
		if ( visual.contains( tree.getvisual() ) == false)
			visual.addChild(tree.getvisual());
	}

	public override void ShowOpen(MainGame context )
	{
		// Each frame the screen moves 20% of the remaining distance: starting from -350, the first
		// step lands at -280 and the next at -224. Once x is past -2 it snaps to 0 and the state
		// becomes idle.
		visual.x += (0-visual.x)*0.2f;
		
		if ( visual.x > -2 )
		{
			visual.x = 0;
			state = FlashScreen.STATE_IDLE;
		}
		
		SetHeight();
		ShowTree(context.game);
	}
	
	/// <summary>
	/// Decrit l'etat idle du screen
	/// </summary>
	public override void ShowIdle( MainGame context)
	{
		SetHeight();
		ShowTree(context.game);
		
		if ( KeyManager.IsKeyPressed(Keyboard.ENTER) )
		{
			GameTree.DoCallback(_txtDebug.text);
			_txtDebug.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Decrit l 'etat closing du screen
	/// </summary>
	public override void ShowClose( MainGame context)
	{
		// The target is -400 rather than -350 so that the easing actually crosses the -350 removal
		// threshold. Starting from 0, the first step lands at -40.
		visual.x += (-400 - visual.x )*0.1f;
		
		if ( visual.x < -350 )
			ScreenManager.getinstance().RemoveScreen(this);
	}

	private void SetHeight()
	{
		if ( visual.stage != null && _height != visual.stage.stageHeight )
		{
			visual.graphics.clear();
			visual.graphics.beginFill(0, 0.5f);
			visual.graphics.drawRect(0, 0, 350, (int)visual.stage.height);
			visual.graphics.endFill();
		}
		
		_txtDebug.y = visual.stage.stageHeight - _txtDebug.height;
	}
	
	protected override bool trackMetrics
	{
		get	{	return false;	}
	}

	private int _height = -1;
	private Game _context;
	
	private TextField _txtDebug = new TextField();
}
