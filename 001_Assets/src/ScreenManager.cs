using System;
using Boo.Lang;
using UnityScript.Lang;
using System.Runtime.CompilerServices;

/// <summary>
/// Keeps every shown screen in three stacked layers and in _aScreen. That array is packed in slots
/// 0 to _aScreenIndex-1 and grows by 5. It also plays queued "suite" screens one after another.
/// </summary>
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
		// A second construction still replaces the static instance.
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
		// Add order sets the stacking: bottom first, top last.
		this._screenContainer.addChild(this._bottomScreens);
		this._screenContainer.addChild(this._middleScreens);
		this._screenContainer.addChild(this._topScreens);
	}

	public virtual void ShowCheatScreen()
	{
		// At most one cheat screen, always in the top layer.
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
		// belowAll wins over aboveAll.
		if (metaScreen.belowAll)
		{
			// Index 0 puts the newest belowAll screen under the older ones.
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
		// Grows as soon as the index reaches the length, so the last slot is always null. With 5
		// slots, the fifth add makes 10.
		if (this._aScreenIndex >= this._aScreen.Length)
		{
			FlashScreen[] array = new FlashScreen[this._aScreen.Length + 5];
			for (int i = 0; i < this._aScreen.Length; i++)
			{
				array[i] = this._aScreen[i];
			}
			this._aScreen = array;
		}
	}

	public virtual void ShowSuiteScreenFromMeta(UnityScript.Lang.Array metaScreens)
	{
		// Appends to the queue. A suite already playing just picks the new screens up.
		this._suiteScreens = this._suiteScreens.concat(metaScreens, new object[0]);
		this.StartSuite();
	}

	public virtual void ShowSuiteScreen(UnityScript.Lang.Array iScreens)
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		for (int i = 0; i < iScreens.length; i++)
		{
			MetaScreen metaScreen = this.CreateMetaScreen(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(iScreens[i]), false, false);
			array.push(metaScreen);
		}
		this._suiteScreens = this._suiteScreens.concat(array, new object[0]);
		this.StartSuite();
	}

	/// <summary>
	/// Only one suite runs at a time. The next screen is shown when RemoveScreen removes the
	/// current one.
	/// </summary>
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
		// An empty queue ends the suite, so a later StartSuite begins a new one.
		if (this._suiteScreens.length <= 0)
		{
			this._playingSuite = false;
		}
		else
		{
			MetaScreen metaScreen = (MetaScreen)Boo.Lang.Runtime.RuntimeServices.Coerce(this._suiteScreens.shift(), typeof(MetaScreen));
			this._screenSuitePlaying = this.ShowScreenFromMeta(metaScreen);
		}
	}

	public virtual bool IsOnStage(FlashScreen obj)
	{
		// Stopping before the last slot misses nothing, because that slot is always null.
		for (int i = 0; i < this._aScreen.Length - 1; i++)
		{
			if (this._aScreen[i] == obj)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void CloseScreen(FlashScreen s)
	{
		// Marks the screen as closing and drops its listeners. It plays no animation and stays on
		// stage.
		s.state = FlashScreen.STATE_CLOSING;
		s.RemoveListeners();
	}

	public virtual void RemoveScreen(FlashScreen s)
	{
		// A screen whose visual or metaInfo is null is ignored.
		if (s.visual == null || s.metaInfo == null)
		{
			return;
		}
		this.RemoveScreenFromArray(s);
		this.RemoveScreenFromContainer(s);
		this.Destroy(s);
		// The suite advances only when the removed screen is the one it is waiting on.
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
		bool found = false;
		int i = 0;
		// Shifts every later entry down one slot to keep the array packed. The read at i+1 never
		// passes the end.
		for (; i < this._aScreen.Length - 1; i++)
		{
			if (!found && this._aScreen[i] == s)
			{
				found = true;
			}
			if (found)
			{
				this._aScreen[i] = this._aScreen[i + 1];
			}
		}
		if (found)
		{
			this._aScreen[i] = null;
			this._aScreenIndex--;
		}
	}

	public virtual void Update(MainGame context)
	{
		// A removal during this loop shifts the later screens down one slot.
		for (int i = 0; i < this._aScreenIndex; i++)
		{
			this._aScreen[i].Update(context);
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
		for (int i = 0; i < this._aScreenIndex; i++)
		{
			this._aScreen[i].Refresh();
		}
	}

	public static ScreenManager getinstance()
	{
		return ScreenManager.instance;
	}
}
