// Stand-in for Unity's UnityEngine Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject, Transform and yield instructions: plain state for the game to run without Unity; not a rebuild.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = (object)x == null || x.destroyed, yn = (object)y == null || y.destroyed;
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o == null ? destroyed : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject;
			// A Component original gets a shallow copy that still points to the same GameObject,
			// unlike Unity, which clones the component's whole GameObject and returns the matching
			// component of the copy.
			if ((object)g == null) return (Object)original.MemberwiseClone();
			GameObject c = new GameObject(g.name + "(Clone)") { active = g.active, layer = g.layer, tag = g.tag };
			for (int i = 1; i < g.components.Count; i++)
				c.components.Add((Component)Activator.CreateInstance(g.components[i].GetType(), true));
			for (int i = 0; i < g.components.Count; i++)
			{
				Component from = g.components[i], to = c.components[i];
				// Only public fields are copied, and arrays only shallowly, unlike Unity, which
				// also copies private [SerializeField] fields and deep-copies serialized data.
				foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					object v = f.GetValue(from);
					if (ReferenceEquals(v, g)) v = c;
					else if (v is Component k && ReferenceEquals(k.gameObject, g)) v = c.components[g.components.IndexOf(k)];
					else if (v is Array a) v = a.Clone();
					f.SetValue(to, v);
				}
				to.gameObject = c;
			}
			// Awake is sent even if the clone is inactive, unlike Unity, which waits until the
			// object becomes active.
			for (int i = 1; i < c.components.Count; i++) PlayerLoop.Send(c.components[i], "Awake");
			return c;
		}

		public static void Destroy(Object obj) { PlayerLoop.pending.Add(obj); }

		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (Component k in g.components) k.destroyed = true;
				PlayerLoop.live.Remove(g);
			}
			else if (obj is Component k) k.gameObject.components.Remove(k);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component).gameObject;
			g.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			PlayerLoop.live.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }

		public Component AddComponent(Type componentType)
		{
			Component k = (Component)Activator.CreateInstance(componentType, true);
			k.gameObject = this;
			components.Add(k);
			PlayerLoop.Send(k, "Awake");
			return k;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component k in components) if (type.IsInstanceOfType(k)) return k;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.GetComponent(typeof(GUIText)) as GUIText; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// localPosition is the same field as position because this stub has no parenting; in Unity
		/// the two differ under a parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			if (c.Step()) PlayerLoop.routines.Add(c);
			return c;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int frame;
		internal float until;

		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			frame = Time.frameCount;
			WaitForSeconds w = routine.Current as WaitForSeconds;
			until = w != null ? Time.time + w.seconds : 0;
			return true;
		}
	}
}
