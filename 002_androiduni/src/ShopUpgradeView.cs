/*
 * Shows one upgrade tile. Refresh sets the cost text, the icon, a five-segment level meter and the
 * affordability look from the MetaUpgradeItem given to SetMetaUpgrade, which must be set before
 * Refresh.
 */
using System;
using Boo.Lang;

[Serializable]
public class ShopUpgradeView : ObjectView
{
    private MetaUpgradeItem _metaUpgrade;

    public ShopUpgradeView(MovieClip visual) : base(visual)
    {
    }

    public virtual MovieClip costMc
    {
        get => visual.getChildByName("costMc") as MovieClip;
    }

    public virtual TextField costTxt
    {
        get => costMc.getChildByName("costTxt") as TextField;
    }

    /// <summary>
    /// Five meter segments, meter0 to meter4. Each lights once the upgrade level reaches its
    /// position plus one.
    /// </summary>
    public virtual MovieClip meter0
    {
        get => visual.getChildByName("meter0") as MovieClip;
    }

    public virtual MovieClip meter1
    {
        get => visual.getChildByName("meter1") as MovieClip;
    }

    public virtual MovieClip meter2
    {
        get => visual.getChildByName("meter2") as MovieClip;
    }

    public virtual MovieClip meter3
    {
        get => visual.getChildByName("meter3") as MovieClip;
    }

    public virtual MovieClip meter4
    {
        get => visual.getChildByName("meter4") as MovieClip;
    }

    public virtual MovieClip allIcons
    {
        get => visual.getChildByName("allIcons") as MovieClip;
    }

    public virtual MovieClip buyMc
    {
        get => visual.getChildByName("buyMc") as MovieClip;
    }

    public virtual ButtonSelect visualBtn
    {
        get => visual as ButtonSelect;
    }

    public virtual MetaUpgradeItem metaUpgrade
    {
        get => _metaUpgrade;
    }

    public virtual void SetMetaUpgrade(MetaUpgradeItem m)
    {
        _metaUpgrade = m;
    }

    public override void Refresh()
    {
        base.Refresh();
        costTxt.text = _metaUpgrade.costStr;
        // A maxed upgrade skips this block, so its button keeps whatever select state and frame an
        // earlier refresh left.
        if (!_metaUpgrade.isMaxed)
        {
            // An affordable upgrade is deselected. Otherwise the button is selected and then moved
            // to the "notaffordable" frame, which comes last so that frame is what shows.
            if (_metaUpgrade.affordable)
            {
                visualBtn.Deselect();
            }
            else
            {
                visualBtn.Select();
                visualBtn.gotoAndStop("notaffordable");
            }
        }

        allIcons.gotoAndStop(_metaUpgrade.modelShopUpgrade.iconFrame);
        // Frame 2 is lit and frame 1 is unlit. For example, level 3 lights meter0 to meter2 and
        // leaves meter3 and meter4 unlit. Level 0 lights none, and level 5 or more lights all
        // five.
        meter0.gotoAndStop(_metaUpgrade.lvl < 1 ? 1 : 2);
        meter1.gotoAndStop(_metaUpgrade.lvl < 2 ? 1 : 2);
        meter2.gotoAndStop(_metaUpgrade.lvl < 3 ? 1 : 2);
        meter3.gotoAndStop(_metaUpgrade.lvl < 4 ? 1 : 2);
        meter4.gotoAndStop(_metaUpgrade.lvl < 5 ? 1 : 2);
        // The buy marker is always hidden here.
        buyMc.visible = false;
    }
}
