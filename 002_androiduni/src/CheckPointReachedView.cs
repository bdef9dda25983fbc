/*
 * Marks one checkpoint on a vertical 600-pixel track. The constructor places it by height, and
 * SetOn switches it once to its reached look with the bonus text and a brief pop.
 */
using System;
using Boo.Lang;

[Serializable]
public class CheckPointReachedView : ObjectView
{
    private bool _isOn;
    private int _bonus;
    private int _height;

    public CheckPointReachedView(MovieClip visual, int bonus, int height) : base(visual)
    {
        _isOn = false;
        _bonus = bonus;
        _height = height;
        // A height of 0 maps to y 586 and SK_Game.MAX_HEIGHT maps to y -14. The scale is linear in
        // between.
        visual.y = (1 - _height / ((float)SK_Game.MAX_HEIGHT + 0)) * 600 - 14;
        visual.gotoAndStop(1);
        cashTxt.text = string.Empty;
    }

    public virtual TextField cashTxt
    {
        get => visual.getChildByName("cashTxt") as TextField;
    }

    public virtual int height
    {
        get => _height;
    }

    public virtual bool isOn
    {
        get => _isOn;
    }

    public virtual int bonus
    {
        get => _bonus;
    }

    public virtual void SetOn()
    {
        // Later calls return early, so the pop and Refresh happen only on the first switch to on.
        if (_isOn) return;
        visual.scaleX = visual.scaleY = 1.2f;
        _isOn = true;
        Refresh();
    }

    public override void Update()
    {
        base.Update();
        // Eases the scale 10% of the way back to 1 each frame after SetOn raised it to 1.2. Y
        // copies X, so the scale stays uniform.
        visual.scaleX += (1 - visual.scaleX) * 0.1f;
        visual.scaleY = visual.scaleX;
    }

    public override void Refresh()
    {
        base.Refresh();
        // Frame 1 is the off look and frame 2 is the reached look.
        visualMc.gotoAndStop(!_isOn ? 1 : 2);
        if (_isOn)
            cashTxt.text = "+$" + _bonus;
        else
            cashTxt.text = string.Empty;
    }
}
