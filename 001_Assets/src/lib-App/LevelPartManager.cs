/// <summary>
/// Tracks the level parts of one level layer and the camera-visible rectangle for that layer. Move
/// recomputes that rectangle, centred on the camera position, using the camera's view size for this
/// layer. Parts link to their neighbours through up, down, left and right references, and the
/// current grid is bounded by a top-left and a bottom-right part. The Delete helpers shift one
/// bound inward and destroy the edge row or column it left. Destroyed parts leave _allLevelPart and
/// are appended to _destroyedLevelPart.
/// </summary>
[System.Serializable]
public class LevelPartManager : IUpdatable
{
    private LevelLayer				_levelLayer;

    private System.Collections.Hashtable _tabMatrix;
    private bool					_bShowGrid;

    private LevelPart 				_crntTopLeft;
    private LevelPart 				_crntBottomRight;
    private UnityScript.Lang.Array 	_allLevelPart;
    private bool 					_isEnable;
    private Game _context;

    private Rectangle _boundsVisibleInCam;
    private UnityScript.Lang.Array _destroyedLevelPart;

	public LevelPartManager(Game context, LevelLayer levelLayer, bool bShowGrid)
    {
        _boundsVisibleInCam = new Rectangle();
         _destroyedLevelPart = new UnityScript.Lang.Array();

        _context				=	context;

        _tabMatrix				=	new System.Collections.Hashtable();
        _allLevelPart			=	new UnityScript.Lang.Array();

        _isEnable				=	true;

        _levelLayer				=	levelLayer;
        _bShowGrid				=	bShowGrid;
    }

    public virtual void  SetShowGrid(bool  b)
    {
        _bShowGrid = b;
    }

    public virtual LevelLayer  GetLayer()
    {
        return _levelLayer;
    }

    public virtual void  LoadLevelPart(GameCamera  oCam)
    {
        LoadLevelPart(oCam, false);
    }

    public virtual void  LoadLevelPart(GameCamera  oCam, bool  bForce)
    {
        Move(oCam.GetX(), oCam.GetY());
    }

    /// <summary>
    /// Moves the bottom-right bound one column left, then climbs the old right column from its
    /// bottom. Each step destroys the part just below the current one, and the top part is
    /// destroyed last. Example: a column B, M, T is destroyed as B, M, T. The neighbour links must
    /// stay intact while the loop runs.
    /// </summary>
    private void  DeleteRightColumn()
    {
        LevelPart part = _crntBottomRight;
        _crntBottomRight = _crntBottomRight.left;

        while (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(part.up, null))
        {
            part = part.up;
            HideLevel(part.down);
        }

         HideLevel(part);
    }

    /// <summary>
    /// Mirror of DeleteRightColumn: moves the top-left bound one column right and destroys the old
    /// left column from top to bottom.
    /// </summary>
    private void  DeleteLeftColumn()
    {
        LevelPart part = _crntTopLeft;
        _crntTopLeft = _crntTopLeft.right;

        while (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(part.down, null))
        {
            part = part.down;
            HideLevel(part.up);
        }

         HideLevel(part);
    }

    /// <summary>
    /// Moves the top-left bound one row down and destroys the old top row from left to right.
    /// </summary>
    private void  DeleteUpRow()
    {
        LevelPart part = _crntTopLeft;
        _crntTopLeft = _crntTopLeft.down;

        while (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(part.right, null))
        {
            part = part.right;
            HideLevel(part.left);
        }

         HideLevel(part);
    }

    /// <summary>
    /// Moves the bottom-right bound one row up and destroys the old bottom row from right to left.
    /// </summary>
    private void  DeleteDownRow()
    {
        LevelPart part = _crntBottomRight;
        _crntBottomRight = _crntBottomRight.up;

        while (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(part.left, null))
        {
            part = part.left;
            HideLevel(part.right);
        }

         HideLevel(part);
    }

    public virtual LevelPart  GetLevelPart(int  x, int  y) { return null; }

    private void  HideLevel(LevelPart  lvl)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lvl, null))
        {
            new Error("Lvl must be non-null");
        }

        DestroyLevel(lvl);
    }

    /// <summary>
    /// Returns early for a null part or one whose isInit is false. Otherwise it destroys the part,
    /// removes it from _allLevelPart and records it in _destroyedLevelPart.
    /// </summary>
    public virtual void  DestroyLevel(LevelPart  lvl)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lvl, null) || !lvl.isInit)
        {
            return;
        }

        lvl.Destroy();
        Utils.RemoveFromArray(_allLevelPart, lvl);
        _destroyedLevelPart.push(lvl);
        lvl = null;
    }

    /// <summary>
    /// Recursively walks down a column. Each part that has an upper neighbour takes that
    /// neighbour's x and its y plus levelPartHeight minus 1, so stacked parts overlap by one unit.
    /// Example: an upper part at y=0 with a height of 100 puts this part at y=99. Recursion depth
    /// equals the number of parts below the starting one.
    /// </summary>
    public virtual void  UpdateColumn(LevelPart  lvl)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lvl, null))
        {
            return;
        }

        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lvl.up, null))
        {
            lvl.SetPos(lvl.up.x, lvl.up.y + _levelLayer.levelPartHeight - 1);
        }

        UpdateColumn(lvl.down);
    }

    public virtual LevelPart  GetTopLeft()
    {
        return _crntTopLeft;
    }

    public virtual LevelPart  GetBottomRight()
    {
        return _crntBottomRight;
    }

    /// <summary>
    /// Centres the rectangle on the camera. With xCam 500 and a view width of 800, x becomes 100
    /// and width 800; the vertical axis uses the view height the same way.
    /// </summary>
    public virtual void  Move(float  xCam, float  yCam)
    {
        _boundsVisibleInCam.x = xCam - _context.camera.GetWidthView(_levelLayer) / (2);
        _boundsVisibleInCam.width = _context.camera.GetWidthView(_levelLayer);

        _boundsVisibleInCam.y = yCam - _context.camera.GetHeightView(_levelLayer) / (2);
        _boundsVisibleInCam.height = _context.camera.GetHeightView(_levelLayer);
    }

    public virtual void  Update(Game  context) { }

    public virtual void  OnAdd(Game  context) { }

    public virtual void  OnRemove(Game  context) { }

    public virtual void  SetEnable(bool  b)
    {
        _isEnable = b;
    }

    public virtual bool  IsEnabled()
    {
        return _isEnable;
    }

    /// <summary>
    /// shift removes the first element on each pass, so the loop drains the array. Afterwards the
    /// bounds, the matrix and the array itself are set to null, leaving the manager with no grid.
    /// </summary>
    public virtual void  DestroyAll()
    {
        while (_allLevelPart.length > 0)
        {
            object item = _allLevelPart.shift();

            if (!(item is LevelPart))
            {
                item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(LevelPart));
            }

            LevelPart part = (LevelPart)item;
            DestroyLevel(part);
        }

        _crntTopLeft			=	null;
        _crntBottomRight		=	null;
        _tabMatrix				=	null;
        _allLevelPart			=	null;
    }

    public virtual Rectangle  boundsVisibleInCam
    {
        get { return _boundsVisibleInCam; }
    }
}
