/*
 * Drives a bouncing meter cursor. The constructor builds a 30-step table of squared values, and
 * each Update walks an index up and down that table and moves the cursor to match.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CanonMeterView : ObjectView
{
    /// <summary>
    /// Holds 30 entries (i/29)², running from 0 to 1 and bunched toward 0. For example, index 15
    /// gives (15/29)², about 0.268.
    /// </summary>
    private UnityScript.Lang.Array VALUES;
    private double _valueIndex;
    private int _mod;
    public float prct;

    public CanonMeterView(MovieClip visual) : base(visual)
    {
        VALUES = new UnityScript.Lang.Array();
        _mod = 1;
        for (var i = 0; i < 30; ++i)
        {
            var v = i / 29.0f;
            VALUES.push(v * v + 0);
        }

        _valueIndex = 0;
        _mod = 1;
    }

    public virtual MovieClip cursorMc
    {
        get => visual.getChildByName("cursorMc") as MovieClip;
    }

    public override void Update()
    {
        base.Update();
        _valueIndex += _mod;
        // The index turns at 29 and at 0, so it bounces. A full up-and-down cycle takes 58 Update
        // calls.
        if (_valueIndex >= VALUES.length - 1) _mod = -1;
        if (_valueIndex <= 0) _mod = 1;
        prct = RuntimeServices.UnboxSingle(VALUES[(int)_valueIndex]);
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        // A prct of 1 puts the cursor at y 0 (top), and 0 puts it at y 350. At index 15 the cursor
        // sits near y 256.
        cursorMc.y = (1 - prct) * 350;
    }
}
