/*
 * Pause overlay: any mouse press closes it, and Destroy unpauses the game through the context
 * cached in Init.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class LostFocusScreen : SK_Screen
{
	private SK_Game _context;
	
	public override void Init(MetaObject metaObject, Game context)
	{
		base.Init (metaObject, context);
		
		_context = (context as SK_Game);
	}
	
	public override void Destroy()
	{
		base.Destroy();
		
		// Relies on Init having received an SK_Game context; otherwise _context is null here.
		_context.Pause( false );
	}
	
	public override void Update (MainGame context)
	{
		base.Update (context);
		
		if( KeyManager.IsMousePressed() )
			this.Close( true, null, false );
	}
	
	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation( SK_AnimationFactory.ID_LOSTFOCUS_SCREEN );
	}
}
