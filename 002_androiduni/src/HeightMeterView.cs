/*
 * Draws a 600-pixel vertical height gauge. The constructor lays out the checkpoint markers, and
 * Update moves the cursor to the height last given to SetY.
 */
using System;
using Boo.Lang;

[Serializable]
public class HeightMeterView : ObjectView
{
    private int _y;

    public HeightMeterView(MovieClip visual) : base(visual)
    {
        for (var i = 0; i < 8; i++)
        {
            var m = GetCheckPointVisual(i);
            m.x = 0;
            // Checkpoint values are negated before mapping. A checkpoint of -MAX_HEIGHT lands at y
            // 0, and 0 lands at y 600.
            m.y = (1 - -(SK_Game.GetCheckPoint(i)) / ((float)SK_Game.MAX_HEIGHT + 0)) * 600;
        }
    }

    public virtual MovieClip cursorMc
    {
        get => visual.getChildByName("cursorMc") as MovieClip;
    }

    public virtual void SetY(int y)
    {
        _y = y;
    }

    public override void Update()
    {
        base.Update();
        // Higher _y moves the cursor up. Heights above MAX_HEIGHT would give a negative y, so the
        // next line clamps the cursor at the top.
        cursorMc.y = (1 - _y / ((float)SK_Game.MAX_HEIGHT + 0)) * 600;
        cursorMc.y = Math.max(cursorMc.y, 0);
    }

    public virtual MovieClip GetCheckPointVisual(int i)
    {
        return visual.getChildByName("checkpoint" + i) as MovieClip;
    }
}
