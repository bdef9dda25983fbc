// Stand-in for UnityScript's Array, the growable list Unity's UnityScript code uses.
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : CollectionBase, ICoercible
	{
		public Array() { }

		public Array(params object[] items)
		{
			if (items.Length == 1 && items[0] is IEnumerable e && !(items[0] is string))
				foreach (object o in e) InnerList.Add(o);
			else
				InnerList.AddRange(items);
		}

		public static implicit operator Array(System.Array a)
		{
			if (a == null) return null;
			Array r = new Array();
			r.InnerList.AddRange(a);
			return r;
		}

		public int length { get { return InnerList.Count; } }

		public object this[int index]
		{
			get { return InnerList[index]; }
			set
			{
				while (InnerList.Count <= index) InnerList.Add(null);
				InnerList[index] = value;
			}
		}

		public void Add(object value) { InnerList.Add(value); }

		public int push(object value) { InnerList.Add(value); return InnerList.Count; }
		public int Push(object value) { return push(value); }

		public object pop()
		{
			object o = InnerList[InnerList.Count - 1];
			InnerList.RemoveAt(InnerList.Count - 1);
			return o;
		}
		public object Pop() { return pop(); }

		public object shift()
		{
			object o = InnerList[0];
			InnerList.RemoveAt(0);
			return o;
		}
		public object Shift() { return shift(); }

		public int Unshift(object value, params object[] items)
		{
			InnerList.InsertRange(0, items);
			InnerList.Insert(0, value);
			return InnerList.Count;
		}

		public void splice(int index, int howmany, params object[] items)
		{
			InnerList.RemoveRange(index, Math.Min(howmany, InnerList.Count - index));
			InnerList.InsertRange(index, items);
		}

		public Array concat(ICollection value, params object[] items)
		{
			Array r = new Array();
			r.InnerList.AddRange(InnerList);
			r.InnerList.AddRange(value);
			foreach (object o in items)
			{
				if (o is ICollection c) r.InnerList.AddRange(c);
				else r.InnerList.Add(o);
			}
			return r;
		}

		public Array slice(int start)
		{
			if (start < 0) start = Math.Max(0, InnerList.Count + start);
			Array r = new Array();
			if (start < InnerList.Count) r.InnerList.AddRange(InnerList.GetRange(start, InnerList.Count - start));
			return r;
		}

		public Array reverse()
		{
			InnerList.Reverse();
			return this;
		}

		public string Join(string seperator) { return string.Join(seperator, InnerList.ToArray()); }

		public override string ToString() { return Join(","); }

		public System.Array ToBuiltin(Type type) { return InnerList.ToArray(type); }

		object ICoercible.Coerce(Type toType)
		{
			return toType.IsArray ? (object)ToBuiltin(toType.GetElementType()) : this;
		}
	}
}
