// Stand-in for UnityScript's runtime helpers (Extensions, UnityBuiltins, UnityRuntimeServices) as Unity's UnityScript code calls them.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(string value) { return float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture); }
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator EmptyEnumerator { get { return System.Array.Empty<object>().GetEnumerator(); } }

		public static Type GetTypeOf(object o) { return o == null ? null : o.GetType(); }
	}
}
