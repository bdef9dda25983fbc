using System;
using Boo.Lang;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

[Serializable]
public class ScreenManager : FactoryObjectManager
{
	[NonSerialized]
	public static ScreenManager instance;
	private FlashScreen[] _aScreen;
	private int _aScreenIndex;
	private DisplayObjectContainer _screenContainer;
	private MovieClip _topScreens;
	private MovieClip _middleScreens;
	private MovieClip _bottomScreens;
	private UnityScript.Lang.Array _suiteScreens;
	private bool _playingSuite;
	private FlashScreen _screenSuitePlaying;
	private DebugScreen _debugScreen;
	private UnityScript.Lang.Array _contextMenuItems;

	public ScreenManager(MainGame context, DisplayObjectContainer screenContainer, ScreenFactory screenFactory, Game game) : base(screenFactory, typeof(MetaScreen), typeof(FlashScreen), game, "Screen")
	{
		this._aScreen = new FlashScreen[5];
		this._suiteScreens = new UnityScript.Lang.Array();
		if (ScreenManager.instance != null)
		{
			new Error("ScreenManager already instanciated : Use ScreenManager.instance");
		}
		ScreenManager.instance = this;
		this._contextMenuItems = new UnityScript.Lang.Array();
		this._screenContainer = screenContainer;
		this._topScreens = new MovieClip();
		this._middleScreens = new MovieClip();
		this._bottomScreens = new MovieClip();
		this._screenContainer.addChild(this._bottomScreens);
		this._screenContainer.addChild(this._middleScreens);
		this._screenContainer.addChild(this._topScreens);
	}

	public virtual void ShowCheatScreen()
	{
		if (base.GetNbActiveById(ScreenFactory.CHEAT_SCREEN) <= 0)
		{
			this.ShowScreen(ScreenFactory.CHEAT_SCREEN, false, true);
		}
	}

	public virtual FlashScreen ShowScreen(int iScreen)
	{
		return this.ShowScreen(iScreen, false, false);
	}

	public virtual FlashScreen ShowScreen(int iScreen, bool belowAll, bool alwaysOnTop)
	{
		MetaScreen metaScreen = this.CreateMetaScreen(iScreen, belowAll, alwaysOnTop);
		return this.ShowScreenFromMeta(metaScreen);
	}

	public virtual MetaScreen CreateMetaScreen(int iScreen, bool belowAll, bool alwaysOnTop)
	{
		MetaScreen metaScreen = MetaManager.getinstance().CreateMetaScreen(iScreen);
		metaScreen.belowAll = belowAll;
		metaScreen.aboveAll = alwaysOnTop;
		return metaScreen;
	}

	public virtual FlashScreen ShowScreenFromMeta(MetaScreen metaScreen)
	{
		FlashScreen flashScreen = this.Create(metaScreen) as FlashScreen;
		if (metaScreen.belowAll)
		{
			this._bottomScreens.addChildAt(flashScreen.visual, 0);
		}
		else
		{
			if (metaScreen.aboveAll)
			{
				this._topScreens.addChild(flashScreen.visual);
			}
			else
			{
				this._middleScreens.addChild(flashScreen.visual);
			}
		}
		this.AddScreen(flashScreen);
		return flashScreen;
	}

	private void AddScreen(FlashScreen obj)
	{
		this._aScreen[this._aScreenIndex] = obj;
		this._aScreenIndex++;
		if (this._aScreenIndex >= this._aScreen.Length)
		{
			FlashScreen[] array = new FlashScreen[this._aScreen.Length + 5];
			for (int num = 0; num < this._aScreen.Length; num++)
			{
				array[num] = this._aScreen[num];
			}
			this._aScreen = array;
		}
	}

	public virtual void ShowSuiteScreenFromMeta(UnityScript.Lang.Array metaScreens)
	{
		this._suiteScreens = this._suiteScreens.concat(metaScreens, new object[0]);
		this.StartSuite();
	}

	public virtual void ShowSuiteScreen(UnityScript.Lang.Array iScreens)
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		for (int num = 0; num < iScreens.length; num++)
		{
			MetaScreen metaScreen = this.CreateMetaScreen(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(iScreens[num]), false, false);
			array.push(metaScreen);
		}
		this._suiteScreens = this._suiteScreens.concat(array, new object[0]);
		this.StartSuite();
	}

	public virtual void StartSuite()
	{
		if (this._playingSuite)
		{
			return;
		}
		this._playingSuite = true;
		this.ShowNextScreen();
	}

	private void ShowNextScreen()
	{
		if (this._suiteScreens.length <= 0)
		{
			this._playingSuite = false;
		}
		else
		{
			object item = this._suiteScreens.shift();
			MetaScreen metaScreen = (MetaScreen)Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(MetaScreen));
			this._screenSuitePlaying = this.ShowScreenFromMeta(metaScreen);
		}
	}

	public virtual bool IsOnStage(FlashScreen obj)
	{
		for (int num = 0; num < this._aScreen.Length - 1; num++)
		{
			if (this._aScreen[num] == obj)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void CloseScreen(FlashScreen s)
	{
		s.state = FlashScreen.STATE_CLOSING;
		s.RemoveListeners();
	}

	public virtual void RemoveScreen(FlashScreen s)
	{
		if (s.visual == null || s.metaInfo == null)
		{
			return;
		}
		this.RemoveScreenFromArray(s);
		this.RemoveScreenFromContainer(s);
		this.Destroy(s);
		if (s == this._screenSuitePlaying)
		{
			this.ShowNextScreen();
		}
	}

	private void RemoveScreenFromContainer(FlashScreen s)
	{
		Utils.LazyRemoveFromParent(s.visual);
	}

	private void RemoveScreenFromArray(FlashScreen s)
	{
		bool flag = false;
		int num = 0;
		for (; num < this._aScreen.Length - 1; num++)
		{
			if (!flag && this._aScreen[num] == s)
			{
				flag = true;
			}
			if (flag)
			{
				this._aScreen[num] = this._aScreen[num + 1];
			}
		}
		if (flag)
		{
			this._aScreen[num] = null;
			this._aScreenIndex--;
		}
	}

	public virtual void Update(MainGame context)
	{
		for (int num = 0; num < this._aScreenIndex; num++)
		{
			this._aScreen[num].Update(context);
		}
	}

	public virtual FlashFXScreen CreateFlashScreen(uint color, int frame)
	{
		FlashFXScreen flashFXScreen = this.ShowScreen(ScreenFactory.FLASH_SCREEN) as FlashFXScreen;
		flashFXScreen.InitFlash(color, (float)frame);
		return flashFXScreen;
	}

	public virtual void RefreshAll()
	{
		for (int num = 0; num < this._aScreenIndex; num++)
		{
			this._aScreen[num].Refresh();
		}
	}

	public static ScreenManager getinstance()
	{
		return ScreenManager.instance;
	}
}
