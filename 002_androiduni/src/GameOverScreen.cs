/// <summary>
/// Plays the end-of-run summary. Init keeps the previous best, submits the run's maxHeight when
/// SetHighscore reports a new best, and builds eight checkpoint views. Each ShowIdle call then
/// counts the displayed height up toward maxHeight and pays every checkpoint the count passes, both
/// into saved progress and into _myMoney, which Refresh shows with the height and the best. Retry
/// first jumps the count to its end and, once it is there, opens the shop; Back goes to the title
/// screen.
/// </summary>
[System.Serializable]
public class GameOverScreen : SK_Screen {
    private HeightMeterView _heightMeterView;
    private bool _newHighscore = false;
    private int _height = 0;
    private int _oldHighscore = 0;
    private UnityScript.Lang.Array _checkpointReached = new UnityScript.Lang.Array();
    private int _myMoney = 0;
    public override void Init(MetaObject metaObject, Game context) {
        base.Init(metaObject, context);
        this.animation.playChildren = false;
        // Empties views left by an earlier Init on this instance, so a repeated Init does not add
        // a second set of eight.
        while (_checkpointReached.length > 0) {
            _checkpointReached.pop();
        }
        _heightMeterView = new HeightMeterView(this.heightMeter);
        _height = 0;
        this.retryBtn.addEventListener(MouseEvent.MOUSE_DOWN, onRetry);
        this.highscoreBtn.addEventListener(MouseEvent.MOUSE_DOWN, onHighscore);
        // Read before SetHighscore below, so it still holds the previous best; ShowIdle raises it
        // as the count passes it.
        _oldHighscore = SK_GameProgress.getGameProgess().metaHeroProgress.highscore;
        _newHighscore = SK_GameProgress.getGameProgess().metaHeroProgress.SetHighscore(SK_Game.getinstance().maxHeight);
        _myMoney = SK_GameProgress.getGameProgess().metaHeroProgress.cash;
        for (int i = 0; i < 8; i++) {
            // Reward plus its cash-bonus share, truncated toward zero. Base 100 with
            // ingameCashBonus 0.25 gives 125, and base 15 with 0.3 gives 19.5, stored as 19.
            int money = (int)(SK_Game.GetCheckPointCash(i) + (SK_Game.GetCheckPointCash(i) * SK_GameProgress.getGameProgess().metaHeroProgress.ingameCashBonus));
            CheckPointReachedView checkpoint = new CheckPointReachedView(this.GetCheckPoint(i), money, -SK_Game.GetCheckPoint(i));
            _checkpointReached.push(checkpoint);
        }
        newHighscoreMc.visible = false;
        if (_newHighscore) {
            ExternalAPIManager.getScoreAPI().SendScore(SK_Game.getinstance().maxHeight, null, MetaInAppEnum.META_SCOREBOARD);
        }
        InitOkBtn(retryBtn);
        // onRetry ignores taps while this flag is still set.
        if (SK_Game.instance.isInit) {
            SK_Game.instance.DestroyAfterUpdate();
        }
        networkIcon.visible = false;
        Refresh();
    }
    public override void RemoveListeners() {
        base.RemoveListeners();
        this.retryBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onRetry);
        this.highscoreBtn.removeEventListener(MouseEvent.MOUSE_DOWN, onHighscore);
    }
    public override void ShowIdle(MainGame context) {
        base.ShowIdle(context);
        // The step is 1% of maxHeight but at least 1, so the count ends in about 100 calls. The
        // int cast truncates, so maxHeight 150 gives a step of 1.5 but adds only 1 per call.
        _height = (int)(_height + UnityEngine.Mathf.Max(1, SK_Game.getinstance().maxHeight * 0.01f));
        // The money sound plays only on calls that leave the count at or below maxHeight.
        if (_height > SK_Game.getinstance().maxHeight) {
            _height = SK_Game.getinstance().maxHeight;
        } else {
            Jukebox.getinstance().PlaySound(SK_SfxFactory.ID_SFX_GET_MONEY);
        }
        // Once past the old best, the displayed best follows the count and the badge appears.
        if (_height > _oldHighscore) {
            _oldHighscore = _height;
            newHighscoreMc.visible = true;
        }
        for (int i = 0; i < _checkpointReached.length; i++) {
            CheckPointReachedView view = (CheckPointReachedView)_checkpointReached[i];
            // isOn makes each checkpoint pay once; after onRetry jumps to maxHeight, the next call
            // pays all remaining reached checkpoints together.
            if (!view.isOn && _height >= view.height) {
                view.SetOn();
                SK_GameProgress.getGameProgess().metaHeroProgress.cash += view.bonus;
                _myMoney += view.bonus;
            }
            view.Update();
        }
        _heightMeterView.SetY(_height);
        _heightMeterView.Update();
        Refresh();
    }
    private void onMenu(MouseEvent e) {
        this.CloseToScreen(SK_ScreenFactory.ID_TITLE_SCREEN);
    }
    private void onHighscore(MouseEvent e) {
        ExternalAPIManager.getScoreAPI().ShowHighscore(MetaInAppEnum.META_SCOREBOARD);
    }
    protected override void Back() {
        this.onMenu(null);
    }
    private void onRetry(MouseEvent e) {
        // Taps are ignored during init or a fade. A tap before the count ends skips it to
        // maxHeight, and a tap after it ends opens the shop.
        if (SK_Game.instance.isInit) return;
        if (FadeGUI.getInstance().getIsFading()) return;
        if (_height >= SK_Game.getinstance().maxHeight) {
            this.CloseToScreen(SK_ScreenFactory.ID_SHOP_SCREEN);
        } else {
            _height = SK_Game.getinstance().maxHeight;
        }
    }
    public override void Refresh() {
        base.Refresh();
        heightTxt.text = Utils.PutVirgules(_height);
        highscoreTxt.text = Utils.PutVirgules(_oldHighscore);
        moneyTxt.text = "$" + Utils.PutVirgules(_myMoney);
        highscoreBtn.visible = SK_VersionInfo.HasHighscore();
    }
    public override FlashAnimation CreateVisual() {
        return AnimationManager.getinstance().CreateAnimation(SK_AnimationFactory.ID_GAMEOVER_SCREEN);
    }
    public virtual MovieClip GetCheckPoint(int i) {
        // Init asks for 0 to 7, so the panel needs checkpointreached0 to checkpointreached7; as
        // yields null for a missing or non-MovieClip child.
        return panel.getChildByName("checkpointreached" + i) as MovieClip;
    }
    public virtual MovieClip retryBtn {
        get {
            return panel.getChildByName("retryBtn") as MovieClip;
        }
    }
    public virtual MovieClip heightMeter {
        get {
            return panel.getChildByName("heightMeter") as MovieClip;
        }
    }
    public virtual MovieClip newHighscoreMc {
        get {
            return panel.getChildByName("newHighscoreMc") as MovieClip;
        }
    }
    public virtual MovieClip highscoreBtn {
        get {
            return panel.getChildByName("highscoreBtn") as MovieClip;
        }
    }
    public virtual MovieClip networkIcon {
        get {
            return highscoreBtn.getChildByName("networkIcon") as MovieClip;
        }
    }
    public virtual MovieClip sponsorGameOverBtn {
        get {
            return panel.getChildByName("sponsorGameOverBtn") as MovieClip;
        }
    }
    public virtual TextField heightTxt {
        get {
            return panel.getChildByName("heightTxt") as TextField;
        }
    }
    public virtual TextField highscoreTxt {
        get {
            return panel.getChildByName("highscoreTxt") as TextField;
        }
    }
    public virtual TextField moneyTxt {
        get {
            return panel.getChildByName("moneyTxt") as TextField;
        }
    }
}
