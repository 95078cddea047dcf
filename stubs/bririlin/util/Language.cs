// Stand-in for bririlin's Language: the language is Japanese, so texts are returned as they are.
namespace bririlin.unity.util
{
	public static class Language
	{
		public static bool Japanese()
		{
			return true;
		}

		public static bool English()
		{
			return false;
		}

		public static string GetLanguageCode()
		{
			return "ja-JP";
		}

		public static string TranslateText(string text, bool main)
		{
			return text;
		}

		// 翻訳して <0>,<1>.. に arg（タブ区切り）を入れる
		public static string LT(string text, string arg)
		{
			return StringUtil.Replace(TranslateText(text, true), arg);
		}
	}
}
