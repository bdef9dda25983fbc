using System;

/* Build configuration of the engine; Preloader sets the resolution at run time */
[Serializable]
public class VersionInfo
{
	/// <summary>
	/// Static flags shared by the whole engine; they are not serialised.
	/// </summary>
	[NonSerialized] public static bool debugVersion = false;
	[NonSerialized] public static bool canProfileTime = false;
	[NonSerialized] public static bool canHaveExternalLinks = true;
	[NonSerialized] public static bool canShowEldemexAnims = true;
	/* false keeps MainGame's SiteLocking check in force */
	[NonSerialized] public static bool useSiteLock = false;
	[NonSerialized] public static bool autoTransferFileOnConnect = false;
	[NonSerialized] public static bool defaultLanguageForcedOnLoad = false;
	[NonSerialized] public static string defaultLanguage = "en";
	/* the game has its texts in English only */
	[NonSerialized] public static UnityScript.Lang.Array languageAvailables = new UnityScript.Lang.Array(new object[] { "en" });
	/// <summary>
	/// The scale mode is kept by name, as a string.
	/// </summary>
	[NonSerialized] public static string defaultScaleMode = "NO_SCALE";
	/// <summary>
	/// Defaults only; the class comment says Preloader replaces them at run time.
	/// </summary>
	[NonSerialized] public static int resolutionWidth = 960;
	[NonSerialized] public static int resolutionHeight = 640;
	[NonSerialized] public static float resolutionResizeTexture = 1f;

	/* frames of the sponsor logo clip */
	[NonSerialized] public static int FRAME_SPIL_GROUP = 2;
	[NonSerialized] public static int sponsorVisualFrame = 1;
	[NonSerialized] public static string sponsorSiteUrl = "http://www.games.example/";
	[NonSerialized] public static string sponsorSiteThisGameUrl = "http://www.games.example/apps/rocketsanta";

	/// <summary>
	/// These take a MouseEvent so they can be registered directly as click listeners; the event
	/// itself is unused.
	/// </summary>
	public static void OnClickEldemexSite(MouseEvent e)
	{
		FlashUtils.navigateToURL("http://www.eldemex.example/");
	}

	public static void OnClickSponsorSite(MouseEvent e)
	{
		// The URL is read at click time, so changing the static field at run time changes the
		// target.
		FlashUtils.navigateToURL(sponsorSiteUrl);
	}

	public static void OnClickSponsorThisGame(MouseEvent e)
	{
		FlashUtils.navigateToURL(sponsorSiteThisGameUrl);
	}
}
