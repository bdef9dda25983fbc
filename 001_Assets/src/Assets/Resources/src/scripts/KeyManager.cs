/// <summary>
/// Static input state shared by the whole game: key flags in tabState, a mouse-down flag plus the
/// previous frame's value, the pointer position in top-left-origin screen coordinates, touched
/// collider listeners, a pinch delta and an accelerometer calibration. Init must run once with the
/// game so the tables and stage handlers exist. Update must run once per frame, because it captures
/// the previous mouse state, releases colliders touched earlier and reads new touches or the mouse.
/// Deactivate, bound to stage deactivate and focus-out, clears held state. All fields and methods
/// are static, so the GetInstance object carries no state.
/// </summary>
[System.Serializable]
public class KeyManager
{
	[System.NonSerialized]
	private static UnityScript.Lang.Array tabOldState = new UnityScript.Lang.Array();

	[System.NonSerialized]
	private static UnityScript.Lang.Array tabState = new UnityScript.Lang.Array();

	[System.NonSerialized]
	public static KeyManager m_Instance;

	[System.NonSerialized]
	private static bool _isInit;

	[System.NonSerialized]
	private static Stage _stage;

	[System.NonSerialized]
	private static MainGame _main;

	[System.NonSerialized]
	private static bool _mouseDown;

	[System.NonSerialized]
	private static bool _oldMouseDown;

	[System.NonSerialized]
	private static Point _mouseMove = new Point();

	[System.NonSerialized]
	public static Point mousePos = new Point();

	/// <summary>
	/// Holds the colliders touched this frame in slots 0 to _touchedCollidersIndex-1; the array
	/// starts with five slots and grows by five.
	/// </summary>
	[System.NonSerialized]
	private static ColliderListener[] _touchedColliders = new ColliderListener[5];

	[System.NonSerialized]
	private static int _touchedCollidersIndex;

	[System.NonSerialized]
	private static bool _hasTouch;

	[System.NonSerialized]
	private static double _pinchLength;

	[System.NonSerialized]
	private static double _deltaLength;

	[System.NonSerialized]
	public static UnityEngine.Matrix4x4 calibMatrix;

	public KeyManager()
	{
	}

