/*
 * Runs the victory screen. Init flags the game as passed, shows panel frame 3 and plays the
 * game-over stinger. ShowOpen freezes the story clips. ShowIdle tears down the running game and
 * steps the third story clip forward. Cancel closes to the game-over screen.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VictoryScreen : SK_Screen
{
    public virtual MovieClip cancelBtn
    {
        get => panel.getChildByName("cancelBtn") as MovieClip;
    }

    public virtual MovieClip story1
    {
        get => panel.getChildByName("story1") as MovieClip;
    }

    public virtual MovieClip story2
    {
        get => panel.getChildByName("story2") as MovieClip;
    }

    public virtual MovieClip story3
    {
        get => panel.getChildByName("story3") as MovieClip;
    }

    public override void Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject, context);
        cancelBtn.addEventListener(MouseEvent.MOUSE_DOWN, onCancel);
        // The hasPassedGame flag is set as soon as the screen initialises, before the player does
        // anything.
        SK_GameProgress.getGameProgess().metaHeroProgress.hasPassedGame = true;
        animation.playChildren = false;
        panel.gotoAndStop(3);
        InitOkBtn(cancelBtn);
        // Fades to the stinger over 30 and then plays it from position 0, once.
        var musInstance = Jukebox.getinstance().FadeToMusic(SK_SfxFactory.ID_MUSIC_STINGER_GAME_OVER, 30);
        musInstance.Play(0, 1);
    }

    private void onCancel(MouseEvent e)
    {
        CloseToScreen(SK_ScreenFactory.ID_GAMEOVER_SCREEN, null);
    }

    public override FlashAnimation CreateVisual()
    {
        return AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_VICTORY_SCREEN);
    }

    public override void ShowOpen(MainGame context)
    {
        base.ShowOpen(context);
        // Each story clip is optional, so each is checked for null before being stopped.
        if (story1 is not null) story1.stop();
        if (story2 is not null) story2.stop();
        if (story3 is not null) story3.stop();
    }

    public override void ShowIdle(MainGame context)
    {
        base.ShowIdle(context);
        // The game is torn down only while it is still initialised, so later idle calls skip the
        // teardown.
        if (context.game.isInit)
        {
            context.game.DestroyAfterUpdate();
            SK_Game.getinstance().ingame.Hide();
        }

        // Advances one frame per ShowIdle call and stops two frames short of the end. For example,
        // with 50 frames the clip halts at frame 48.
        if (story3 is not null && story3.currentFrame < story3.totalFrames - 2)
            story3.gotoAndStop(story3.currentFrame + 1);
    }
}
