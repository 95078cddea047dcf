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

		/// <summary>端末側：利用者が text を打ち終えた（最大文字数で切る）</summary>
		public void Enter(string text)
		{
			lock (typeof(MainPanel))
			{
				if (pending_ == this)
				{
					pending_ = null;
				}
			}
			if (text.Length > maxLength_)
			{
				text = text.Substring(0, maxLength_);
			}
			onFinish_(text);
		}
	}
}
