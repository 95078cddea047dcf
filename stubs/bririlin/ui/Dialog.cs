// Stand-in for the device's modal dialog (bririlin.unity.ui.Dialog): records what it shows and answers at once.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Dialog
	{
		public const int DIALOG_YESNO = 3;
		public const int BUTTON_OK = 1;
		public const int BUTTON_NO = 8;

		private static readonly List<string> shown_ = new List<string>();

		private readonly int type_;
		private readonly string title_;
		private string text_ = string.Empty;

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		/// <summary>表示する。端末の利用者は既定のボタン（OK、はい／いいえなら いいえ）を押す</summary>
		public int Show()
		{
			lock (shown_)
			{
				shown_.Add(title_ + ": " + text_);
			}
			return type_ == DIALOG_YESNO ? BUTTON_NO : BUTTON_OK;
		}

		/// <summary>これまでに表示されたダイアログ（「題: 本文」）</summary>
		public static List<string> GetShown()
		{
			lock (shown_)
			{
				return new List<string>(shown_);
			}
		}
	}
}
