/*
 * Runs the title menu. Init builds the options widget and wires the start, more-games, erase and
 * quit buttons. It also shifts edge buttons for the screen resolution. Start fades to white and
 * then launches the game. Erase asks for confirmation, wipes the save and gives back cash for
 * in-app packs bought before. Back quits like the X button. RemoveListeners undoes what Init
 * wired.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TitleScreen : SK_Screen
{
    private OptionsWidget _options;

    public virtual MovieClip startBtn
    {
        get => panel.getChildByName("startBtn") as MovieClip;
    }

    public virtual MovieClip moreGamesBtn
    {
        get => panel.getChildByName("moreGamesBtn") as MovieClip;
    }

    public virtual MovieClip eraseBtn
    {
        get => panel.getChildByName("eraseBtn") as MovieClip;
    }

    public virtual MovieClip xBtn
    {
        get => panel.getChildByName("xBtn") as MovieClip;
    }

    public virtual MovieClip sponsorBtn
    {
        get => panel.getChildByName("sponsorBtn") as MovieClip;
    }

    public virtual MovieClip optionsTitleMc
    {
        get => panel.getChildByName("optionsTitleMc") as MovieClip;
    }

    public override void Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject, context);
        _options = new OptionsWidget(optionsTitleMc);
        // Registering the options widget as a child view lets the screen's own refreshes reach it.
        AddViews(_options);
        startBtn.addEventListener(MouseEvent.MOUSE_DOWN, onStart);
        moreGamesBtn.addEventListener(MouseEvent.MOUSE_DOWN, onMoreGames);
        eraseBtn.addEventListener(MouseEvent.MOUSE_DOWN, onErase);
        xBtn.addEventListener(MouseEvent.MOUSE_DOWN, onX);
        animation.playChildren = false;
        // The X button is not passed to InitOkBtn, unlike the other three.
        InitOkBtn(startBtn);
        InitOkBtn(eraseBtn);
        InitOkBtn(moreGamesBtn);
        // These are resolution offsets used to pin buttons to screen edges. Start is pushed right,
        // X goes to the top right, erase goes left and the options panel goes to the top left.
        var dx = ResolutionManager.GetXOffsetRight();
        var dxl = ResolutionManager.GetXOffsetLeft();
        var dyu = ResolutionManager.GetYOffsetUp();
        ResolutionManager.MoveDisplayObjectOf(startBtn, dx, 0);
        ResolutionManager.MoveDisplayObjectOf(xBtn, dx, dyu);
        ResolutionManager.MoveDisplayObjectOf(eraseBtn, dxl, 0);
        ResolutionManager.MoveDisplayObjectOf(optionsTitleMc, dxl, dyu);
        // Refresh runs last, so the options widget shows the current sound and music state once
        // everything is wired.
        Refresh();
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        startBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onStart);
        moreGamesBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onMoreGames);
        eraseBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onErase);
        xBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onX);
    }

    private void onX(MouseEvent e)
    {
        UnityEngine.Application.Quit();
    }

    private void onStart(MouseEvent e)
    {
        // Listeners are removed before the fade, so further presses during the fade can't start it
        // again.
        RemoveListeners();
        // Fades from transparent white to opaque white over a duration of 32. onStartclose runs
        // when the fade finishes.
        FadeGUI.getInstance().FadeFromTo(32, new Color(1, 1, 1, 0), Color.white, new Callback(onStartclose, this));
    }

    /// <summary>
    /// Runs after the fade. It launches the game, records an analytics event and removes this title
    /// screen.
    /// </summary>
    private void onStartclose()
    {
        SK_Main.getInstance().LaunchGame();
        SK_Main.RecordFlurryEvent("SantaLaunched", false);
        ScreenManager.getinstance().RemoveScreen(this);
    }

    private void onMoreGames(MouseEvent e)
    {
        SK_Main.MoreGames();
        SK_Main.RecordFlurryEvent("Title MoreGamesClicked", false);
    }

    private void onErase(MouseEvent e)
    {
        // Opens a yes/no box for the erase question. Yes calls onEraseYes, and no passes a null
        // callback, so nothing happens.
        SK_Main.ShowMsgBox(SK_TextFactory.ID_QUESTION_ERASE_ALL, new Callback(onEraseYes, this), null,
            24, 0);
    }

    /// <summary>
    /// Clears saved files, zeroes three stats, selects and saves progress slot 0, adds purchase
    /// cash back and then flashes the screen white.
    /// </summary>
    private void onEraseYes()
    {
        FileManager.getinstance().Clear();
        StatsStatic.getInstance().SetValue(StatsStatic.ID_NUMPLAYS, 0);
        StatsStatic.getInstance().SetValue(StatsStatic.ID_USED_SIDECANNON, 0);
        StatsStatic.getInstance().SetValue(StatsStatic.ID_HAS_LIKED_FB, 0);
        FileManager.getinstance().SelectGameProgress(
            FileManager.getinstance().GetGameProgress(0));
        FileManager.getinstance().SaveToExternalAPI();
        // The purchase counters come from StatsStatic and are not among the three values zeroed
        // above, so they keep their counts.
        var nb0 = (int)StatsStatic.getInstance().GetValue(StatsStatic.ID_HAS_BOUGHT0);
        var nb1 = (int)StatsStatic.getInstance().GetValue(StatsStatic.ID_HAS_BOUGHT1);
        var nb2 = (int)StatsStatic.getInstance().GetValue(StatsStatic.ID_HAS_BOUGHT2);
        // Each pack type adds its constant times its purchase count. For example, 2 buys of pack 0
        // add 2 × INAPPP_0 to the fresh slot's cash.
        SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)(SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_0 * nb0);
        SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)(SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_1 * nb1);
        SK_GameProgress.getGameProgess().metaHeroProgress.cash = (int)(SK_GameProgress.getGameProgess().metaHeroProgress.cash + MiscConstants.INAPPP_2 * nb2);
        ScreenManager.getinstance().CreateFlashScreen(0xFFFFFFu, 36);
    }

    protected override void Back()
    {
        // Back and the X button both quit the application.
        onX(null);
    }

    public override FlashAnimation CreateVisual()
    {
        return AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_TITLE_SCREEN);
    }
}
