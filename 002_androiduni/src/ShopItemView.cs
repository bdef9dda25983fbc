/*
 * Shows one shop item tile. Refresh sets the icon, the cost text and the owned, equipped and
 * affordable look from the ModelShopItem given to SetModelShopItem. SetModelShopItem must
 * therefore come before any Refresh.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ShopItemView : ObjectView
{
    private ModelShopItem _modelShopItem;

    public ShopItemView(MovieClip visual) : base(visual)
    {
        // Fixes the clickable area to a 60×60 square at the tile's origin, whatever size the
        // artwork is.
        visual.hitArea.width = 60;
        visual.hitArea.height = 60;
        visual.hitArea.x = 0;
        visual.hitArea.y = 0;
    }

    public virtual MovieClip costMc
    {
        get => visual.getChildByName("costMc") as MovieClip;
    }

    public virtual TextField costTxt
    {
        get => costMc.getChildByName("costTxt") as TextField;
    }

    public virtual MovieClip allIcons
    {
        get => visual.getChildByName("allIcons") as MovieClip;
    }

    public virtual MovieClip equippedMc
    {
        get => visual.getChildByName("equippedMc") as MovieClip;
    }

    public virtual ButtonSelect visualBtn
    {
        // The same visual is also used as a ButtonSelect, which holds the tile's selected state.
        get => visual as ButtonSelect;
    }

    public virtual MovieClip equipMc
    {
        get => visual.getChildByName("equipMc") as MovieClip;
    }

    public virtual MovieClip buyMc
    {
        get => visual.getChildByName("buyMc") as MovieClip;
    }

    public virtual MovieClip notOwnedMc
    {
        get => visual.getChildByName("notOwnedMc") as MovieClip;
    }

    public virtual ModelShopItem modelShopItem
    {
        get => _modelShopItem;
    }

    public virtual void SetModelShopItem(ModelShopItem m)
    {
        _modelShopItem = m;
    }

    public override void Refresh()
    {
        base.Refresh();
        allIcons.gotoAndStop(_modelShopItem.icon);
        costTxt.text = _modelShopItem.costStr;
        // The equip and buy markers are hidden on every refresh, whatever state the item is in.
        equipMc.visible = false;
        buyMc.visible = false;
        // There are three cases. An owned item shows the equipped badge only if it is equipped. An
        // unowned item the player can afford shows the not-owned marker. An unowned item the
        // player can't afford is selected and shown on the "notaffordable" frame.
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
                // The frame jump comes after Select, so whatever frame Select chooses, the tile
                // ends on the "notaffordable" frame.
                visualBtn.Select();
                visualBtn.gotoAndStop("notaffordable");
                notOwnedMc.visible = false;
            }
        }
    }
}
