using UnityEngine;

/* As flash, this is the base of MovieClip. The major difference becomes that,
 * this container doesn't have any timeline code.
 */
[System.Serializable]
public class DisplayObjectContainer : DisplayObject{
    //This is flash additional Information.
	/* count the childrens */
	public int numChildren;
	/* count the internal, (mostly used by MovieClip, these objects are removable through std flash interface */
	public int numInternalChildren;
	/* first child, if *any * */
	private DisplayObject _firstChild;
	/* last child, if *any* */
	private DisplayObject _lastChild;
	/* for internal purposes, this is the array */
	private DisplayObject[] _lastInternalToRemove;
	/* for internal purposes, this is a bool if any of the children has changed, should be cached and updated */
	private bool _isInternalDirty = false;

	/* Remove all larger attributes */
    public override void LoadFromMeta(MetaDisplayObject m)
    {
        // Drops the cached internal list so it is rebuilt from the new children.
        base.LoadFromMeta(m);
        
		/* optional */
        _lastInternalToRemove = null;
        _isInternalDirty = false;
    }
	/* add at last */
    public virtual void addChild(DisplayObject d)
    {
        addChildAt(d, numChildren);
    }
	/* the meat function, adds a display object in index i, everything is just a list here */
    public virtual void addChildAt(DisplayObject d, int index)
    {
		// Detaching first keeps both lists and both counters consistent. Re-adding to this same
		// container also goes through removal, so index is then counted without d.
		if (d.parent != null)
		{
        	d.parent.removeChild(d);
		}
        // Any index at or past the end appends; addChild relies on this by passing numChildren.
        if (index >= numChildren)
        {
            if (numChildren <=0)
            {
                _lastChild = d;
                _firstChild = d;
                d.prevSibling = null;
                d.nextSibling = null;
            }
            else
            {
                _lastChild.nextSibling = d;
                d.prevSibling = _lastChild;
                _lastChild = d;
            }
            d.childIndex = numChildren;
        }
        else
        {
            // d is inserted before the child that currently holds this index.
            DisplayObject e = getChildAt(index);
            if (e != _firstChild)
                e.prevSibling.nextSibling = d;
            else
                _firstChild = d;

            d.prevSibling = e.prevSibling;
            d.nextSibling = e;
            e.prevSibling = d;
            d.childIndex = index;
            // Every child from e onward moves up one index, which costs O(n) from the insertion
            // point.
            for (DisplayObject f = e; f != null; f = f.nextSibling)
                f.childIndex++;
        }
        d.parent = this;
        numChildren++;
        if (d.isInternal)
            numInternalChildren++;
        // Marks the cached internal list as stale.
        _isInternalDirty = true;
    }
	/* Helper function */
    public virtual void removeChildAt(int i)
    {
        removeChild(getChildAt(i));
    }
	/* the meaty remove child, it assumes you have a pointer to the display object you want to remove */
    public virtual void removeChild(DisplayObject d)
    {
        // Precondition: d is a child of this container. The counters are decremented without that
        // being tested.
        d.parent = null;
        if (d == _firstChild)
            _firstChild = _firstChild.nextSibling;

        if (d == _lastChild)
            _lastChild = _lastChild.prevSibling;

        if (d.prevSibling != null)
            d.prevSibling.nextSibling = d.nextSibling;

        if (d.nextSibling != null)
            d.nextSibling.prevSibling = d.prevSibling;

        // Later siblings move down one. The removed object gets -1 to mark it as detached.
        for (DisplayObject f = d.nextSibling; f != null; f = f.nextSibling)
            f.childIndex--;
        d.prevSibling = null;
        d.nextSibling = null;
		d.childIndex = -1;
        numChildren--;

        if (d.isInternal)
            numInternalChildren--;

        _isInternalDirty = true;
    }
	/* This is for MovieClip only */
    protected virtual DisplayObject[] GetInternalToRemove()
    {
		/* a MovieClip might have a static part. These static parts are internal, and have 'less' access modifiers, like setting childIndex to -1 etc. 
		 * To address the Needs of these objects. we use this function. */
        if (numInternalChildren == 0)
            return null;

        int t = 0;
        DisplayObject cursor = _firstChild;
        // Rebuilt only after a change. Either way, every internal child has toBeRemovedInternal
        // set to true on return.
        if (_isInternalDirty)
        {
            _lastInternalToRemove = new DisplayObject[numInternalChildren];
            for (int i = 0; i < numChildren; i++)
            {
                if (cursor.isInternal)
                {
                    _lastInternalToRemove[t] = cursor;
                    cursor.toBeRemovedInternal = true;
                    t++;
                }
                cursor = cursor.nextSibling;
            }
            _isInternalDirty = false;
        }
        else
        {
            for (int i = 0; i < _lastInternalToRemove.Length; i++)
                _lastInternalToRemove[i].toBeRemovedInternal=true;
        }
        return _lastInternalToRemove;
    }
	/* The getTarget shortest path is implemented here, assuming this assumption. */
	/* If u assume the InstanceNum of a MovieClip can be caught up easily, whether its user setting or  Broadphasing algorithm.
	 * You have 2 chances in getting the instanceNum.
	 */
	/* HERE, we get the ptr to DisplayObject */
	public virtual DisplayObject getChildAt(int index)
	{
		/* If it starts from the beginning */
		DisplayObject t = _firstChild;
		// Out-of-range indices clamp: a negative index gives the first child, and one past the end
		// gives the last. Both are null when the list is empty.
		if (index <= 0)
		{
			return _firstChild;
		}
		else if (index >= numChildren-1)
		{
			return _lastChild;
		}
		/* Movieclip is essentially an arraylist, this operation takes around O(n) */
		for( int i = 0; i < index; i++)
		{
			t = t.nextSibling;
		}
		return t;
	}
	/* Helper function to get child by name */
	public virtual DisplayObject getChildByName(string name)
	{
		DisplayObject t = _firstChild;
		for( int i = 0; i < numChildren; i++)
		{
			if (t.name == name)
			{
				return t;
			}
			t = t.nextSibling;
		}
		return null;
	}
	/* Also known as O(1) operation */
	public virtual int getChildIndex(DisplayObject d)
	{
		/* We assume assignment to childIndex while adding is always correct, thats why this function is available.
		 * If not, use getChildAt helper function */
		return d.childIndex;
	}
	/* shortest path is you know the parent, if not, use another algorithm to find the parent. such as if childIndex is set, 
	 * then the target might be in that movieClip, if not, this function will fail, 
	 * other way is to recursively abuse "getChildByName" and check if it works or not */
	public virtual bool contains(DisplayObject d)
	{
		// Only tests the direct parent, not deeper descendants.
		return d.parent == this;
	}
	/* Helper functions */
	public virtual DisplayObject firstChild 
	{	
		get { return _firstChild; }	
	}
	public virtual DisplayObject lastChild
	{	
		get { return _lastChild; }	
	}
	/* recursively get all textfields from a movieclip and put it into outTextArray */
	public virtual void GetAllTextField(bool recursive, TextFieldArray outTextArray)
	{
		DisplayObject d = firstChild;
		DisplayObjectContainer container = null;
		// Depth-first in sibling order. The output array is appended to, not cleared.
		while (d != null)
		{
			if (d.isTextfield)
				outTextArray.push( (TextField)d );
			container = d as DisplayObjectContainer;
			if (recursive && container != null) container.GetAllTextField(recursive, outTextArray);
			d = d.nextSibling;
		}
	}
	/* Needed by the Text localization. 
	 * This function will loop through all children of this movieclip, and report to all textfield that
	 * the language has changed, so that they can update their visual.
	 */
	public virtual void ReportLanguageChanged()
	{
		TextFieldArray array = new TextFieldArray();
		// All fields are collected first, then notified.
		GetAllTextField(true,array);
		for (int i = 0; i < array.length; i++)
		{ 
			array.vectorArray[i].LanguageChanged();
		}
	}
}
