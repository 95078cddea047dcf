// Stand-in for bririlin's StringUtil: splitting, <n> argument filling and table loading.
using System.Collections.Generic;
using java.io;
using java.lang;

namespace bririlin.unity.util
{
	public static class StringUtil
	{
		// 区切り文字列で分割する（空の項目も残す）
		public static string[] Split(string src, string delim)
		{
			return Split(src, delim, false, false, false);
		}

		// trim: 各項目の前後の空白を除く / skipEmpty: 空の項目を除く / ignoreCase: 区切りの大文字小文字を区別しない
		public static string[] Split(string src, string delim, bool trim, bool skipEmpty, bool ignoreCase)
		{
			System.StringComparison comparison = ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal;
			List<string> list = new List<string>();
			int start = 0;
			int index;
			while (true)
			{
				index = src.IndexOf(delim, start, comparison);
				string item = index < 0 ? src.Substring(start) : src.Substring(start, index - start);
				if (trim) item = item.Trim();
				if (!skipEmpty || item.Length > 0) list.Add(item);
				if (index < 0) break;
				start = index + delim.Length;
			}
			return list.ToArray();
		}

		public static int[] SplitIntegers(string src, string delim)
		{
			string[] strs = Split(src, delim);
			int[] ints = new int[strs.Length];
			for (int i = 0; i < strs.Length; i++)
			{
				ints[i] = JInteger.ParseInt(strs[i]);
			}
			return ints;
		}

		// arg をタブで区切り、n 番目を <n> に入れる（arg が null ならそのまま）
		public static string Replace(string text, string arg)
		{
			if (arg == null) return text;
			string[] args = Split(arg, "\t");
			for (int i = 0; i < args.Length; i++)
			{
				text = Replace(text, "<" + i + ">", args[i]);
			}
			return text;
		}

		public static string Replace(string text, string oldStr, string newStr)
		{
			return text.Replace(oldStr, newStr);
		}

		// len 桁に満たない分を左に空白で埋める
		public static string FormatString(string str, int len)
		{
			return FormatString(str, len, ' ');
		}

		public static string FormatString(string str, int len, char padding)
		{
			return str.PadLeft(len, padding);
		}

		// jar 内のテキストを 1 行 1 件で読む（空行は除く）
		public static string[] LoadStringArray(JarInflater jar, string name)
		{
			InputStream stream = jar.GetInputStream(name);
			string text;
			try
			{
				text = JString.New(StreamUtil.Read(stream));
			}
			finally
			{
				stream.Close();
			}
			List<string> lines = new List<string>();
			foreach (string line in Split(text.Replace("\r", string.Empty), "\n"))
			{
				if (line.Length > 0) lines.Add(line);
			}
			return lines.ToArray();
		}
	}
}
