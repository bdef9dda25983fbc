/*
 * Shared frame and visibility for a set of AnimationAssets. Setting frame or visible pushes the
 * value to every asset, and a newly added asset is synced to both. Assets whose stage is null are
 * destroyed and dropped during frame pushes and whenever an asset joins.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class AnimationAssetGroup
{
	private string _name;
	
	private int _groupId;
	
	private int _frame;
	
	private bool _visible;
	
	private AnimationAssetArray _anims;

	public AnimationAssetGroup(string name, int groupId)
	{
		_name = name;
		_groupId = groupId;
		_visible = true;
		// Frames count from 1.
		_frame = 1;
		_anims = new AnimationAssetArray();
	}

	public virtual int frame
	{
		get
		{
			return _frame;
		}
		
		set
		{
			_frame = value;
			SetFrameOfAllAnim();
		}
	}

	public virtual void SetFrameOfAllAnim()
	{
		AnimationAsset curAnim = null;
		for (int i = 0; i < _anims.length; i++)
		{
			curAnim = _anims.vectorArray[i];
			
			// A null stage means the asset is off the display. After removing it, step i back so
			// this index is read again.
			if (RuntimeServices.EqualityOperator(curAnim.stage, null))
			{
				curAnim.Destroy();
				RemoveAnimationAsset(curAnim);
				i--;
				continue;
			}
			
			curAnim.gotoAndStop(frame);
		}
	}

	public virtual void RefreshNotUsedAsset()
	{
		AnimationAsset curAnim = null;
		
		for (int i = 0; i < _anims.length; i++)
		{
			curAnim = _anims.vectorArray[i];
			
			if (RuntimeServices.EqualityOperator(curAnim.stage, null))
			{
				curAnim.Destroy();
				RemoveAnimationAsset(curAnim);
				i--;
				continue;
			}
		}
	}

	private void SetAllAnimVisible()
	{
		for (int i = 0; i < _anims.length; i++)
		{
			AnimationAsset curAnim = _anims.vectorArray[i];
			
			curAnim.visible = _visible;
		}
	}

	public  virtual string name
	{
		get
		{
			return _name;
		}
	}
	
    public virtual int groupId
	{
		get
		{
			return _groupId;
		}
	}
	
	public virtual bool visible
	{
		get
		{
			return _visible;
		}
		
		set
		{
			_visible = value;
			SetAllAnimVisible();
		}
	}
	
	public virtual AnimationAssetArray anims
	{
		get
		{
			return _anims;
		}
	}
	
	public virtual void DestroyAllAssets()
	{
		AnimationAsset curAsset = null;
		while (_anims.length > 0)
		{
			// Pops each asset off the list and destroys it until the list is empty.
			curAsset = _anims.pop();
			curAsset.Destroy();
		}
	}

	public virtual void AddAnimationAsset(AnimationAsset a)
	{
		_anims.push(a);
		// Pruning runs on every add, so detached assets are cleared even when the frame never
		// changes.
		RefreshNotUsedAsset();
		a.gotoAndStop(frame);
		a.visible = _visible;
	}

	public virtual void RemoveAnimationAsset(AnimationAsset a)
	{
		_anims.RemoveObject(a);
	}

	 public virtual void Destroy()
	{
		DestroyAllAssets();
		_anims = null;
	}
}
