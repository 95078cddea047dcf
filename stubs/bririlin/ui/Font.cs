// Stand-in for the framework's font (bririlin.unity.ui.Font): size and string widths.
namespace bririlin.unity.ui
{
	public class Font
	{
		private int size_ = 12;

		public int GetSize()
		{
			return size_;
		}

		public void SetSize(int size, bool keep)
		{
			size_ = size;
		}

		/// <summary>半角（ASCII・半角ｶﾅ）は半分、全角は1文字分</summary>
		public float StringWidthF(string text)
		{
			if (text == null)
			{
				return 0;
			}
			float w = 0;
			foreach (char c in text)
			{
				w += (c < 0x80 || (0xff61 <= c && c <= 0xff9f)) ? size_ / 2f : size_;
			}
			return w;
		}

		public int StringWidth(string text)
		{
			return (int)StringWidthF(text);
		}
	}
}
