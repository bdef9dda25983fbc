// Stand-in for the Boo runtime's RuntimeServices and ICoercible, as Unity's UnityScript code calls them.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public interface ICoercible
	{
		object Coerce(Type toType);
	}

	public static class RuntimeServices
	{
		static bool IsNumber(object o)
		{
			return o is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
		}

		static object Number(object o)
		{
			if (!(o is string s)) return o;
			return bool.TryParse(s, out bool b) ? b : double.Parse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			if (lhs is System.Array a && rhs is System.Array b) return op_Equality(a, b);
			return lhs.Equals(rhs) || rhs.Equals(lhs);
		}

		public static bool op_Equality(System.Array lhs, System.Array rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null || rhs == null || lhs.Length != rhs.Length) return false;
			for (int i = 0; i < lhs.Length; i++)
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
			return true;
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			if (IsNumber(value)) return Convert.ToDouble(value) != 0;
			return true;
		}

		public static bool UnboxBoolean(object value)
		{
			return value is bool b ? b : Convert.ToBoolean(Number(value), CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value)
		{
			return value is float f ? f : Convert.ToSingle(Number(value), CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value)
		{
			return value is int i ? i : Convert.ToInt32(Number(value), CultureInfo.InvariantCulture);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is ICoercible c) return c.Coerce(toType);
			TypeCode t = Type.GetTypeCode(toType);
			if (IsNumber(value) && !toType.IsEnum && t >= TypeCode.SByte && t <= TypeCode.Decimal)
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			return value;
		}

		public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }
		public static string op_Addition(string lhs, object rhs) { return string.Concat(lhs, rhs); }
		public static string op_Addition(object lhs, string rhs) { return string.Concat(lhs, rhs); }
	}
}
