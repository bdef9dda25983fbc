using System;

//////////////////////////////////////////////////////
//
//	EldemexMiniLogo
//
//	Met en play le MiniLogo
//
//////////////////////////////////////////////////////

[Serializable]

public class EldemexMiniLogo : FlashScreen
{	
	/// <summary>
	/// Starts directly in idle, with no opening phase. nextScreen stays -1 until a caller sets it.
	/// </summary>
	public EldemexMiniLogo()
	{
		_nextScreen = -1;
		state = STATE_IDLE;
	}
	
	/// <summary>
	/// Dispose l'element
	/// </summary>
	public override void Init( MetaObject metaInfo, Game context)
	{
		base.Init(metaInfo, context);
		// White 700x550 backdrop behind the mini logo.
		this.visual.graphics.beginFill(0xFFFFFF);
		this.visual.graphics.drawRect(0, 0, 700, 550);
		this.visual.graphics.endFill();
		
		// The click handler and hand cursor are added only when external links are allowed.
		if ( VersionInfo.canHaveExternalLinks )
		{
			this.visual.addEventListener(MouseEvent.MOUSE_DOWN, 
											VersionInfo.OnClickEldemexSite
										);
			this.visual.buttonMode = true;
		}
	}

	public override FlashAnimation CreateVisual()
	{
		return AnimationManager.getinstance().CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
	}

	protected virtual string GetVisualString()
	{
		return "com.eldemexstudio.exported.ELDEMEX_MINI_LOGO";
	}

	/// <summary>
	/// Ferme le screen
	/// </summary>
	private
	void Close()
	{
		// Close can be requested on every idle frame, so the flag makes RemoveScreen and the clip
		// teardown happen only once.
		if ( _closed == true ) return;

		_closed = true;
		
		if ( _sponsorVisual != null )
		{
			_sponsorVisual.stop();
			visual.removeChild( _sponsorVisual );
		}
		ScreenManager.getinstance().RemoveScreen(this);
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
	
	public override void ShowIdle(MainGame context)
	{
		// Without a sponsor clip this closes on the first idle frame. Otherwise it closes 3 frames
		// before the clip ends: 60 frames closes at frame 57.
		if ( _sponsorVisual == null ) Close();
		else
		if ( _sponsorVisual.currentFrame >= _sponsorVisual.totalFrames - 3 )
			Close();
	}

	/// <summary>
	/// Ecran ou aller suite a l' animation
	/// </summary>
	public virtual int nextScreen
	{
		get{	return _nextScreen;	}
		set{	_nextScreen = value;	}
	}

	private bool _closed;
	private	int _nextScreen;
	
	// flash visuals
	private MovieClip _sponsorVisual;
	
	//stats
	
	protected override bool trackMetrics
	{
		get	{	return false;	}
	}
}
