/// <summary>
/// Runs one level's scripted event. Init stores the game context, then walks every layer of the
/// context's level metadata; for each layer that names an fx or enemy visual, it builds that
/// animation, passes each child display object to the CreateFx or CreateEnemy hook, and destroys
/// the animation. Collision lines and circles made through the helpers are attached to a level
/// layer and also tracked here, so Destroy can remove them all. Subclasses override the empty hooks
/// (UpdateLevel, DoAction, IsCleared, CreateFx, CreateEnemy) to give a level its behavior.
/// </summary>
[System.Serializable]
public class LevelEvent : FactoryObject
{
    /// <summary>
    /// Every line created through AddLine, kept so DestroyAllCollision can find and remove it.
    /// </summary>
    private LineArray _lines;
    private CircleArray _circles;

    /// <summary>
    /// Set in Init and cleared in Destroy; both CreateActors and DestroyAllCollision read it, so it
    /// is only usable between those two calls.
    /// </summary>
    private Game _context;
    public LevelEvent()
    {
        _lines = new LineArray();
        _circles = new CircleArray();
    }

    public override void  Init(MetaObject metaLevelEvent, Game context)
    {
        base.Init(metaLevelEvent, context);
        // Must come before CreateActors, which reads context.metaLevel through this field.
        _context = context;
        CreateActors();
    }

    public virtual void  UpdateLevel(Game context) { }

    public override void  Destroy()
    {
        base.Destroy();
        // Runs before _context is cleared because every removal goes through _context.actionLayer.
        DestroyAllCollision();
        _context = null;
    }

    public virtual void  DoAction(Game  context, int  action) { }

    public virtual void  OnMessage(Game context, string msg)
    {
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Msg refceived : ", msg));
    }

    public virtual bool  IsCleared()
    {
        return false;
    }

    protected virtual Line  AddLine(LevelLayer  layer, float  x1, float  y1, float  x2, float  y2)
    {
        return AddLine(layer, x1, y1, x2, y2, false, false);
    }

    /// <summary>
    /// The physics manager takes the coordinates in x1, x2, y1, y2 order, unlike this method's x1,
    /// y1, x2, y2. The line is then attached to the layer and recorded for later removal.
    /// </summary>
    protected virtual Line  AddLine(LevelLayer  layer, float  x1, float  y1, float  x2, float  y2, bool  canDrop, bool  canWallKick)
    {
        Line l = PhysicManager.getinstance().CreateLine(x1, x2, y1, y2, canDrop, canWallKick);
        layer.AddLine(l);
        _lines.push(l);
        return l;
    }

    /// <summary>
    /// Undoes AddLine in reverse: detach from the layer, destroy the physics object, then drop it
    /// from the tracked list.
    /// </summary>
    protected virtual void  RemoveLine(LevelLayer  layer, Line  line)
    {
        layer.RemoveLine(line);
        PhysicManager.getinstance().DestroyPhysicObject(line);
        _lines.RemoveObject(line);
    }

    protected virtual Circle  AddCircle(LevelLayer  layer, float  x, float  y, float  rayon)
    {
        Circle c = PhysicManager.getinstance().CreateCircle(x, y, rayon);
        // Circles made here are always marked dynamic before they are added to the layer.
        c.SetIsDynamic(true);
        layer.AddCircle(c);
        _circles.push(c);
        return c;
    }

    protected virtual void  RemoveCircle(LevelLayer  layer, Circle  circle)
    {
        layer.RemoveCircle(circle);
        PhysicManager.getinstance().DestroyPhysicObject(circle);
        _circles.RemoveObject(circle);
    }

    protected virtual void  ConnectLines(LevelLayer  layer)
    {
        layer.ConnectLine(_lines);
    }

    /// <summary>
    /// Each RemoveLine or RemoveCircle call drops element 0 from its tracked array, so each loop
    /// ends when its array is empty. Removal always targets _context.actionLayer.
    /// </summary>
    protected virtual void  DestroyAllCollision()
    {
        while (_lines.length > 0)
        {
            RemoveLine(_context.actionLayer, _lines.vectorArray[0]);
        }

        while (_circles.length > 0)
        {
            RemoveCircle(_context.actionLayer, _circles.vectorArray[0]);
        }
    }

    protected virtual void  CreateActors()
    {
        for (int i = 0; i < context.metaLevel.metaLayers.length; i++)
        {
            object metaLayerObj = context.metaLevel.metaLayers[i];

            // Layer entries are not statically typed, so they are coerced through the runtime
            // before the cast.
            if (!(metaLayerObj is MetaLayer))
            {
                metaLayerObj = Boo.Lang.Runtime.RuntimeServices.Coerce(metaLayerObj, typeof(MetaLayer));
            }

            MetaLayer lay = (MetaLayer)metaLayerObj;

            // An empty name means the layer has no fx visual. Otherwise the name is looked up as
            // an animation id, and -1 means no match.
            if (lay.fxVisual != string.Empty)
            {
                int fxAnimId = AnimationManager.getfactory().FindIdByString(lay.fxVisual);

                if (fxAnimId != -1)
                {
                    CreateFxFromAnimation(fxAnimId, lay);
                }
                else
                {
                    new Error(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Can't find the class : ", lay.fxVisual), " Be sure to put it in AnimationFactory"));
                }
            }

            if (lay.enemyVisual != string.Empty)
            {
                int enemyAnimId = AnimationManager.getfactory().FindIdByString(lay.enemyVisual);

                if (enemyAnimId != -1)
                {
                    CreateEnemyFromAnimation(AnimationManager.getfactory().FindIdByString(lay.enemyVisual), lay);
                }
                else
                {
                    new Error(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Can't find the class : ", lay.enemyVisual), " Be sure to put it in AnimationFactory"));
                }
            }
        }
    }

    protected virtual void  CreateFxFromAnimation(int  animId, MetaLayer  metaLayer)
    {
        FlashAnimation anim = AnimationManager.getinstance().CreateAnimation(animId);
        // This animation is only built so its children can be read, then destroyed below; caching
        // is turned off for it.
        anim.canBeCached = false;

        for (int i = 0; i < anim.numChildren; i++)
        {
            DisplayObject child = anim.getChildAt(i);
            CreateFx(metaLayer, child);
        }

        AnimationManager.getinstance().Destroy(anim);
    }

    protected virtual void  CreateEnemyFromAnimation(int  animId, MetaLayer  metaLayer)
    {
        FlashAnimation anim = AnimationManager.getinstance().CreateAnimation(animId);
        anim.canBeCached = false;

        for (int i = 0; i < anim.numChildren; i++)
        {
            DisplayObject child = anim.getChildAt(i);
            CreateEnemy(metaLayer, child);
        }

        AnimationManager.getinstance().Destroy(anim);
    }

    /// <summary>
    /// Called once for each child of the layer's fx animation; it does nothing in this class.
    /// </summary>
    protected virtual void  CreateFx(MetaLayer  metaLayer, DisplayObject  child)
    {
    }

    protected virtual void  CreateEnemy(MetaLayer  metaLayer, DisplayObject  child)
    {
    }

    /// <summary>
    /// Returns null before Init and after Destroy.
    /// </summary>
    protected virtual Game context
    {
        get { return _context; }
    }
}
