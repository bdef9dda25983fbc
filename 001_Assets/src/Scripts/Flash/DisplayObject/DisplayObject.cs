using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class DisplayObject
{
    /* Backup link to the related metaDisplayObject class. */
    private MetaDisplayObject _metaDisplayObject;
	/* unique number of this class. might be optional. */
    public int classId;
	/* this is the name of the class it extends from. class name is with 'DO' prefix. */
    public string className;
	/* this holds the parent container which contains this object */
    public DisplayObjectContainer parent;
	/* This is the instance name of this object */
    public string name = "instance";
	/* All position, flash like transform matrix etc., should be here */
    public Transform2D transform;
    /* Link to next sibling in childlist */
    public DisplayObject nextSibling;
    /* Link to previous sibling in childlist */
    public DisplayObject prevSibling;
    /* This is used internally for do/container types. If true, removing of object will not allowed except removing by container childlist functions. */
    public bool isInternal;
    /* This is used internally, if true, it will be removed on next update, make sure all UIUpdate is remain intact. */
    public bool toBeRemovedInternal;
    /* Same as flash */
    public bool visible = true;
    /* Same as flash */
    public bool mouseEnabled = true;
    /* Same as flash */
    public bool mouseChildren = true;
    /* Same as flash */
    public bool buttonMode = false;
    /* Same as flash */
    public bool useHandCursor = false;
    /* for mouse events, will be overriden only if this display object is inside a spriteSheet. */
    public float mouseX;
    /* for mouse events, will be overriden only if this display object is inside a spriteSheet. */
    public float mouseY;
    /* for objects inside a spritesheet, this is the index of the arraylist of the spritesheet.
     * for objects without any parent, this is -1. */
    public int childIndex = 0;
    /* Internal use only. Used in translateMouse functions. */
    public DisplayObject tempNext = null;
    /* This is for spriteFrames. This should be removed when this object has different metaFlaId */
    public int metaFlaId = 0;
	/* This instance holds the next movieClip to be drawn. for now. should be moved to de-objectify */
	public MetaCachedGO metaGo = null;
	/* Same as metaGo */
	public bool hasMetaGo = false;
	/* Holds this object collider */
	public ColliderListener colListener;
	/* hit area rectangle. this is relative to the parent object */
	public Rectangle hitArea;
	/* to be used internally for mouse events */
	private Array[] _callbackEvents;
	/* internal */
	public bool hasMouseEvent = false;
	/* store graphics info */
	public DisplayObjectGraphics graphics;
	/* textfield batching info */
	public bool startTextFieldBatch = false;
	/* Same as above */
	public bool endTextFieldBatch = false;
	/* Same as above */
	public int resolutionOffsetX = 0;
	/* Same as above */
	public int resolutionOffsetY = 0;
	/* visual variable only */
	public Rectangle scrollRect;
    /// <summary>
    /// Callback slots are indexed by MetaFlashEvent.id and filled lazily by GetEventCallbackArray,
    /// so an event nobody listens to costs only a null entry.
    /// </summary>
    public DisplayObject() { hitArea = new Rectangle(); _callbackEvents = new Array[FlashEvent.NUM_EVENTS];graphics = new DisplayObjectGraphics();transform = new Transform2D();}
    public virtual void onEnterFrame() { }
    public virtual void onDraw(){
	}
	/* This will determine how the display object will look like iff this is a spriteframe,
	 * Or, this object will behavior as if it was created from flash as a movieClip
	 */
    public virtual void LoadFromMeta(MetaDisplayObject m)
    {
        // Instances come back out of SymbolManager's cache, so every runtime field is reset here
        // before the meta values are copied. Otherwise sibling links, parent or mouse flags from
        // the previous use would carry over.
        prevSibling = null;
        nextSibling = null;
		startTextFieldBatch = false;
		endTextFieldBatch = false;
		hasMouseEvent = false;
		visible = true;
		mouseEnabled = true;
		mouseChildren = true;
		buttonMode = false;
		useHandCursor = false;
		mouseX = 0;
		mouseY = 0;
		childIndex = 0;
		tempNext = null;
		colListener = null;
		metaGo = null;
		hasMetaGo = false;
		parent = null;
        name = m.name;
        classId = m.theClassId;
        className = m.theClassName;
        transform.LoadFromTransform(m.transform);
        _metaDisplayObject = m;
        metaFlaId = m.metaFlaId;
	}
	/* return the rectangle of this display object */
	public virtual Rectangle getBounds(DisplayObject mc)
	{
		return null;
	}
	/* Register callback into this display object internal structure */
	public virtual void addEventListener(MetaFlashEvent e, ICallable fct){ addEventListener(e,fct, true, 0, false); }
	/// <summary>
	/// useCapture, priority and weakReference are accepted for the Flash signature but not used.
	/// Listeners are kept in the order added, and the same function can be added more than once.
	/// </summary>
	public virtual void addEventListener(MetaFlashEvent e, ICallable fct, bool useCapture, int priority, bool weakReference)
	{
		Callback a = new Callback(fct, this, null);
		Array s = GetEventCallbackArray(e);
		if (s != null) s.Push(a);
		// Recomputed after every add so the mouse code can test one bool instead of four arrays.
		hasMouseEvent = CheckIfHasMouseEvent();
	}
	public virtual void addEventListener(MetaFlashEvent e, System.Delegate fct, bool useCapture = true, int priority = 0, bool weakReference = false) { addEventListener(e, new CallableDelegate(fct), useCapture, priority, weakReference); }
	public virtual void removeEventListener(MetaFlashEvent e, System.Delegate fct, bool useCapture = false) { removeEventListener(e, new CallableDelegate(fct)); }
	/* Remove callback from this object */
	public virtual void removeEventListener(MetaFlashEvent e, ICallable fct)
	{
		Array s = GetEventCallbackArray(e);
		if (s != null) 
		{
			Callback t = null;
			for(var i = 0; i < s.length;i++)
			{
				t = s[i] as Callback;
				// Matching uses object.Equals on the wrapped callable. Only the first match is
				// removed, so a function added twice needs two removes.
				if (object.Equals(t.fct, fct))
				{
					s.splice(i,1);
					break;
				}
			}
		}
		hasMouseEvent = CheckIfHasMouseEvent();
	}
	public virtual void removeEventListener(MetaFlashEvent e, ICallable fct, bool useCapture) { removeEventListener(e,fct); }
	public virtual bool CheckIfHasMouseEvent()
	{
		// Only down, over, out and up listeners count; wheel and move do not. A change to
		// mouseEnabled is only seen on the next add or remove of a listener.
		return (mouseEnabled && ((_callbackEvents[MouseEvent.MOUSE_DOWN.id]!= null && _callbackEvents[MouseEvent.MOUSE_DOWN.id].length >= 1) || (_callbackEvents[MouseEvent.MOUSE_OVER.id] != null && _callbackEvents[MouseEvent.MOUSE_OVER.id].length >= 1) || (_callbackEvents[MouseEvent.MOUSE_OUT.id] != null && _callbackEvents[MouseEvent.MOUSE_OUT.id].length >= 1) || (_callbackEvents[MouseEvent.MOUSE_UP.id] != null && _callbackEvents[MouseEvent.MOUSE_UP.id].length >= 1))); 
	}
	/* return the backup link */
    public virtual MetaDisplayObject metaDisplayObject
    {
        get { return _metaDisplayObject; }
    }
	/* Alpha, z component of colorTransform */
	public virtual float alpha
	{
		get { return transform.colorTransform.alphaColor.a; }
		set { transform.colorTransform.alphaColor.a = value; }
	}
	/* The outside-world friendly representation of x, y of this object */
    public virtual float x
    {
        get { return transform.x; }
        set { transform.x = value; }
    }
    public virtual float y
    {
        // Flash y grows downward while transform.y keeps the opposite sign: setting y = 10 stores
        // transform.y = -10.
        get { return -transform.y; }
        set { transform.y = -value; }
    }
    public virtual float scaleX
    {
        get { return transform.scaleX; }
        set { transform.scaleX = value; }
    }
    public virtual float scaleY
    {
        get { return transform.scaleY; }
        set { transform.scaleY = value; }
    }
	/* flash rotation is clockwise */
    public virtual float rotation
    {
        get { return transform.rotation; }
        set { transform.rotation = value; }
    }
	/* This is the estimated width of the image, overriden by the derivatives */
	public virtual float width
	{
		// The base has no size. Reads give 0 and writes are dropped unless a subclass overrides
		// them.
		get { return 0; }
		set { }
	}
	/* Same as above */
	public virtual float height
	{
		get { return 0; }
		set { }
	}
	/* Same as above */
	public virtual float regX
	{
		get { return 0; }
	}
	/* Same as above */
	public virtual float regY
	{
		get { return 0; }
	}
	/* This is unnecessary, but was kept for timing and laziness purposes. */
	public virtual Array GetEventCallbackArray(MetaFlashEvent _event)
	{
		return GetEventCallbackArray(_event.id);
	}
	/* Same as above */
	public virtual Array GetEventCallbackArray(int id)
	{
		// An id of -1 has no slot and yields null, which is why callers test for null.
		if (id == -1)
			return null;
		// Created on first request, so any valid id returns a non-null array. The GetAll helpers
		// below therefore allocate on their first call.
		if (_callbackEvents[id] == null) _callbackEvents[id] = new Array();
		return _callbackEvents[id];
	}
	/* Leave this alone */
	public virtual Array GetAllMouseDownEvent() 
	{ 
		return GetEventCallbackArray(MouseEvent.MOUSE_DOWN);
	}
	/* Same as above */
	public virtual Array GetAllMouseUpEvent() 
	{ 
		return GetEventCallbackArray(MouseEvent.MOUSE_UP);
	}
	/* same as above */
	public virtual Array GetAllMouseOverEvent() 
	{ 
		return GetEventCallbackArray(MouseEvent.MOUSE_OVER);
	}
	/* Same as above */
	public virtual Array GetAllMouseOutEvent() 
	{ 
		return GetEventCallbackArray(MouseEvent.MOUSE_OUT);
	}
	/* Meh, needed by Camera across the code */
	public virtual Point localToGlobal(Point p)
	{
		// The base applies no transform and returns the same point it was given.
		return p;
	}
	/* 
	 * Lol, so it looks like this actually works. you can elaborate this further to environmentalize your flash app 
	 */
	public virtual Stage stage
	{
		get 
		{
			// Starts at the parent, so a Stage's own stage is null. It also gives null for any
			// object that has no Stage above it.
			DisplayObjectContainer d = this.parent; 
			while(d != null && d as Stage == null)
			{
				d = d.parent;
			}
			return d as Stage ;
		}
	}
	/* Miscelaneous stuffs */
	public virtual bool isShape
	{
		get { return false; }
	}
	public virtual bool isTextfield
	{
		get { return false; }
	}
}
