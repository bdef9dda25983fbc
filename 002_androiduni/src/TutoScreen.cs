/*
 * Shows a tutorial page over the game. Init keeps the game context, SetFrameTuto picks the page
 * frame, and Destroy unpauses the game as the screen closes.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TutoScreen : SK_Screen
{
    private SK_Game _context;

    public override void Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject, context);
        // The context must be an SK_Game. Otherwise the field is null and Destroy fails when it
        // calls Pause.
        _context = context as SK_Game;
    }

    public override void Destroy()
    {
        base.Destroy();
        // Closing the tutorial calls Pause(false) on the game, so play resumes.
        _context.Pause(false);
    }

    public virtual void SetFrameTuto(int frame)
    {
        panel.gotoAndStop(frame);
    }

    public override void Update(MainGame context)
    {
        base.Update(context);
    }

    public override FlashAnimation CreateVisual()
    {
        return AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_TUTO_SCREEN);
    }
}
