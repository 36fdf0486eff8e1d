// Stand-in written for this project: the UnityScript built-in that the app's scripts call
// (parseInt), so src/ compiles and runs on .NET.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The whole number written in the string.</summary>
		public static int parseInt(string value)
		{
			return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
