// Stand-in written for this project: the Boo runtime helper that the app's scripts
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
	}
}
