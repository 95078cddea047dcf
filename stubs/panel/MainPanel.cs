// Stand-in for the platform's text-input panel (panel.MainPanel): waits for the user's typed text, then calls back.
using bririlin.unity.ui;

namespace panel
{
	public class MainPanel
	{
		/// <summary>入力が終わったときに呼ばれる（打たれた文字列）</summary>
		public delegate void OnFinishMethod(string text);

		private static MainPanel pending_;

		private readonly string title_;
		private readonly string text_;
		private readonly int maxLength_;
		private OnFinishMethod onFinish_;

		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text;
			maxLength_ = maxLength;
		}

		/// <summary>パネルを出す：利用者が打ち終えるまで入力待ちになる</summary>
		public void Show(Canvas canvas, OnFinishMethod onFinish)
		{
			onFinish_ = onFinish;
			lock (typeof(MainPanel))
			{
				pending_ = this;
			}
		}

		/// <summary>入力待ちのパネル（なければ null）</summary>
		public static MainPanel GetPending()
		{
			lock (typeof(MainPanel))
			{
				return pending_;
			}
		}

		public string GetTitle()
		{
			return title_;
		}

		public string GetText()
		{
			return text_;
		}

		/// <summary>端末側：利用者が text を打ち終えた（最大長で切る。半角1・全角2と数える）</summary>
		public void Enter(string text)
		{
			lock (typeof(MainPanel))
			{
				if (pending_ == this)
				{
					pending_ = null;
				}
			}
			int len = 0;
			int i = 0;
			for (; i < text.Length; i++)
			{
				char c = text[i];
				len += (c < 0x80 || (0xff61 <= c && c <= 0xff9f)) ? 1 : 2;
				if (len > maxLength_)
				{
					break;
				}
			}
			onFinish_(text.Substring(0, i));
		}
	}
}
