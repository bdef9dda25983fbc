/*
 * Shows the sound and music toggles on the options panel. A press flips the matching setting in
 * the saved game prefs. UpdateAll then shows a cancel overlay on each button whose setting is off.
 * Destroy detaches both handlers that the constructor attached.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class OptionsWidget : ObjectView
{
    private ButtonSelectGroup _btnGroup;
    private MovieClip _visual;

    public OptionsWidget(MovieClip visual) : base(visual)
    {
        _btnGroup = new ButtonSelectGroup();
        _visual = visual;
        // Both toggles react on mouse down, not on release.
        sfxBtn.addEventListener(MouseEvent.MOUSE_DOWN, onClickSound);
        musicBtn.addEventListener(MouseEvent.MOUSE_DOWN, onClickMusic);
    }

    public virtual MovieClip sfxBtn
    {
        get => visual.getChildByName("sfxBtn") as MovieClip;
    }

    public virtual MovieClip sfxCancel
    {
        get => sfxBtn.getChildByName("sfxCancel") as MovieClip;
    }

    public virtual MovieClip musicBtn
    {
        get => visual.getChildByName("musicBtn") as MovieClip;
    }

    public virtual MovieClip musicCancel
    {
        get => musicBtn.getChildByName("musicCancel") as MovieClip;
    }

    /// <summary>
    /// The prefs are fetched from FileManager on every access and cast to SK_GamePrefs, so the view
    /// never keeps its own copy.
    /// </summary>
    private SK_GamePrefs gamePrefs
    {
        get => FileManager.getinstance().gamePrefs as SK_GamePrefs;
    }

    /// <summary>
    /// Drops the two handlers added in the constructor and destroys the button group. The
    /// overridden base Destroy is not called.
    /// </summary>
    public override void Destroy()
    {
        sfxBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onClickSound);
        musicBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onClickMusic);
        _btnGroup.Destroy();
        _visual = null;
    }

    public override void Refresh()
    {
        // Refresh just re-syncs the overlays, so the widget can be refreshed after the prefs
        // change elsewhere.
        UpdateAll();
    }

    private void onClickMusic(MouseEvent e)
    {
        gamePrefs.ToggleMusic();
        UpdateAll();
    }

    private void onClickSound(MouseEvent e)
    {
        gamePrefs.ToggleSound();
        UpdateAll();
    }

    private void UpdateAll()
    {
        // An overlay is visible exactly when its setting is off.
        sfxCancel.visible = !gamePrefs.soundOn;
        musicCancel.visible = !gamePrefs.musicOn;
    }
}
