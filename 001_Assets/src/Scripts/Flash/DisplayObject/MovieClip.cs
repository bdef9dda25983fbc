/*
 * Plays a timeline described by a MetaMovieClip: LoadFromMeta binds the meta data and builds frame
 * 1, then each onEnterFrame advances the 1-based frame counter while playing and calls
 * ConstructFrame to match the child list to that frame's MetaDisplayObjects. Children that
 * ConstructFrame creates are flagged internal, reused by name across frames, and removed and
 * handed back to SymbolManager when a frame no longer lists them. A clip made with the constructor
 * and never loaded stays dynamic: it skips all timeline work and takes its size from its first
 * child, refreshed on every add or remove.
 */
using UnityEngine;

[System.Serializable]
public class MovieClip : DisplayObjectContainer{
	public bool cacheAsBitmap = false;
	private int _currentFrame = 0;
	private MetaMovieClipFrame _crntMetaFrame = null;
    /// <summary>
    /// Frame that ConstructFrame last built, compared by reference so a frame held over several
    /// ticks only rebuilds the children once.
    /// </summary>
    private MetaMovieClipFrame _lastFrameConstructed = null;
    
    private bool _isPlaying = true;
    private MetaMovieClip _metaMovieClip = null;

    /// <summary>
    /// True until LoadFromMeta runs; it decides whether size comes from the first child or from the
    /// current meta frame's bounds.
    /// </summary>
    private bool _isDynamic = true;
	/* These variables won't be valid if this movieClip is not dynamic */
	private float _widthEstimated;
	private float _heightEstimated;
	private float _regXEstimated;
	private float _regYEstimated;

