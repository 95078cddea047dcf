// Stand-in for java.lang.String's methods, as extension methods on string.
using System.Text;

namespace java.lang
{
	public static class StringEx
	{
		public static char CharAt(this string s, int index)
		{
			return s[index];
		}

		public static int Length(this string s)
		{
			return s.Length;
		}

		public static byte[] GetBytes(this string s)
		{
			return Encoding.UTF8.GetBytes(s);
		}

		// Java の substring(beginIndex)
		public static string SubstringJ(this string s, int beginIndex)
		{
			return s.Substring(beginIndex);
		}

		// Java の substring(beginIndex, endIndex)
		public static string SubstringJ(this string s, int beginIndex, int endIndex)
		{
			return s.Substring(beginIndex, endIndex - beginIndex);
		}
	}
}
