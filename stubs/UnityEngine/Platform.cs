// Stand-in for Unity's UnityEngine Application, Screen, Input, Touch, KeyCode, platform enums, iPhoneSettings, Debug, PlayerPrefs, Resources and Event: plain state a host sets and reads; not a rebuild.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPhone4, iPhone4S, iPodTouch4Gen }

	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation { get; set; }
		public static iPhoneNetworkReachability internetReachability { get; set; } = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = -1;
		public static Action<int> sceneLoader;
		public static bool quitRequested;

		public static void LoadLevel(int index)
		{
			foreach (GameObject g in PlayerLoop.live.ToArray()) if (!g.keep) Object.DestroyImmediate(g);
			if (sceneLoader != null) sceneLoader(index);
		}

		/// <summary>
		/// Only prints the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
		/// <summary>
		/// Only sets a flag and prints, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; Console.WriteLine("quit"); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; fingerId = 0; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278 }

	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }

		internal static void Clear()
		{
			touches = new Touch[0];
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string _path;

		public static string path
		{
			get { return _path; }
			set
			{
				_path = value;
				values.Clear();
				if (value == null || !File.Exists(value)) return;
				foreach (string line in File.ReadAllLines(value))
				{
					int tab = line.IndexOf('\t');
					if (tab >= 0) values[Regex.Unescape(line.Substring(0, tab))] = Regex.Unescape(line.Substring(tab + 1));
				}
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		/// <summary>
		/// Each set or delete rewrites the whole file at once, unlike Unity, which keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }

		public static void Save()
		{
			if (_path != null) File.WriteAllLines(_path, values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		internal static void Clear() { _path = null; values.Clear(); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Func<Object>> registry = new Dictionary<string, Func<Object>>();

		public static void Register(string path, Func<Object> factory) { registry[path] = factory; }

		public static Object Load(string path)
		{
			Func<Object> factory;
			if (!registry.TryGetValue(path, out factory)) return null;
			// Loads from registered factories, not a Resources folder. GameObjects the factory
			// creates are cut from the live list, so, like assets Unity loads, they get no frame
			// messages until instantiated.
			int n = PlayerLoop.live.Count;
			Object o = factory();
			PlayerLoop.live.RemoveRange(n, PlayerLoop.live.Count - n);
			return o;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		/// <summary>
		/// Does nothing, unlike Unity, which frees the asset.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class Event
	{
	}
}