    private int _totalFrames = 1;
	/* Constructor */
    public MovieClip()
    {
        _isPlaying = true;
        _isDynamic = true;
        _totalFrames = 1;
    }
	/* enterframe */
    public override void onEnterFrame()
    {
		/* if also this container is not a dynamic movieclip, then no further update is requried */
        if (_isDynamic) return;

        if (_isPlaying)
        {
            _currentFrame++;

            // Frames run from 1 to _totalFrames, so stepping past the end wraps: with 10 frames,
            // 10 becomes 11 and then 1.
            if (_currentFrame >= _totalFrames + 1)
                _currentFrame -= _totalFrames;

            _crntMetaFrame = metaMovieClip.GetMetaFrame(currentFrame);
        }

        // Runs even when stopped, so a frame chosen by gotoAndStop is built here on the next tick.
        ConstructFrame();
    }
	/* Backup up from metadisplay object, calling constructFrame */
    public override void LoadFromMeta(MetaDisplayObject m)
    {
        base.LoadFromMeta(m);

        // Cleared before ConstructFrame so the addChildAt calls it makes skip the dynamic size
        // estimate.
        _isDynamic = false;
        _isPlaying = true;
        _lastFrameConstructed = null;
        _metaMovieClip = metaDisplayObject as MetaMovieClip;
        // Frame 1 is built straight away so width and height, used for the hit area, read valid
        // bounds.
        _currentFrame = 1;
        _totalFrames = metaMovieClip.numFrames;

        _crntMetaFrame = metaMovieClip.GetMetaFrame(currentFrame);

        ConstructFrame();
        hitArea.width = width;
        hitArea.height = height;
    }
	/* Same as flash */
    public virtual void gotoAndStop(int i)
    {
        // Playback stops before the same-frame check, so passing the current frame still halts the
        // clip.
        _isPlaying = false;
        if (i == _currentFrame)
            return;

        _currentFrame = i;
        // Out-of-range targets are clamped: with 5 frames, 8 becomes 5 and 0 becomes 1.
        if (i > _totalFrames)
            _currentFrame=_totalFrames;
        if (i < 1)
            _currentFrame = 1;
        if (_metaMovieClip != null && _metaMovieClip.metaMovieClipFrames != null)
            _crntMetaFrame = _metaMovieClip.GetMetaFrame(currentFrame);
    }
	/* Same as flash */
    public virtual void gotoAndStop(string frame)
    {
        // Labels are resolved to a frame number by the MetaMovieClip; with none bound, the call
        // does nothing.
        if (_metaMovieClip == null)
            return;
        gotoAndStop(_metaMovieClip.GetFrame(frame));
    }
	/* Same as flash */
    public virtual void nextFrame()
    {
        // On the last frame this clamps instead of wrapping; prevFrame likewise stays on frame 1.
        gotoAndStop(_currentFrame+1);
    }
	/* Same as flash */
    public virtual void prevFrame()
    {
        gotoAndStop(_currentFrame-1);
    }
	/* Same as flash */
    public virtual void gotoAndPlay(string frame)
    {
        if (_metaMovieClip == null)
            return;
        gotoAndPlay( _metaMovieClip.GetFrame(frame));
    }
	/* Same as flash */
    public virtual void gotoAndPlay(int i)
    {
        _currentFrame = i;
        if (i > _totalFrames)
            _currentFrame=_totalFrames;
        if (i < 1)
            _currentFrame = 1;
        if (_metaMovieClip != null && _metaMovieClip.metaMovieClipFrames != null)
            _crntMetaFrame = _metaMovieClip.GetMetaFrame(currentFrame);

        // The next onEnterFrame advances before building, so that tick builds frame i+1, wrapping
        // after the last frame.
        play();
    }
	/* Same as flash */
    public virtual void stop()
    {
        _isPlaying = false;
    }
	/* Same as flash */
    public virtual void play()
    {
        _isPlaying = true;
    }
	/* Every movieClip is constructed through updating instances stored inside the metaDisplayObject.
	 * This function will loop through every instances, if they are cached, it will destroy them, if they
	 * are new, it will create new one, if they are in the same index and the same name, it will update the variables.
	 */
    public virtual void ConstructFrame()
    {
        MetaMovieClipFrame mf = crntMetaFrame;
        DisplayObject d = null;
        DisplayObject e = null;
        

        MetaDisplayObject m = null;
        // Child work is skipped when the frame is unchanged; the stopOnEnter check below still
        // runs on every call.
        if (_lastFrameConstructed != mf)
        {
            // Every internal child is marked for removal; the frame's own objects clear their mark
            // below, and children that are not internal are never touched.
            DisplayObject t = firstChild;
            for (int i = 0; i < numChildren; i++)
            {
                if (t.isInternal)
                    t.toBeRemovedInternal = true;
                t = t.nextSibling;
            }

            if (mf != null)
            {
                for (int i = 0; i < mf.metaDisplayObjects.Length; i++)
                {
                    m = mf.metaDisplayObjects[i];
                    // The child already in slot i is reused when its name matches, avoiding the
                    // linear name search when the layout is unchanged.
                    e = getChildAt(i);
                    if (e != null && e.name == m.name)
                      d = e;
                    else
                        d = getChildByName(m.name);
                    if (d == null){
						// New symbols are flagged internal so later frames may remove and recycle
						// them.
						d = SymbolManager.getInstance().CreateNewSymbol(m);
						d.name = m.name;
						d.isInternal = true;
						this.addChildAt(d,i);
					}
                    else
                    {
                        d.toBeRemovedInternal = false;
						// addChildAt first detaches d from this clip, so a reused child moves to
						// slot i rather than appearing twice, keeping child order equal to the
						// frame's order.
						this.addChildAt(d,i);
                    }

                    d.transform.LoadFromTransform(m.transform);
					// Offsets go through the x and y properties, so adding resolutionOffsetY
					// lowers transform.y by that amount.
					d.x += d.resolutionOffsetX;
					d.y += d.resolutionOffsetY;
                }
            }
            t = firstChild;
            // Each removal shrinks numChildren, so i steps back to keep the count in step; the
            // cursor moves on before removeChild clears the sibling links.
            for (int i = 0; i < numChildren; i++)
            {
                if (t.isInternal && t.toBeRemovedInternal)
                {
                    DisplayObject tmp = t;
                    t = t.nextSibling;
                    tmp.toBeRemovedInternal = false;
                    removeChild(tmp);
                    SymbolManager.getInstance().CacheDisplayObject(tmp);
                    i--;
                }
                else
                {
                    t = t.nextSibling;
                }
            }
            _lastFrameConstructed = mf;
        }
        
        // stopOnEnter is indexed from 0, hence currentFrame-1.
        if (metaMovieClip.stopOnEnter[currentFrame-1])
            stop();
    }
	/* Miscelaneous helper */
    public virtual int currentFrame
    {
        get { return _currentFrame; }
    }
    public virtual int totalFrames
    {
        get { return _totalFrames; }
    }
    public virtual MetaMovieClipFrame crntMetaFrame
    {
        get { return _crntMetaFrame;}
    }
    public virtual MetaMovieClip metaMovieClip
    {
        get { return _metaMovieClip;}
    }
    public override void addChildAt(DisplayObject d, int index)
    {
        base.addChildAt(d,index);
		UpdateEstimated();
    }
    public override void removeChild(DisplayObject d)
    {
        base.removeChild(d);
		UpdateEstimated();
    }
	/* UpdateEstimated will be called whenever there is a change in
	 * contained childs */
	private void UpdateEstimated()
	{
		if (_isDynamic)
		{
			if (numChildren > 0)
			{
				// A dynamic clip copies the size and registration point of its first child only;
				// with no children all four read 0.
				_widthEstimated = firstChild.width;
				_heightEstimated = firstChild.height;
				_regXEstimated = firstChild.regX;
				_regYEstimated = firstChild.regY;
			}
			else
			{
				_widthEstimated = 0;
				_heightEstimated = 0;
				_regXEstimated = 0;
				_regYEstimated = 0;
			}
		}
	}
	public override float width
	{
		get 
		{ 
			// A loaded clip reads the current meta frame's bounds; the dynamic estimate is scaled
			// by this clip's scaleX, while regX and regY are not scaled.
			return (_isDynamic)?(_widthEstimated*scaleX):_crntMetaFrame.bounds.width; 
		}
		set 
		{ 
		}
	}
	public override float height
	{
		get 
		{ 
			return (_isDynamic)?(_heightEstimated*scaleY):_crntMetaFrame.bounds.height; 
			
		}
		set 
		{ 
		}
	}
	public override float regX
	{
		get 
		{ 
			return (_isDynamic)?(_regXEstimated):_crntMetaFrame.bounds.x; 
		}
	}
	public override float regY
	{
		get 
		{ 
			return (_isDynamic)?(_regYEstimated):_crntMetaFrame.bounds.y; 
		}
	}
}
