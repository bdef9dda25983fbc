/*
 * A MovieClip that keeps its own fractional frame counter. On each Update the counter advances by
 * the game's frame speed times a per-instance speed, and the floored frame is shown with
 * gotoAndStop. Frame callbacks fire when the floored frame crosses their frame number, or on a
 * wrap-around for callbacks with frame -1. End callbacks fire once, newest first, when the counter
 * passes totalFrames. AnimationManager calls Init when handing an instance out and Destroy when
 * taking it back, and Destroy resets state so a cached instance can be initialised again.
 */
using System;
using UnityEngine;


[System.Serializable]
public class FlashAnimation : MovieClip, IUpdatable
{

    /// <summary>
    /// One-based fractional frame position; the frame shown is its floor.
    /// </summary>
    private float _frame;
    /// <summary>
    /// Callback arrays each pair with a used count in the matching Index field. Both start with 10
    /// slots and grow by 10 once full.
    /// </summary>
    private AnimationCallback[] _callbacks;
    private Callback[] _endCallBacks;
    private int _callbacksIndex;
    private int _endCallBacksIndex;
    /// <summary>
    /// Created lazily by GetAnimAssetGroup with 5 slots, and grows by 5.
    /// </summary>
    private AnimationAssetGroup[] _animationAssetGroups;
    private int _animationAssetGroupsIndex;
    private bool _playChildren;
    private bool _looping;
    private bool _enabled;
    private MetaAnimation _metaAnimation;
    private bool _canBeCached;

    private bool _isPlaying;
    private bool _canBeDrawn;

    private float _speed;

    /// <summary>
    /// Position hint that AnimationManager uses when removing this animation from its active list.
    /// It is -1 while the animation is not listed.
    /// </summary>
    public int iInArrayTemp;
    
	public FlashAnimation(){
        _frame = 1;
 
        _playChildren = true;
        _looping = true;
        _enabled = true;
        _canBeCached = true;

        _speed = 1;

        iInArrayTemp = -1;

        _callbacksIndex = 0;
        _endCallBacksIndex = 0;
        _callbacks = new AnimationCallback[10];
        _endCallBacks = new Callback[10];
		
		_animationAssetGroupsIndex = 0;

	}


	/// <summary>
	/// Resets playback and the callback counts, then restarts nested clips from frame 1. _enabled,
	/// _playChildren and _canBeCached keep their previous values.
	/// </summary>
	public virtual void Init( MetaAnimation metaAnim)
    {
        _metaAnimation = metaAnim;

        _frame = 1;
        _isPlaying = true;
        _looping = true;
        _canBeDrawn = true;
        _speed = 1;
        _callbacksIndex = 0;
        _endCallBacksIndex = 0;
        startTextFieldBatch = false;
        recurPlayFromStart(this);
    }




    virtual public void AddCallbackAt(AnimationCallback animationCallBack)
    {
        _callbacks[_callbacksIndex] = animationCallBack;
        _callbacksIndex++;

        if (_callbacksIndex >= _callbacks.Length)
        {
            AnimationCallback[] objTemp = new AnimationCallback[_callbacks.Length + 10];
            for (int i = 0; i < _callbacks.Length; i++)
                objTemp[i] = _callbacks[i];
            _callbacks = objTemp;
        }
    }

    virtual public void RemoveCallback(AnimationCallback a)
    {
        bool found = false;
        int i = 0;
        // Once a is found, every later slot shifts left by one, so callback order is kept. The
        // loop leaves i at Length - 1, and that slot is then cleared.
        for (i = 0; i < _callbacks.Length - 1; i++)
        {
            if (!found && _callbacks[i] == a)
                found = true;
            if (found)
                _callbacks[i] = _callbacks[i + 1];
        }
        if (found)
        {
         
            _callbacks[i] = null;
            _callbacksIndex--;
        }
    }

