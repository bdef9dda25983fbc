/*
 * Wraps one in-app purchase tile. A press anywhere on the tile asks the InAppScreen to buy the
 * item given most recently to SetMetaInApp.
 */
using System;
using Boo.Lang;

[Serializable]
public class InappView : ObjectView
{
    private MetaExternalPremiumItem _metaExternalPremiumItem;
    private InAppScreen _inApp;

    /// <summary>
    /// The container is cast to MovieClip for the base view. The listener sits on the whole tile,
    /// not on one button.
    /// </summary>
    public InappView(DisplayObjectContainer visual, InAppScreen inApp) : base((MovieClip)visual)
    {
        visual.addEventListener(MouseEvent.MOUSE_DOWN, onClick);
        _inApp = inApp;
    }

    public virtual MovieClip packMc
    {
        get => visual.getChildByName("packMc") as MovieClip;
    }

    public virtual TextField packTxt
    {
        get => packMc.getChildByName("costTxt") as TextField;
    }

    public virtual MovieClip costMc
    {
        get => visual.getChildByName("costMc") as MovieClip;
    }

    public virtual TextField costTxt
    {
        get => costMc.getChildByName("costTxt") as TextField;
    }

    public virtual MovieClip noAdsMc
    {
        get => visual.getChildByName("noAdsMc") as MovieClip;
    }

    private void onClick(MouseEvent e)
    {
        // Before SetMetaInApp is called, the field still holds its default null, and that value is
        // what gets passed.
        _inApp.Buy(_metaExternalPremiumItem);
    }

    public virtual void SetMetaInApp(MetaExternalPremiumItem m)
    {
        _metaExternalPremiumItem = m;
    }

    public override void Refresh()
    {
        // Adds nothing to the base refresh, so the cost and pack text fields are left as they are.
        base.Refresh();
    }
}
