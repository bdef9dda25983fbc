/*
 * Shows the player's cash as an in-game label that counts a bonus in. SetBonus snapshots the saved
 * cash, which already holds the bonus, and the starting bonus. Update then drains the shown bonus
 * in shrinking steps, and each step nudges the label upward. Every frame the label eases back to
 * its starting height.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CashIngameView : ObjectView
{
    private int _bonus;
    private double _bonusWait;
    private int _cash;
    private int _yStart;

    public CashIngameView(MovieClip visual) : base(visual)
    {
        // Records the label's rest height from the asset. The per-frame easing pulls the label
        // back to this value.
        _yStart = (int)cashTxt.y;
    }

    public virtual TextField cashTxt
    {
        get => visual.getChildByName("cashTxt") as TextField;
    }

    public virtual void SetBonus(int b)
    {
        // The cash is read once here, so later changes to cash show only after the next SetBonus.
        _cash = SK_GameProgress.getGameProgess().metaHeroProgress.cash;
        // This is a longer first delay, counted in speed-manager units, before the count-in
        // begins. Each later step waits 1 unit.
        _bonusWait = 30;
        _bonus = b;
        FlickMoney();
        Refresh();
    }

    private void FlickMoney()
    {
        cashTxt.y -= 2;
    }

    public override void Update()
    {
        base.Update();
        if (_bonus > 0)
            if (_bonusWait <= 0)
            {
                // Each step removes 10% of what remains, rounded up, so any bonus of 1 or more
                // still falls by at least 1. For example, 100 goes to 90, then 81, then 72.
                var n = (int)Math.ceil(_bonus * 0.1f);
                _bonus -= n;
                _bonusWait = 1;
                FlickMoney();
                Refresh();
            }
            else
            {
                _bonusWait -= SK_Game.getinstance().speedManager.GetSpeed();
            }

        cashTxt.y += (_yStart - cashTxt.y) * 0.2f;
    }

    public override void Refresh()
    {
        base.Refresh();
        // While a bonus remains, the label shows cash minus bonus plus "+$bonus". As the bonus
        // drains, the base number climbs toward the full cash.
        if (_bonus > 0)
            cashTxt.text = TextFactory.getinstance().GetMsg(SK_TextFactory.ID_CASH) +
                           "$" +
                           Utils.PutVirgules(_cash - _bonus) +
                           " +$" + _bonus;
        else
            cashTxt.text = TextFactory.getinstance().GetMsg(SK_TextFactory.ID_CASH) +
                           "$" +
                           Utils.PutVirgules(_cash);
    }
}
