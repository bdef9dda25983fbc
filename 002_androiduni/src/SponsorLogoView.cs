/*
 * Shows the sponsor logo and opens a sponsor link when it is pressed. Refresh picks the logo frame
 * from VersionInfo. The click handler opens the game-specific page or the general site, depending
 * on linkToGame, and then refreshes every screen.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SponsorLogoView : ObjectView
{
    private bool _linkToGame;

    public SponsorLogoView(MovieClip visual) : base(visual)
    {
        visual.addEventListener(MouseEvent.MOUSE_DOWN, onClickLogo);
        // Refreshes at once, so the logo shows the right frame as soon as the view exists.
        Refresh();
    }

    private MovieClip logo
    {
        get => visual.getChildByName("logoMedium") as MovieClip;
    }

    private MovieClip spilGroupBrand
    {
        get
        {
            // Looks up a child of the logo clip. Depending on the logo frame, it may not exist,
            // which is why Refresh checks it for null.
            return logo.getChildByName("spilGroupBrand") as MovieClip;
        }
    }

    private void onClickLogo(MouseEvent e)
    {
        // linkToGame starts false, so until it is set, presses go to the general site.
        if (linkToGame)
        {
            // With an empty URL the handler returns before doing anything, so no screens are
            // refreshed.
            if (VersionInfo.sponsorSiteThisGameUrl == string.Empty) return;
            VersionInfo.OnClickSponsorThisGame(null);
        }
        else
        {
            if (VersionInfo.sponsorSiteUrl == string.Empty) return;
            VersionInfo.OnClickSponsorSite(null);
        }

        ScreenManager.getinstance().RefreshAll();
    }

    public override void Destroy()
    {
        base.Destroy();
        visual.removeEventListener(MouseEvent.MOUSE_DOWN, onClickLogo);
    }

    public override void Refresh()
    {
        base.Refresh();
        logo.gotoAndStop(VersionInfo.sponsorVisualFrame);
        if (spilGroupBrand != null)
            spilGroupBrand.visible = VersionInfo.sponsorVisualFrame == VersionInfo.FRAME_SPIL_GROUP;
    }

    public virtual bool linkToGame
    {
        get => _linkToGame;
        set => _linkToGame = value;
    }
}
