/*
 * Fills an upgrade panel. Refresh puts the upgrade bar on its first frame and the localised cost
 * label, followed by 0, in the text field.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class UpgradeView : ObjectView
{
    public UpgradeView(MovieClip visual) : base(visual)
    {
    }

    public virtual MovieClip upgradeBar
    {
        get => visual.getChildByName("upgradeBar") as MovieClip;
    }

    public virtual MovieClip buyBtn
    {
        get => visual.getChildByName("buyBtn") as MovieClip;
    }

    public virtual TextField costTxt
    {
        get => visual.getChildByName("costTxt") as TextField;
    }

    public override void Refresh()
    {
        base.Refresh();
        upgradeBar.gotoAndStop(1);
        // Neither value depends on any state, so every Refresh shows the same bar frame and a cost
        // of 0.
        costTxt.text = TextFactory.getinstance().GetMsg(SK_TextFactory.ID_COST) + " : " +
                       Utils.PutVirgules(0);
    }
}
