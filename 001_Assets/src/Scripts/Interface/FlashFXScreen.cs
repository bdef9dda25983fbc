/*
 * Produces a full-screen colour flash. InitFlash splits a 0xRRGGBB value into a fully opaque
 * colour and the same colour fully transparent. It hands both to FadeGUI, which fades between them
 * over the given number of frames. The screen stays idle and removes itself from the ScreenManager
 * on the first idle frame where FadeGUI reports that no fade is running.
 */
using System;

//////////////////////////////////////////////////////
//
// FlashFXScreen
//
// Juste pour faire un petit flash
//
//////////////////////////////////////////////////////

[Serializable]

public class FlashFXScreen	:	FlashScreen
{
	public FlashFXScreen()
	{
		_color = new UnityEngine.Color(0, 0, 0, 0);
		_colorTo = new UnityEngine.Color(0, 0, 0, 0);
	}
	
	/// <summary>
	/// Dispose l'element
	/// </summary>
	public override void Init( MetaObject metaObject, Game context)
	{
		base.Init(metaObject, context);
		
		state = FlashScreen.STATE_IDLE;
	}

	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
	}

	public virtual void InitFlash(uint color, float frame)
	{
		// Each channel is shifted down, masked to one byte and scaled into 0..1. For 0xFF8000 this
		// gives r = 1, g = 128/255 and b = 0.
		_color.r = ((float)((color >> 16) & 0xFF) + 0)/255;
		_color.g = ((float)((color >> 8) & 0xFF) + 0)/255;
		_color.b = ((float)((color >> 0) & 0xFF) + 0)/255;
		_color.a = 1;
		
		_colorTo.r = ((float)((color >> 16) & 0xFF) + 0)/255;
		_colorTo.g = ((float)((color >> 8) & 0xFF) + 0)/255;
		_colorTo.b = ((float)((color >> 0) & 0xFF) + 0)/255;
		_colorTo.a = 0;
		
		FadeGUI.getInstance().FadeFromTo((int)frame, _color, _colorTo, null );
	}
	
	/////////////////////////////////////////////////
	//
	//					EXTERN
	//
	//	ShowIdle : methode etant appele a chaque
	// frame de la boucle principale en etant en
	// etat de IDLE
	//
	/////////////////////////////////////////////////

	public override void ShowIdle( MainGame context)
	{
		base.ShowIdle(context);
		
		if( !FadeGUI.getInstance().getIsFading() )
			ScreenManager.getinstance().RemoveScreen(this);
	}
	
	protected override bool trackMetrics
	{
		get	{	return false;	}
	}
	
	private UnityEngine.Color _color;
	private UnityEngine.Color _colorTo;
}