    virtual public void AddEndCallback(Callback callback)
    {
        _endCallBacks[_endCallBacksIndex] = callback;
        _endCallBacksIndex++;
        if (_endCallBacksIndex >= _endCallBacks.Length)
        {
            Callback[] objTemp = new Callback[_endCallBacks.Length + 10];
            for (int i = 0; i < _endCallBacks.Length; i++)
                objTemp[i] = _endCallBacks[i];
            _endCallBacks = objTemp;
        }
    }


    virtual public AnimationAssetGroup AddAnimationAssetGroup(string name, int groupId)
    {

        // A duplicate id returns the existing group instead of adding a second one, and the given
        // name is ignored.
        if (GetAnimAssetGroup(groupId) != null)
            return GetAnimAssetGroup(groupId);

        AnimationAssetGroup group = new AnimationAssetGroup(name, groupId);

        AddAnimationAssetGroupInArray(group);

        return group;
    }

    virtual public AnimationAssetGroup AddAnimationAssetGroup2(AnimationAssetGroup group, bool autoReplace)
    {
		
        AnimationAssetGroup tempgroup =  GetAnimAssetGroup(group.groupId);
        if(tempgroup!=null)
        {
            // With autoReplace, the old group with the same id is only taken out of the array; it
            // is not destroyed.
            if(autoReplace)
                RemoveAnimationAssetGroupInArray(tempgroup);
            else 
                new Error("Group already exist");
        }

        AddAnimationAssetGroupInArray( group);

        return group;
    }

    virtual public void AddAnimationAssetGroupInArray(AnimationAssetGroup group)
    {	
        // Indexes the array directly, so it relies on an earlier GetAnimAssetGroup call to create
        // it, as both AddAnimationAssetGroup methods make.
        _animationAssetGroups[_animationAssetGroupsIndex] = group;
        _animationAssetGroupsIndex++;

        if (_animationAssetGroupsIndex >= _animationAssetGroups.Length)
        {
            AnimationAssetGroup[] objTemp = new AnimationAssetGroup[_animationAssetGroups.Length + 5];
            for (int i = 0; i < _animationAssetGroups.Length; i++)
                objTemp[i] = _animationAssetGroups[i];
            _animationAssetGroups = objTemp;
        }
    }

    virtual public void RemoveAnimationAssetGroupInArray(AnimationAssetGroup group)
    {
        bool found = false;
        int i = 0;
        for (i = 0; i < _animationAssetGroups.Length - 1; i++)
        {
            if (!found && _animationAssetGroups[i] == group)
                found = true;
            if (found)
                _animationAssetGroups[i] = _animationAssetGroups[i + 1];
        }
        if (found)
        {

            _animationAssetGroups[i] = null;
            _animationAssetGroupsIndex--;
        }
    }







    /// <summary>
    /// This method and the next three look up the group by id and use it directly. The group must
    /// already exist, or a NullReferenceException follows.
    /// </summary>
    virtual public void AddAnimationAsset(AnimationAsset a)
    {
        AnimationAssetGroup g = GetAnimAssetGroup(a.groupId);
        g.AddAnimationAsset(a);
    }

    virtual public void RemoveAnimationAsset(AnimationAsset a)
    {
        AnimationAssetGroup g = GetAnimAssetGroup(a.groupId);
        g.RemoveAnimationAsset(a);
    }

    virtual public void SetFrameOfAssets(int  frame, int groupId)
    {
        AnimationAssetGroup g = GetAnimAssetGroup(groupId);
        g.frame = frame;
    }

    virtual public void SetAssetsVisible(bool visible, int groupId)
    {
        AnimationAssetGroup g = GetAnimAssetGroup(groupId);
        g.visible = visible;
    }

    virtual public AnimationAssetGroup GetAnimAssetGroup(int groupId)
    {
        if (_animationAssetGroups == null)
        {
            _animationAssetGroups = new AnimationAssetGroup[5];
            _animationAssetGroupsIndex = 0;
        }

        for(int i=0; i<_animationAssetGroupsIndex;i++)
        {
            AnimationAssetGroup group = _animationAssetGroups[i];
            if(group.groupId == groupId)
                 return group;
        }
      

        return null;
    }




