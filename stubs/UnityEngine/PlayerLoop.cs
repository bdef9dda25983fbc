// Stand-in for Unity's player loop and UnityEngine Time: runs the MonoBehaviour messages, coroutines and deferred destroys one frame at a time for a host; not a rebuild.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static int frameCount { get; internal set; }
		/// <summary>
		/// A fixed 1/60 second per frame, and time is frameCount times that, unlike Unity, which
		/// measures real elapsed time.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return frameCount / 60f; } }
	}

	public static class PlayerLoop
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal static List<Object> pending = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

		public static IEnumerable<GameObject> objects { get { return live.ToArray(); } }

		public static void Reset()
		{
			foreach (GameObject g in live.ToArray()) Object.DestroyImmediate(g);
			pending.Clear();
			routines.Clear();
			Resources.registry.Clear();
			Input.Clear();
			Input.acceleration = Input.mousePosition = Vector3.zero;
			Time.frameCount = 0;
			Application.sceneLoader = null;
			Application.quitRequested = false;
			Camera.current = null;
			PlayerPrefs.Clear();
		}

		public static void Tick()
		{
			StartPass();
			// Only Update is sent each frame, unlike Unity, which also sends FixedUpdate,
			// LateUpdate and other messages.
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "Update");
			StartPass();
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.owner == null) routines.Remove(c);
				else if (Time.frameCount > c.frame && Time.time >= c.until && !c.Step()) routines.Remove(c);
			}
			foreach (Object o in pending.ToArray()) Object.DestroyImmediate(o);
			pending.Clear();
			foreach (GameObject g in live.ToArray())
				foreach (AudioSource a in g.components.OfType<AudioSource>().ToArray()) a.Advance(Time.deltaTime);
			Time.frameCount++;
			Input.Clear();
		}

		public static void Broadcast(string message, params object[] args)
		{
			foreach (GameObject g in live.ToArray())
				foreach (Component k in g.components.ToArray())
					if (!k.destroyed) Send(k, message, args);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return live.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.active && !b.gameObject.destroyed; }

		static void StartPass()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
			}
		}

		internal static object Send(Component target, string message, params object[] args)
		{
			Type t = target.GetType();
			MethodInfo m;
			if (!messages.TryGetValue((t, message, args.Length), out m))
			{
				for (Type s = t; m == null && s != null; s = s.BaseType)
					m = s.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				messages[(t, message, args.Length)] = m;
			}
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
