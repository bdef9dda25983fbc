/*
 * Animates a vertical bar toward a target fill and flashes the view red while the bar is high.
 * SetPrct sets the target, Update eases toward it, and Refresh snaps to it.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ProgressBarView : ObjectView
{
    private double _goto;
    private double _flash;

    public ProgressBarView(MovieClip visual) : base(visual)
    {
    }

    public virtual MovieClip bar
    {
        get => visual.getChildByName("bar") as MovieClip;
    }

    public virtual void SetPrct(double n)
    {
        // The bar scale is stored inverted, so n 0.2 gives a target scaleY of 0.8.
        _goto = 1 - n;
    }

    public virtual void Flash()
    {
        _flash = 1;
    }

    public override void Refresh()
    {
        base.Refresh();
        bar.scaleY = (float)_goto;
    }

    public override void Update()
    {
        base.Update();
        // Closes half the remaining gap each frame. From 0 toward 0.8, the scale goes 0.4, 0.6,
        // 0.7.
        bar.scaleY = (float)(bar.scaleY + (_goto - bar.scaleY) * 0.5f);
        if (_flash > 0)
        {
            // The tint alpha fades by 0.1 per frame, lasting about 10 frames. While the target
            // stays above 0.75, the else branch restarts it, giving repeated pulses.
            _flash -= 0.1f;
            Utils.SetColorUnity(visual, 255, 0, 0, (float)_flash);
        }
        else if (_goto > 0.75f)
        {
            Flash();
        }
    }
}