    virtual public void Update(Game context)
    {
        if (!_isPlaying)
            return;

        // Floored frame before advancing, kept to detect which frame numbers the step crossed.
        int pBefore = (int)Math.floor(_frame);

        _frame += context.speedManager.GetFrameSpeed() * _speed;

        int pAfter;

        if (Math.floor(_frame) > totalFrames)
        {
            // Drains the end callbacks newest first and resets their count. Each registration
            // therefore fires once, not on every loop.
            while (_endCallBacksIndex > 0)
            {
                _endCallBacks[_endCallBacksIndex - 1].DoCallback();
                _endCallBacksIndex--;
            }

            if (_looping)
            {
                // Wraps by whole lengths: with totalFrames 10, a counter of 23.5 becomes 3.5.
                // Without looping, the counter keeps growing past the end.
                while (_frame > totalFrames)
                    _frame -= totalFrames;
            }
        }

        pAfter = (int)Math.floor(_frame);


        CheckCallBacks(pBefore, pAfter);

        // A non-looping animation holds on its last frame once the counter reaches or passes it.
        if (_looping || (pAfter) < totalFrames)
            gotoAndStop((int)Math.floor(_frame));
        else
            gotoAndStop(totalFrames);

    }

    void CheckCallBacks(int pBefore, int pAfter)
    {
        if (pBefore == pAfter)
            return;

        for (int i = 0; i < _callbacksIndex; i++)
        {
            AnimationCallback callback = _callbacks[i];
            if (callback.frame != -1)
            {
                // Fires when the callback's frame lies in (pBefore, pAfter]. Moving from 4 to 6
                // fires callbacks at 5 or 6, but not at 4.
                if (pAfter >= callback.frame && pBefore < callback.frame)
                {
                    callback.DoCallback();
                    if (!callback.repeat)
                    {
                        RemoveCallback(callback);
                        // Steps back because RemoveCallback shifted the next callback into slot i.
                        i--;
                    }
                }
            }
            else if (pAfter < pBefore)
            {
                callback.DoCallback();
                if (!callback.repeat)
                {
                    RemoveCallback(callback);
                    i--;
                }
            }
        }
    }

	/// <summary>
	/// Advances every nested MovieClip by one frame, children before parents, and wraps to 1 after
	/// the last frame. Buttons and AnimationAssets are skipped together with their subtrees.
	/// </summary>
	virtual public void recurPlay(MovieClip mc)
	{
		for(int i = 0 ; i < mc.numChildren ; i ++)
		{
						
			DisplayObject d= mc.getChildAt(i);
            if (d as MovieClip != null && d as Button == null && d as AnimationAsset==null)
			{
				MovieClip childMc = d as MovieClip;
				recurPlay(childMc);
                // (currentFrame % totalFrames) + 1 gives the next frame with wrap-around: frame 10
                // of 10 becomes 1, and frame 3 becomes 4.
                childMc.gotoAndStop((childMc.currentFrame % childMc.totalFrames)+1);
			}
		}
	}
	
	private void recurPlayFromStart(MovieClip mc)
	{
		for(int i = 0 ; i < mc.numChildren ; i ++)
		{
						
			DisplayObject d= mc.getChildAt(i);
            // AnimationAssets are recursed into but not restarted themselves. Other non-Button
            // clips restart with gotoAndPlay(1) after their children.
            AnimationAsset asset = d as AnimationAsset;
            
			if(asset != null)
				recurPlayFromStart(asset);
            else if (d as MovieClip != null && d as Button == null)
			{
				MovieClip childMc = d as MovieClip;
				recurPlayFromStart(childMc);
                childMc.gotoAndPlay(1);
			}
		}
	}
	
