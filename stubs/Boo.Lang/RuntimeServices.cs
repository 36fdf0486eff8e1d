// Stand-in written for this project: the two Boo runtime helpers that the app's scripts
// (converted from Boo/UnityScript) call, so src/ compiles and runs on .NET.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>A new array of elementType holding a's items, then b's (a null array counts as empty).</summary>
		public static Array AddArrays(Type elementType, Array a, Array b)
		{
			int lengthA = a == null ? 0 : a.Length;
			int lengthB = b == null ? 0 : b.Length;
			Array result = Array.CreateInstance(elementType, lengthA + lengthB);
			if (lengthA > 0) Array.Copy(a, 0, result, 0, lengthA);
			if (lengthB > 0) Array.Copy(b, 0, result, lengthA, lengthB);
			return result;
		}

		/// <summary>Boo's truth: null and false are false, a number is true when not zero, anything else true.</summary>
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (IsNumber(value)) return Convert.ToDouble(value) != 0.0;
			return true;
		}

		private static bool IsInteger(object value)
		{
			return value is sbyte || value is byte || value is short || value is ushort
				|| value is int || value is uint || value is long || value is ulong;
		}

		private static bool IsNumber(object value)
		{
			return IsInteger(value) || value is float || value is double || value is decimal;
		}
	}
}
