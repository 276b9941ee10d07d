// Stand-in for the Java runtime port's java.lang.StringEx: Java String methods on .NET strings.
namespace java.lang
{
	public static class StringEx
	{
		public static char CharAt(string s, int index)
		{
			return s[index];
		}

		public static int Length(string s)
		{
			return s.Length;
		}

		// substring(begin, end): end is an index, not a length
		public static string SubstringJ(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		public static string SubstringJ(string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string ToUpperCase(string s)
		{
			return s.ToUpperInvariant();
		}
	}
}
