using System;
using Boo.Lang;
using flash.filters;
using UnityEngine;

[Serializable]
public class ShopItemView : ObjectView
{
    private ModelShopItem _modelShopItem;

    public ShopItemView(flash.display.MovieClip visual) : base(visual)
    {
        visual.hitArea.width = 60;
        visual.hitArea.height = 60;
        visual.hitArea.x = 0;
        visual.hitArea.y = 0;
    }

    public virtual flash.display.MovieClip costMc
    {
        get => visual.getChildByName("costMc") as flash.display.MovieClip;
    }

    public virtual flash.display.TextField costTxt
    {
        get => costMc.getChildByName("costTxt") as flash.display.TextField;
    }

    public virtual flash.display.MovieClip allIcons
    {
        get => visual.getChildByName("allIcons") as flash.display.MovieClip;
    }

    public virtual flash.display.MovieClip equippedMc
    {
        get => visual.getChildByName("equippedMc") as flash.display.MovieClip;
    }

    public virtual ButtonSelect visualBtn
    {
        get => visual as ButtonSelect;
    }

    public virtual flash.display.MovieClip equipMc
    {
        get => visual.getChildByName("equipMc") as flash.display.MovieClip;
    }

    public virtual flash.display.MovieClip buyMc
    {
        get => visual.getChildByName("buyMc") as flash.display.MovieClip;
    }

    public virtual flash.display.MovieClip notOwnedMc
    {
        get => visual.getChildByName("notOwnedMc") as flash.display.MovieClip;
    }

    public override ModelShopItem modelShopItem
    {
        get => _modelShopItem;
    }

    public override void SetModelShopItem(ModelShopItem m)
    {
        _modelShopItem = m;
    }

    public override void Refresh()
    {
        base.Refresh();
        allIcons.gotoAndStop(_modelShopItem.icon);
        costTxt.text = _modelShopItem.costStr;
        equipMc.visible = false;
        buyMc.visible = false;
        if (_modelShopItem.isOwned)
        {
            notOwnedMc.visible = false;
            equippedMc.visible = _modelShopItem.isEquipped;
            visualBtn.Deselect();
        }
        else
        {
            equippedMc.visible = false;
            if (_modelShopItem.affordable)
            {
                visualBtn.Deselect();
                notOwnedMc.visible = true;
            }
            else
            {
                visualBtn.Select();
                visualBtn.gotoAndStop("notaffordable");
                notOwnedMc.visible = false;
            }
        }
    }
}
