/// <summary>
/// Presents three purchasable cash packs and a one-time cash reward for following a social link.
/// Init wires the buttons and binds an InappView with its premium item to each of upgrade0 to
/// upgrade2. Buy hands an item to the premium API and swaps the offers for a loading clip. Refresh
/// restores them, lays the rows out and fills in amounts, prices and the player's cash. A cancelled
/// purchase ends in onBuyCancel, which shows the transaction error text and refreshes.
/// </summary>
[System.Serializable]
public class InAppScreen : SK_Screen {
    /// <summary>
    /// Cash credited by onFb and shown as the reward amount in Refresh.
    /// </summary>
    [System.NonSerialized] private static int FB_MONEY = 1000;
    private InappView _inApp0;
    private InappView _inApp1;
    private InappView _inApp2;
    public override void Init(MetaObject metaObject, Game context) {
        base.Init(metaObject, context);
        this.cancelBtn.addEventListener(MouseEvent.MOUSE_DOWN, onCancel);
        this.moreGamesBtn.addEventListener(MouseEvent.MOUSE_DOWN, onMoreGames);
        this.facebookMc.addEventListener(MouseEvent.MOUSE_DOWN, onFb);
        this.animation.playChildren = false;
        // Each InappView receives this screen as its second argument and is registered through
        // AddViews after its item is set.
        _inApp0 = new InappView(this.upgrade0, this);
        _inApp1 = new InappView(this.upgrade1, this);
        _inApp2 = new InappView(this.upgrade2, this);
        _inApp0.SetMetaInApp(MetaInAppEnum.META_IN_APP_0);
        _inApp1.SetMetaInApp(MetaInAppEnum.META_IN_APP_1);
        _inApp2.SetMetaInApp(MetaInAppEnum.META_IN_APP_2);
        this.AddViews(_inApp0);
        this.AddViews(_inApp1);
        this.AddViews(_inApp2);
        Refresh();
    }
    public virtual void Buy(MetaExternalPremiumItem m) {
        ExternalAPIManager.getPremiumAPI().ShowItem(m);
        // The offers stay hidden behind loadingMc until Refresh runs again, for example from
        // onBuyCancel.
        loadingMc.visible = true;
        AUTO_1.visible = false;
        AUTO_1_drop.visible = false;
        upgrade0.visible = false;
        upgrade1.visible = false;
        upgrade2.visible = false;
        facebookMc.visible = false;
    }
    private void onBuyCancel() {
        SK_Main.ShowMsgBox(SK_TextFactory.ID_TRANSACTION_ERROR, null, null, 16, QuestionBoxScreen.TYPE_OK);
        Refresh();
    }
    public override void RemoveListeners() {
        base.RemoveListeners();
        this.facebookMc.removeEventListener(MouseEvent.MOUSE_DOWN, onFb);
    }
    private void onFb(MouseEvent e) {
        // The cash is credited and saved through SaveToExternalAPI before the link opens, and
        // RefreshAll then redraws the screens with the new balance.
        SK_GameProgress.getGameProgess().metaHeroProgress.cash += FB_MONEY;
        StatsStatic.getInstance().AddValue(StatsStatic.ID_HAS_LIKED_FB, 1);
        FileManager.getinstance().SaveToExternalAPI();
        Utils.navigateToURLAndRecord(SK_VersionInfo.URL_FACEBOOK);
        ScreenManager.getinstance().RefreshAll();
    }
    private void onCancel(MouseEvent e) {
        this.CloseToScreen(SK_ScreenFactory.ID_SHOP_SCREEN);
    }
    private void onMoreGames(MouseEvent e) {
        SK_Main.MoreGames();
    }
    public override void Refresh() {
        base.Refresh();
        AUTO_1.visible = true;
        AUTO_1_drop.visible = true;
        upgrade0.visible = true;
        upgrade1.visible = true;
        upgrade2.visible = true;
        facebookMc.visible = true;
        loadingMc.visible = false;
        // A recorded like moves every row down by 63 pixels, into the space the hidden facebookMc
        // leaves: 89 becomes 152, and 137, 218, 301 become 200, 281, 364.
        if (StatsStatic.HasLikedFB()) {
            AUTO_1.y = 152;
            // The drop field always sits 3 pixels below AUTO_1.
            AUTO_1_drop.y = AUTO_1.y + 3;
            upgrade0.y = 200;
            upgrade1.y = 281;
            upgrade2.y = 364;
            facebookMc.visible = false;
        } else {
            AUTO_1.y = 89;
            AUTO_1_drop.y = AUTO_1.y + 3;
            upgrade0.y = 137;
            upgrade1.y = 218;
            upgrade2.y = 301;
            facebookMc.visible = true;
        }
        // Pack amounts are cast to int before formatting, so any fraction in the constants is
        // truncated; the prices below are fixed strings, not read from the store.
        _inApp0.packTxt.text = "+$" + Utils.PutVirgules((int)MiscConstants.INAPPP_0);
        _inApp1.packTxt.text = "+$" + Utils.PutVirgules((int)MiscConstants.INAPPP_1);
        _inApp2.packTxt.text = "+$" + Utils.PutVirgules((int)MiscConstants.INAPPP_2);
        facebookRewardTxt.text = "+$" + Utils.PutVirgules(FB_MONEY);
        _inApp0.costTxt.text = "$0.99";
        _inApp1.costTxt.text = "$1.99";
        _inApp2.costTxt.text = "$4.99";
        cashTxt.text = SK_GameProgress.getGameProgess().metaHeroProgress.cashStr;
    }
    public override FlashAnimation CreateVisual() {
        return AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_INAPP_SCREEN);
    }
    /// <summary>
    /// Every property below looks its child up by name on each access; as yields null when the
    /// child is missing or of another type.
    /// </summary>
    public virtual MovieClip loadingMc {
        get {
            return panel.getChildByName("loadingMc") as MovieClip;
        }
    }
    public virtual MovieClip cancelBtn {
        get {
            return panel.getChildByName("cancelBtn") as MovieClip;
        }
    }
    public virtual MovieClip moreGamesBtn {
        get {
            return panel.getChildByName("moreGamesBtn") as MovieClip;
        }
    }
    public virtual MovieClip upgrade0 {
        get {
            return panel.getChildByName("upgrade0") as MovieClip;
        }
    }
    public virtual MovieClip upgrade1 {
        get {
            return panel.getChildByName("upgrade1") as MovieClip;
        }
    }
    public virtual MovieClip upgrade2 {
        get {
            return panel.getChildByName("upgrade2") as MovieClip;
        }
    }
    public virtual MovieClip facebookMc {
        get {
            return panel.getChildByName("facebookMc") as MovieClip;
        }
    }
    public virtual MovieClip facebookMcpackMc {
        get {
            return facebookMc.getChildByName("packMc") as MovieClip;
        }
    }
    public virtual TextField facebookRewardTxt {
        get {
            // The reward amount is written into the costTxt field of the packMc clip inside
            // facebookMc.
            return facebookMcpackMc.getChildByName("costTxt") as TextField;
        }
    }
    public virtual TextField cashTxt {
        get {
            return panel.getChildByName("cashTxt") as TextField;
        }
    }
    public virtual TextField AUTO_1 {
        get {
            return panel.getChildByName("AUTO_1") as TextField;
        }
    }
    public virtual TextField AUTO_1_drop {
        get {
            return panel.getChildByName("AUTO_1_drop") as TextField;
        }
    }
}