	public static KeyManager GetInstance()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(KeyManager.m_Instance, null))
		{
			KeyManager.m_Instance = new KeyManager();
		}
		return KeyManager.m_Instance;
	}

	public static  void Init(MainGame main)
	{
		// Repeated calls return early, so the tables get 256 entries and the handlers are
		// registered only once.
		if (KeyManager._isInit)
		{
			return;
		}
		KeyManager._isInit = true;
		for (int i = 0; i < 256; i++)
		{
			KeyManager.tabOldState.Push(false);
			KeyManager.tabState.Push(false);
		}
		KeyManager._stage = main.stage;
		KeyManager._main = main;
		// Mouse down and up come from stage events only in the editor; on iOS and Android, Update
		// derives _mouseDown from touches.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
		{
			KeyManager._stage.addEventListener(MouseEvent.MOUSE_UP, new CallableAction<MouseEvent>(KeyManager.MouseUpHandler), false, 0, true);
			KeyManager._stage.addEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(KeyManager.MouseDownHandler), false, 0, true);
		}
		KeyManager._stage.addEventListener(FlashEvent.DEACTIVATE, new CallableAction<FlashEvent>(KeyManager.Deactivate));
		KeyManager._stage.addEventListener(FocusEvent.FOCUS_OUT, new CallableAction<FlashEvent>(KeyManager.Deactivate));
	}

	public static  void Destroy()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
		{
			KeyManager._stage.removeEventListener(MouseEvent.MOUSE_UP, new CallableAction<MouseEvent>(KeyManager.MouseUpHandler));
			KeyManager._stage.removeEventListener(MouseEvent.MOUSE_DOWN, new CallableAction<MouseEvent>(KeyManager.MouseDownHandler));
		}
		KeyManager._stage.removeEventListener(FlashEvent.DEACTIVATE, new CallableAction<FlashEvent>(KeyManager.Deactivate));
		KeyManager._stage.removeEventListener(FocusEvent.FOCUS_OUT, new CallableAction<FlashEvent>(KeyManager.Deactivate));
	}

	private static  void Deactivate(FlashEvent e)
	{
		// Clears every key slot and the mouse flag so nothing stays held after focus is lost.
		int i = 0;
		do
		{
			KeyManager.tabState[i] = false;
			i++;
		}
		while (i < 256);
		KeyManager._mouseDown = false;
	}

	private static  void MouseUpHandler(MouseEvent evt)
	{
		KeyManager._mouseDown = false;
	}

	private static  void MouseDownHandler(MouseEvent evt)
	{
		KeyManager._mouseDown = true;
	}

	public static  void ByPassKeyDown(int i, bool b)
	{
		KeyManager.tabState[i] = b;
	}

	public static  bool IsKeyDownAtLeast(UnityScript.Lang.Array a)
	{
		// True if any listed key code is down. Once b is true the remaining codes are no longer
		// checked, though the loop still runs to the end. An empty array gives false.
		bool b = false;
		int c = 0;
		while (c < a.length)
		{
			if (b == false)
			{
				b = KeyManager.IsKeyDown(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(a[c]));
			}
			c++;
		}
		return b;
	}

	public static  bool IsKeyPressedAtLeast(UnityScript.Lang.Array a)
	{
		bool b = false;
		int c = 0;
		while (c < a.length)
		{
			if (b == false)
			{
				b = KeyManager.IsKeyPressed(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(a[c]));
			}
			c++;
		}
		return b;
	}

	public static  bool IsAnyKeyDown()
	{
		int i = 0;
		while (i < KeyManager.tabState.length)
		{
			if (KeyManager.IsKeyDown(i))
			{
				return true;
			}
			i++;
		}
		return false;
	}

	public static  bool IsAnyKeyPressed()
	{
		int i = 0;
		while (i < KeyManager.tabState.length)
		{
			if (KeyManager.IsKeyPressed(i))
			{
				return true;
			}
			i++;
		}
		return false;
	}

	public static  bool IsAnyKeyReleased()
	{
		int i = 0;
		while (i < KeyManager.tabState.length)
		{
			if (KeyManager.IsKeyReleased(i))
			{
				return true;
			}
			i++;
		}
		return false;
	}

	public static  bool IsKeyDown(int i)
	{
		return false;
	}

	public static  bool IsKeyPressed(int i)
	{
		return false;
	}

	public static  bool IsKeyReleased(int i)
	{
		return false;
	}

	public static  bool IsKeyReleasedAtLeast(UnityScript.Lang.Array a)
	{
		bool b = false;
		int c = 0;
		while (c < a.length)
		{
			if (b == false)
			{
				b = KeyManager.IsKeyReleased(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(a[c]));
			}
			c++;
		}
		return b;
	}

	public static  bool IsMouseDown()
	{
		return KeyManager._mouseDown;
	}

	/// <summary>
	/// True only when the flag went from up to down, comparing _mouseDown with the value Update
	/// copied into _oldMouseDown.
	/// </summary>
	public static  bool IsMousePressed()
	{
		bool pressed = !KeyManager._oldMouseDown;
		if (pressed)
		{
			pressed = KeyManager._mouseDown;
		}
		return pressed;
	}

	/// <summary>
	/// The mirror case: down before, up now.
	/// </summary>
	public static  bool IsMouseReleased()
	{
		bool released = KeyManager._oldMouseDown;
		if (released)
		{
			released = !KeyManager._mouseDown;
		}
		return released;
	}

	public static  Point GetMousePos()
	{
		return KeyManager.mousePos;
	}

	public static  Point GetMouseMove()
	{
		return KeyManager._mouseMove;
	}

	public static  bool HasTouch()
	{
		return KeyManager._hasTouch;
	}

	public static  void Update()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow))
		{
			KeyManager.tabState[276] = true;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow))
		{
			KeyManager.tabState[275] = true;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow))
		{
			KeyManager.tabState[273] = true;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow))
		{
			KeyManager.tabState[274] = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftArrow))
		{
			KeyManager.tabState[276] = false;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.RightArrow))
		{
			KeyManager.tabState[275] = false;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.UpArrow))
		{
			KeyManager.tabState[273] = false;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.DownArrow))
		{
			KeyManager.tabState[274] = false;
		}
		// The snapshot is taken before this frame's touches are read, so IsMousePressed and
		// IsMouseReleased compare the previous frame with this one.
		KeyManager._oldMouseDown = KeyManager._mouseDown;
		ColliderListener e = null;
		// Every collider touched during the last Update gets OnTouchUp now, so to a listener a
		// touch-down lasts a single frame. RemoveColliderListener shifts the list and lowers the
		// count, which ends the loop.
		while (KeyManager._touchedCollidersIndex > 0)
		{
			e = KeyManager._touchedColliders[0];
			KeyManager.RemoveColliderListener(e);
			e.OnTouchUp();
		}
		UnityEngine.Ray ray;
		UnityEngine.RaycastHit hit;
		ColliderListener obj;
		UnityEngine.Touch[] tabTouches;
		int i;
		UnityEngine.Touch touch;
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			KeyManager._hasTouch = false;
			KeyManager._mouseDown = false;
			i = 0;
			tabTouches = UnityEngine.Input.touches;
			for (int touchTotal = tabTouches.Length; i < touchTotal; i++)
			{
				touch = tabTouches[i];
				// Any active touch, whatever its phase, counts as the mouse being down.
				KeyManager._mouseDown = true;
				if (touch.phase == UnityEngine.TouchPhase.Began)
				{
					ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
					// Only touches that just began are raycast, up to 1000 units from the main
					// camera; hits without a ColliderListener are ignored.
					if (UnityEngine.Physics.Raycast(ray, out hit, 1000))
					{
						obj = (ColliderListener)hit.collider.gameObject.GetComponent(typeof(ColliderListener));
						if (obj != null)
						{
							obj.OnTouchDown();
							KeyManager.AddColliderListener(obj);
						}
					}
					// _hasTouch is true only on frames where some touch began, even if the raycast
					// missed.
					KeyManager._hasTouch = true;
				}
				KeyManager.mousePos.x = touch.position.x;
				// Input has its origin at the bottom left; negating y and adding the screen height
				// moves it to the top left. On a 480 pixel high screen, touch y 100 becomes 380.
				// With several touches, the last one wins.
				KeyManager.mousePos.y = -touch.position.y;
				KeyManager.mousePos.y = KeyManager.mousePos.y + UnityEngine.Screen.height;
			}
			KeyManager._deltaLength = 0;
			if (UnityEngine.Input.touchCount == 2)
			{
				// The pinch start length is taken when the second finger lands.
				if (UnityEngine.Input.GetTouch(1).phase == UnityEngine.TouchPhase.Began)
				{
					KeyManager._pinchLength = UnityEngine.Vector2.Distance(UnityEngine.Input.GetTouch(0).position, UnityEngine.Input.GetTouch(1).position);
				}
			}
			if (UnityEngine.Input.touchCount == 2)
			{
				// If neither finger moved, the method returns with the delta left at 0.
				if (UnityEngine.Input.GetTouch(0).phase != UnityEngine.TouchPhase.Moved && UnityEngine.Input.GetTouch(1).phase != UnityEngine.TouchPhase.Moved)
				{
					return;
				}
				// Start length minus current distance: fingers that started 200 apart and are now
				// 150 apart give 50, so pinching in is positive and spreading out is negative.
				KeyManager._deltaLength = KeyManager._pinchLength - UnityEngine.Vector2.Distance(UnityEngine.Input.GetTouch(0).position, UnityEngine.Input.GetTouch(1).position);
			}
		}
		else
		{
			KeyManager.mousePos.x = UnityEngine.Input.mousePosition.x;
			KeyManager.mousePos.y = -UnityEngine.Input.mousePosition.y;
			KeyManager.mousePos.y = KeyManager.mousePos.y + UnityEngine.Screen.height;
		}
	}

	public static  double DeltaPinchLength()
	{
		return KeyManager._deltaLength;
	}

	public static  void CalibratreAcc()
	{
		UnityEngine.Vector3 acc = UnityEngine.Input.acceleration;
		// Stores the inverse of the rotation that takes (0,0,-1) to the current acceleration, so
		// FixAcceleration maps the device's pose at calibration time back to (0,0,-1).
		UnityEngine.Quaternion quaternion = UnityEngine.Quaternion.FromToRotation(new UnityEngine.Vector3(0, 0, -1.0f), acc);
		KeyManager.calibMatrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, quaternion, new UnityEngine.Vector3(1.0f, 1.0f, 1.0f)).inverse;
	}

	public static  UnityEngine.Vector3 FixAcceleration(UnityEngine.Vector3 acc)
	{
		// Applies rotation only, through MultiplyVector; call CalibratreAcc first so calibMatrix
		// holds a rotation.
		return KeyManager.calibMatrix.MultiplyVector(acc);
	}

	private static  void AddColliderListener(ColliderListener obj)
	{
		KeyManager._touchedColliders[KeyManager._touchedCollidersIndex] = obj;
		KeyManager._touchedCollidersIndex++;
		// When the count reaches the slot count, the array grows by five and is copied: the fifth
		// add into five slots makes a ten-slot array holding all five.
		if (KeyManager._touchedCollidersIndex >= UnityScript.Lang.Extensions.get_length(KeyManager._touchedColliders))
		{
			ColliderListener[] tabTmp = new ColliderListener[UnityScript.Lang.Extensions.get_length(KeyManager._touchedColliders) + 5];
			int i = 0;
			do
			{
				tabTmp[i] = KeyManager._touchedColliders[i];
				i++;
			}
			while (i < UnityScript.Lang.Extensions.get_length(KeyManager._touchedColliders));
			KeyManager._touchedColliders = tabTmp;
		}
	}

	private static  void RemoveColliderListener(ColliderListener obj)
	{
		bool toDecal = false;
		int i = 0;
		// Finds obj, then shifts each later entry one slot left. With [A,B,C,null,null], removing
		// B gives [A,C,null,null,null] and the count drops from 3 to 2. An absent obj leaves
		// everything unchanged.
		while (i < UnityScript.Lang.Extensions.get_length(KeyManager._touchedColliders) - 1)
		{
			if (toDecal == false && KeyManager._touchedColliders[i] == obj)
			{
				toDecal = true;
			}
			if (toDecal)
			{
				KeyManager._touchedColliders[i] = KeyManager._touchedColliders[i + 1];
			}
			i++;
		}
		if (toDecal)
		{
			KeyManager._touchedColliders[i] = null;
			KeyManager._touchedCollidersIndex--;
		}
	}

	public static  bool isInit
	{
		get
		{
			return KeyManager._isInit;
		}
	}

	public static  Point myLocalToMain(MovieClip mc, Point p)
	{
		return mc.localToGlobal(p);
	}

	public static  float accY()
	{
		// Raw accelerometer y, not passed through the calibration matrix.
		return UnityEngine.Input.acceleration.y;
	}
}
