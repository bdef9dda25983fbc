// The start: does the Unity player's part for the game (scenes, resources, input, frames) and prints what a person would see; the tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameHost
{
	static readonly string[] flas = { "RS_AllVisual", "RS_Interfaces" };
	readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	// True once the game has been told to quit; later commands do nothing.
	public bool quit { get; private set; }

	// Options: --scene initgame, --prefs FILE, --build google|amazon|nook; other words are ignored.
	public GameHost(params string[] options)
	{
		for (int i = 0; i < options.Length; i++)
			if (options[i].StartsWith("--") && Array.IndexOf(new[] { "--scene", "--prefs", "--build" }, options[i++]) < 0) throw new ArgumentException("unknown option " + options[i - 1]);
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerLoop.Reset();
		Application.platform = RuntimePlatform.Android;
		Screen.width = 800;
		Screen.height = 480;
		PlayerPrefs.path = Path.GetFullPath(Option(options, "--prefs", "player.prefs"));
		string build = Option(options, "--build", "google");
		SK_VersionInfo.buildType = build == "google" ? SK_VersionInfo.BUILD_GOOGLE : build == "amazon" ? SK_VersionInfo.BUILD_AMAZON
			: build == "nook" ? SK_VersionInfo.BUILD_NOOK : throw new ArgumentException("unknown build " + build);
		RegisterResources();
		string scene = Option(options, "--scene", "preloader");
		if (scene == "initgame") InitGameScene();
		else if (scene == "preloader") SceneZero();
		else throw new ArgumentException("unknown scene " + scene);
	}

	static string Option(string[] options, string name, string value)
	{
		int i = Array.IndexOf(options, name);
		return i >= 0 && i + 1 < options.Length ? options[i + 1] : value;
	}

	// --- resources: the assets a build would hold, made on first load and then shared, as Unity shares loaded assets

	void Asset(string path, Func<Object> make)
	{
		Resources.Register(path, () =>
		{
			Object o;
			if (!assets.TryGetValue(path, out o)) assets[path] = o = make();
			return o;
		});
	}

	void RegisterResources()
	{
		Asset("FlashManager", () =>
		{
			GameObject g = new GameObject("FlashManager");
			PrefabManager p = g.AddComponent<PrefabManager>();
			p.metaFlasToLoad = (string[])flas.Clone();
			p.loadOnInit = true;
			p.isHD = false;
			p.litePackedSprite = Placeholder("LitePackedSprite", typeof(LitePackedSprite), true);
			return g;
		});
		for (int i = 0; i < flas.Length; i++)
		{
			int id = i;
			string name = flas[i];
			Asset(name, () =>
			{
				MetaFla m = new MetaFla(id) { name = name };
				m.Init(File.ReadAllText(DataFile(name + ".xml")));
				return m;
			});
			foreach (string n in new[] { name, name + "_HD" })
				Asset("FlashPrefabs/" + n, () => Placeholder(n, typeof(PackedSprite), false));
			Asset("Png/" + name, () => new Texture2D(1, 1) { name = name });
			Asset("PngHD/" + name + "_HD", () => new Texture2D(1, 1) { name = name + "_HD" });
		}
		foreach (string font in new[] { "MasterForce", "Arial", "Aharoni" })
			Asset("TextPrefab_" + font, () => Placeholder("TextPrefab_" + font, typeof(SpriteText), false));
		foreach (string plugin in new[] { "DGPlugin", "DGPluginAmazon" })
			Asset(plugin, () => { GameObject g = new GameObject(plugin); g.AddComponent<DGPlugin>(); return g; });
		foreach (Type sfx in typeof(SK_Main).Assembly.GetTypes().Where(t => t.Name.StartsWith("SFX_") || t.Name.StartsWith("MUSIC_")))
			Asset("Sfx/" + sfx.Name, () => new AudioClip(sfx.Name, 1f));
	}

	static GameObject Placeholder(string name, Type sprite, bool quad)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		if (quad) g.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[4] };
		g.AddComponent(sprite);
		return g;
	}

	// The symbol data files, in 002_androiduni/Resources of the folder holding Game.sln.
	static string DataFile(string file)
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
					return Path.Combine(d.FullName, "002_androiduni", "Resources", file);
		throw new FileNotFoundException("no Game.sln above the program or the working folder", file);
	}

	// --- scenes

	static Camera NewCamera(string name, float size, Vector3 position)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		Camera c = g.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = size;
		return c;
	}

	void SceneZero()
	{
		new GameObject("Initializer").AddComponent<Initializer>();
		Application.sceneLoader = index => { if (index == 1) PreloaderScene(); };
	}

	void PreloaderScene()
	{
		Camera preloaderCamera = NewCamera("PreloaderCamera", 240, new Vector3(0, 0, -10));
		Camera gameCamera = NewCamera("GameCamera", 5, Vector3.zero);
		gameCamera.gameObject.active = false;
		GameObject g = new GameObject("Preloader");
		Preloader preloader = g.AddComponent<Preloader>();
		preloader.camToDestroy = new[] { preloaderCamera };
		preloader.camToActivate = new[] { gameCamera };
		// The bar's GUITextures would be children of the preloader; the stand-in has no hierarchy, so they sit on it and go with it.
		PreloaderEldemexView view = g.AddComponent<PreloaderEldemexView>();
		view.front = Gui(g, 512, 256);
		view.sliderBack = Gui(g, 400, 24);
		view.slider = Gui(g, 400, 24);
		view.preloader = preloader;
	}

	static GUITexture Gui(GameObject g, float width, float height)
	{
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	void InitGameScene()
	{
		// Nothing on this path creates the fader before the first screen change, which would swallow the first tap (ref/host.md 4.3).
		FadeGUI.getInstance();
		NewCamera("GameCamera", 410, new Vector3(480, -480, -999));
		new GameObject("InitGame").AddComponent<InitGame>();
	}

	// --- input and frames

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quitRequested; i++) PlayerLoop.Tick();
	}

	void Touching(Vector2 at, TouchPhase phase)
	{
		Input.touches = new[] { new Touch(at, phase) };
		Input.mousePosition = new Vector3(at.x, at.y, 0);
		Frames(1);
	}

	// X, Y in screen pixels, from the bottom left: a touch in one frame, none in the next.
	public void Tap(float x, float y)
	{
		Touching(new Vector2(x, y), TouchPhase.Began);
		Frames(1);
	}

	public bool Tap(string name)
	{
		Vector2? at = Find(name);
		if (at != null) Tap(at.Value.x, at.Value.y);
		return at != null;
	}

	// A touch held n frames: Began, then Stationary, then Ended in the last one.
	public void Hold(float x, float y, int n)
	{
		for (int i = 0; i < n; i++) Touching(new Vector2(x, y), i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Stationary);
	}

	public bool Hold(string name, int n)
	{
		Vector2? at = Find(name);
		if (at != null) Hold(at.Value.x, at.Value.y, n);
		return at != null;
	}

	// The screen point of the visible clickable object of that name: its collider's centre as the game camera sees it.
	Vector2? Find(string name)
	{
		Camera cam = Camera.main;
		foreach (GameObject g in PlayerLoop.objects)
		{
			ColliderListener l = g.GetComponent<ColliderListener>();
			BoxCollider box = g.GetComponent<BoxCollider>();
			if (g.name != "listeners_" + name || !g.active || l == null || box == null || l.notUsed || !Shown(l.displayObj) || cam == null) continue;
			Vector3 p = cam.WorldToScreenPoint(g.transform.position + box.center);
			return new Vector2(p.x, p.y);
		}
		Console.WriteLine("no clickable " + name);
		return null;
	}

	static bool Shown(DisplayObject d)
	{
		SymbolManager m = SymbolManager.getInstance();
		for (; d != null && d.visible; d = d.parent)
			if (m != null && d == m.stage) return true;
		return false;
	}

	// Tilts the phone sideways, X > 0 to the right: held in landscape, that is the device's y axis, the one the game reads.
	public void Tilt(float x)
	{
		Vector3 a = Input.acceleration;
		a.y = -x;
		Input.acceleration = a;
	}

	// The key goes down in one frame and up in the next.
	public void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Frames(1);
		Input.keysUp.Add(key);
		Frames(1);
	}

	public void Pause() { PlayerLoop.Broadcast("OnApplicationPause", true); }

	public void Resume() { PlayerLoop.Broadcast("OnApplicationPause", false); }

	public void Quit()
	{
		if (quit) return;
		quit = true;
		PlayerLoop.Broadcast("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	// --- what a person sees: the active screens, then the visible display tree

	public string Show()
	{
		StringBuilder s = new StringBuilder();
		ScreenManager screens = ScreenManager.getinstance();
		for (int i = 0; screens != null && i < screens.numActive; i++)
		{
			FlashScreen f = screens.activeFactoryObjects[i] as FlashScreen;
			if (f != null) s.Append("screen ").Append(f.GetType().Name).Append(' ').AppendLine(f.state >= 0 && f.state <= 2 ? new[] { "opening", "idle", "closing" }[f.state] : "null");
		}
		SymbolManager m = SymbolManager.getInstance();
		if (m != null && m.stage != null) Tree(s, m.stage, 0);
		Console.Write(s);
		return s.ToString();
	}

	static void Tree(StringBuilder s, DisplayObject d, int depth)
	{
		if (!d.visible || d is ShapeObject) return;
		string type = d.GetType().Name;
		s.Append(' ', depth * 2).Append(d.name).Append(' ').Append(type);
		if (!string.IsNullOrEmpty(d.className) && d.className != type) s.Append('(').Append(d.className).Append(')');
		MovieClip clip = d as MovieClip;
		if (clip != null) s.Append(" f").Append(clip.currentFrame);
		s.Append(' ').Append((d.x + 0f).ToString("0.##")).Append(',').Append((d.y + 0f).ToString("0.##"));
		TextField text = d as TextField;
		if (text != null) s.Append(" \"").Append((text.text ?? "").Replace("\n", "\\n")).Append('"');
		if (d.scaleX != 1 || d.scaleY != 1) s.Append(" scale ").Append(d.scaleX.ToString("0.##")).Append(',').Append(d.scaleY.ToString("0.##"));
		Color tint = d.transform.colorTransform.color;
		if (tint.a > 0) s.Append(" tint ").Append(string.Join(",", new[] { tint.r, tint.g, tint.b, tint.a }.Select(v => v.ToString("0.##"))));
		if (d.colListener != null && !d.colListener.notUsed) s.Append(" clickable");
		s.AppendLine();
		DisplayObjectContainer c = d as DisplayObjectContainer;
		if (c != null)
			for (DisplayObject k = c.firstChild; k != null; k = k.nextSibling) Tree(s, k, depth + 1);
	}

	// --- script lines

	class BadLine : Exception { }

	// Runs one script line; false once the game has quit.
	public bool Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (quit) return false;
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		Func<int, float> num = i =>
		{
			float v;
			if (i >= w.Length || !float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) throw new BadLine();
			return v;
		};
		try
		{
			switch (w[0] + "/" + w.Length)
			{
				case "frames/2": Frames((int)num(1)); break;
				case "tap/2": Tap(w[1]); break;
				case "tap/3": Tap(num(1), num(2)); break;
				case "hold/3": Hold(w[1], (int)num(2)); break;
				case "hold/4": Hold(num(1), num(2), (int)num(3)); break;
				case "tilt/2": Tilt(num(1)); break;
				case "key/2":
					KeyCode key;
					if (!Enum.TryParse(w[1], true, out key)) throw new BadLine();
					Key(key);
					break;
				case "pause/1": Pause(); break;
				case "resume/1": Resume(); break;
				case "show/1": Show(); break;
				case "quit/1": Quit(); break;
				default: throw new BadLine();
			}
		}
		catch (BadLine) { Console.WriteLine("bad command: " + line.Trim()); }
		if (Application.quitRequested) Quit();
		return !quit;
	}
}
