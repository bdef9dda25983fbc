/*
 * Registers behaviour classes with the base ObjectFactory and keeps the id that PushClassLink
 * returns for each one, exposed through the ID_ properties. Game classes are pushed first through
 * the overridable AddGameClass, then the four engine classes. AddGameClass runs inside this
 * constructor, so an override cannot use anything set in a subclass constructor body.
 */
using System;

[System.Serializable]
public class BehaviorFactory : ObjectFactory
{
    

    private int _instanceTypeMoveTo;
    private int _instanceTypeEaseOutTo;
    private int _instanceTypeEaseInTo;
    private int _instanceTypeFadeColor;
 
    public BehaviorFactory() 
	{
        AddGameClass();
        AddEngineClass();
    }

    virtual protected void AddGameClass()
    {
    }

    private void AddEngineClass()
    {
        _instanceTypeMoveTo = PushClassLink(typeof(MoveTo));
        _instanceTypeEaseOutTo = PushClassLink(typeof(EaseOutTo));
        _instanceTypeEaseInTo = PushClassLink(typeof(EaseInTo));
        _instanceTypeFadeColor = PushClassLink(typeof(ObjetMoteurFadeColor));
                
    }


    virtual public int ID_MOVE_TO {get { return _instanceTypeMoveTo; }}
    virtual public int ID_EASE_OUT { get { return _instanceTypeEaseOutTo; } }
    virtual public int ID_EASE_IN { get { return _instanceTypeEaseInTo; } }
    virtual public int ID_FADE_COLOR { get { return _instanceTypeFadeColor; } }
}