	/// <summary>
	/// Rewinds every nested MovieClip to frame 1, including Buttons and assets.
	/// </summary>
	virtual public void recurStop(MovieClip mc)
	{
		for(int i = 0 ; i < mc.numChildren ; i ++)
		{
						
			DisplayObject d= mc.getChildAt(i);
            if (d as MovieClip != null)
			{
				MovieClip childMc = d as MovieClip;
				recurStop(childMc);
                childMc.gotoAndStop(1);
			}
		}
	}
	
	
	virtual public void ReplaceAnim(FlashAnimation anim, FlashAnimation oldAnim)
	{
        if (oldAnim != null)
        {
            // Puts anim at oldAnim's child index so the drawing order is kept. With no oldAnim, it
            // is added on top.
            int index = getChildIndex(oldAnim);
            removeChild(oldAnim);
            addChildAt(anim, index);
        }
        else
            addChild(anim);
	}

    virtual public void RemoveAllChild()
    {
        while (numChildren > 0)
        {
            DisplayObject d = getChildAt(0);
            removeChild(d);
        }
    }

    /// <summary>
    /// Nulls the callback slots so their references are dropped, rewinds the display state, and
    /// then destroys every asset group.
    /// </summary>
    virtual public void Destroy()
    {
        while (_endCallBacksIndex > 0)
        {
            _endCallBacksIndex--;
            _endCallBacks[_endCallBacksIndex] = null;
        }
        while (_callbacksIndex > 0)
        {
            _callbacksIndex--;
            _callbacks[_callbacksIndex] = null;
        }
        _endCallBacksIndex = 0;
        _callbacksIndex = 0;

        recurStop(this);
        gotoAndStop(1);
        _frame = 1;

        transform.Dispose();
        transform.colorTransform.Dispose();
        mouseChildren = true;
        mouseEnabled = true;
        buttonMode = false;
        visible = true;

        while (_animationAssetGroupsIndex > 0)
        {
            // RemoveAnimationAssetGroupInArray shifts the array left, so slot 0 holds the next
            // group until the count reaches zero.
            AnimationAssetGroup assetGroup = _animationAssetGroups[0];
            RemoveAnimationAssetGroupInArray(assetGroup);
            assetGroup.Destroy();
        }
    }


    //METHOD POUR ENLEVER LES ASSETS : 
    //LA TU PEUX GARDER LES ASSETS

    virtual public void DestroyAllAssets()
    {
        // Unlike Destroy, the groups stay registered; only their assets are destroyed.
        for (int i = 0; i < _animationAssetGroupsIndex; i++)
        {
            AnimationAssetGroup group = _animationAssetGroups[i];
            group.DestroyAllAssets();
        }
    }







    /// <summary>
    /// Clamped to [1, totalFrames]. A non-looping clip with 10 frames whose counter is 12.3 reports
    /// 10.
    /// </summary>
    virtual public float GetCurrentFrame() { return Math.min(Math.max(1, _frame), totalFrames); }
    virtual public void SetCurrentFrame(int n)
    {
        // The next Update floors from this value, so frames skipped by the jump trigger no
        // callbacks.
        _frame = n;
        gotoAndStop(((int)_frame));
    }


    virtual public bool playChildren
    {
        get { return _playChildren; }
        set { _playChildren = value; }
    }

    virtual public bool looping
    {
        get { return _looping; }
        set { _looping = value; }
    }
	
	virtual public void SetEnable(bool b)
	{
		_enabled = b;
	}
	
	virtual public bool IsEnabled()
	{
		return _enabled;
	}

    virtual public void OnAdd(Game context)
    {
    }
    virtual public void OnRemove(Game context)
    {
    }

    virtual public MetaAnimation metaAnimation
    {
        get { return _metaAnimation; }
        set { _metaAnimation = value; }
    }

    virtual public bool canBeCached
    {
        get { return _canBeCached; }
        set { _canBeCached = value; }
    }

    virtual public bool isPlayingAnim
    {
        get { return _isPlaying; }
        set { _isPlaying = value; }
    }

    virtual public bool canBeDrawn
    {
        get { return _canBeDrawn; }
        set { _canBeDrawn = value; }
    }

    virtual public float speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

}
