/*
 * Runs one play session. On each level load it resets per-run state, shows the in-game screen and
 * may open the tutorial. Each frame it tracks the hero's greatest height and raises the victory
 * screen once the hero climbs past MAX_HEIGHT. Checkpoints pair a height with a cash reward by
 * index, and AddMoney applies the saved cash bonus before crediting progress and refreshing the
 * in-game screen. Init must run before LevelLoaded, because it creates the in-game screen that
 * later calls show, hide and refresh. The latest game is exposed through a static instance.
 */
using UnityEngine;
using System;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SK_Game : Game
{
    private SK_Main _main;
    private IngameScreen _ingame;

    private bool _gameOverCalled = false;
    private ShopScreen _shop;

    private bool _hasPassedGame = false;
    private bool _hasCalledVictory = false;

    [NonSerialized]
    static public SK_Game instance;
    /// <summary>
    /// Index of the next checkpoint to reward, shared by CHECK_POINT and CHECK_POINT_CASH; reset to
    /// 0 on each level load.
    /// </summary>
    private int _nextCheckPoint;
    private Hero _hero;
    /// <summary>
    /// Highest climb so far as a positive number, since upward positions are negative: a py of
    /// -3000 gives 3000.
    /// </summary>
    private int _maxHeight;

    /// <summary>
    /// Holds both codes from KEYS_JUMP and both from KEYS_SHOOT, plus the named enter and space
    /// keys.
    /// </summary>
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_OK = new UnityScript.Lang.Array(new object[]
        {
            Keyboard.ENTER,
            Keyboard.SPACE,
            90,
            75,
            88,
            76
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_CANCEL = new UnityScript.Lang.Array(new object[]
        {
            Keyboard.BACKSPACE
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_JUMP = new UnityScript.Lang.Array(new object[]
        {
            90,
            75
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_SHOOT = new UnityScript.Lang.Array(new object[]
        {
            88,
            76
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_LEFT = new UnityScript.Lang.Array(new object[]
        {
            37,
            65
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_RIGHT = new UnityScript.Lang.Array(new object[]
        {
            39,
            68
        });
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_UP;
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_DOWN;
    [NonSerialized]
    static public UnityScript.Lang.Array KEYS_PAUSE;
    [NonSerialized]
    static public int MAX_HEIGHT = 46080;
    [NonSerialized]
    static private UnityScript.Lang.Array CHECK_POINT;
    [NonSerialized]
    static private UnityScript.Lang.Array CHECK_POINT_CASH;

    static SK_Game()
    {
        KEYS_UP = new UnityScript.Lang.Array(new object[]
        {
            38,
            87
        });
        KEYS_DOWN = new UnityScript.Lang.Array(new object[]
        {
            40,
            83
        });
        KEYS_PAUSE = new UnityScript.Lang.Array(new object[]
        {
            80,
            79
        });
        // Heights grow more negative entry by entry, and index i pairs with CHECK_POINT_CASH[i]:
        // index 0 is -2000 with a reward of 25. Only indices 0 to 7 are defined.
        CHECK_POINT = new UnityScript.Lang.Array(new object[]
        {
            -2000,
            -4000,
            -7000,
            -12000,
            -18000,
            -25000,
            -33000,
            -45000
        });
        CHECK_POINT_CASH = new UnityScript.Lang.Array(new object[]
        {
            25,
            50,
            75,
            100,
            250,
            500,
            1500,
            2500
        });
    }

    /// <summary>
    /// Each construction replaces the static instance, so getinstance returns the most recent game.
    /// </summary>
    public SK_Game(SK_Main main)
    {
        _main = main;
        instance = this;
    }

    override public void Init(MetaGame metaGame)
    {
        base.Init(metaGame);
        // The screen is created once here and hidden at once; LevelLoaded shows it again for each
        // run.
        _ingame = ScreenManager.getinstance().ShowScreen(
                    SK_ScreenFactory.ID_INGAME_SCREEN) as IngameScreen;
        _ingame.Hide();
    }

    static public int GetCheckPoint(int i)
    {
        return RuntimeServices.UnboxInt32(CHECK_POINT[i]);
    }

    static public int GetCheckPointCash(int i)
    {
        return RuntimeServices.UnboxInt32(CHECK_POINT_CASH[i]);
    }

    override protected void LevelLoaded(Callback c)
    {
        base.LevelLoaded(c);
        _ingame.Show();

        // Re-arms GameOver's one-shot guard for the new run.
        _gameOverCalled = false;
        ScreenManager.getinstance().CreateFlashScreen(0xffffff, 15);

        _hasPassedGame = SK_GameProgress.getGameProgess()
                          .metaHeroProgress.hasPassedGame;
        _hasCalledVictory = false;

        Pause(false);

        _nextCheckPoint = 0;

        _hero = hero;

        // Once the game has been passed, the camera gets much wider bounds, and Update no longer
        // raises the victory screen.
        if (_hasPassedGame)
        {
            camera.SetBounds(-500000, 5300000, -99999999, 80);
        }

        // Tutorial page 1 opens only while the play-count stat is zero or below.
        if (StatsStatic.getInstance().GetValue(
            StatsStatic.ID_NUMPLAYS) <= 0)
        {
            SK_Main.getInstance().ShowTuto(1);
        }
        _maxHeight = 0;

    }

    override protected void Destroy()
    {
        base.Destroy();
        // A non-null metaInfo is taken to mean the shop is still open, so it is closed here rather
        // than outliving the game.
        if (_shop != null && _shop.metaInfo != null)
        {
            _shop.Close(true, null, false);
        }
    }

    public virtual void onFocusOut(FlashEvent @event)
    {
        if (!isInit)
        {
            return;
        }
        // Returning when the lost-focus screen is already active keeps repeated focus loss from
        // stacking screens.
        if (ScreenManager.getinstance().GetNbActiveById(
             SK_ScreenFactory.ID_LOSTFOCUS_SCREEN) > 0)
        {
            return;
        }
        Pause(true);
        ScreenManager.getinstance().ShowScreen(
            SK_ScreenFactory.ID_LOSTFOCUS_SCREEN);
    }

    public override void Update()
    {
        base.Update();
        if (!isInit) return;

        this.stage.focus = null;

        // Fires at most once per run. The hero's py must drop below -46080, which means higher
        // than MAX_HEIGHT; the flag then blocks repeats while the hero stays hidden.
        if ( !_hasPassedGame
            && !_hasCalledVictory 
             && !(hero.py >= -MAX_HEIGHT))
        {
            ScreenManager.getinstance().ShowScreen(
                SK_ScreenFactory.ID_VICTORY_SCREEN);
            _hasCalledVictory = true;
            hero.animationContainer.visible = false;
        }

        // Keeps the larger of the stored height and the current height, cast to int.
        _maxHeight = (int) Math.max((float)_maxHeight, -_hero.py);

        if (Input.GetKeyDown(KeyCode.Escape)) Options();
    }

    public virtual void PassCheckPoint()
    {
        // Pays the reward for the current index before advancing it, so the first call pays 25 and
        // the second pays 50.
        AddMoney(GetCheckPointCash(_nextCheckPoint));
        _nextCheckPoint++;
        ScreenManager.getinstance().ShowScreen(
            SK_ScreenFactory.ID_LEVEL_UP_SCREEN);
    }

    public virtual IngameScreen ingame {
        get { return _ingame; }
    }

    public virtual Hero hero {
        get { return heroManager.GetPlayer1() as Hero; }
    }

    virtual public void GameOver()
    {
        // The flag stops a second game-over in the same run from repeating the stat and the fade.
        if (_gameOverCalled)
        {
            return;
        }
        _gameOverCalled = true;

        _ingame.Hide();
        // Records the side-cannon stat only when the side fuel is used up.
        if (hero.sideFuelPrct <= 0)
        {
            StatsStatic.getInstance().AddValue(StatsStatic.ID_USED_SIDECANNON, 1);
        }

        // Fades from transparent to opaque white with a duration argument of 15, then onGameOver
        // shows the game-over screen.
        FadeGUI.getInstance().FadeFromTo(15, new Color(1, 1, 1, 0),
            Color.white, new Callback(new CallableAction(onGameOver), this, null));
    }

    private void onGameOver()
    {
        FadeGUI.getInstance().FadeFromTo(15,
            Color.white, new Color(1, 1, 1, 0), new Callback(new CallableAction(onGameOver), this, null));
        ScreenManager.getinstance().ShowScreen(
            SK_ScreenFactory.ID_GAMEOVER_SCREEN);
    }

    virtual public void Options()
    {
        if (ScreenManager.getinstance().GetNbActiveById(
               SK_ScreenFactory.ID_OPTIONS_SCREEN) > 0)
        {
            return;
        }

        ScreenManager.getinstance().ShowScreen(
            SK_ScreenFactory.ID_OPTIONS_SCREEN);
    }

    virtual public void Shop()
    {
        if (ScreenManager.getinstance().GetNbActiveById(
               SK_ScreenFactory.ID_SHOP_SCREEN) > 0)
        {
            return;
        }

        // Unlike Options, opening the shop pauses play. The reference is kept so that Destroy can
        // close the shop.
        Pause(true);

        _shop = ScreenManager.getinstance().ShowScreen(
            SK_ScreenFactory.ID_SHOP_SCREEN) as ShopScreen;

    }

    virtual public void AddMoney(int cash)
    {
        // The bonus multiplies the base cash and is added on top of it. With a bonus of 0.5, 25
        // becomes 37, because the int cast drops the fraction.
        int bonusCash = (int)(cash +
            cash * SK_GameProgress.getGameProgess()
                .metaHeroProgress.ingameCashBonus);

        // The boosted amount is added to the saved cash and also shown as the in-game bonus before
        // the screen refreshes.
        SK_GameProgress.getGameProgess().metaHeroProgress.
            cash = SK_GameProgress.getGameProgess(
            ).metaHeroProgress.cash + bonusCash;

        ingame.cashIngame.SetBonus(bonusCash);

        ingame.Refresh();
    }

    virtual public bool hasCalledVictory
    {
        get { return _hasCalledVictory; }
    }

    virtual public int maxHeight
    {
        get { return _maxHeight; }
    }

    static new public SK_Game getinstance() { return instance; }

    /// <summary>
    /// Adapts a plain Action to the Boo callable that Callback takes; it ignores its arguments and
    /// returns null.
    /// </summary>
    private class CallableAction : Boo.Lang.ICallable
    {
        private readonly Action _action;

        public CallableAction(Action action)
        {
            _action = action;
        }

        public object Call(object[] args)
        {
            _action();
            return null;
        }
    }

}
