/*
 * Error screen that fills the view black and prints an exception's text in white, one line per
 * newline at 14 px spacing. Trailing whitespace such as carriage returns is trimmed, and a select
 * press pops the screen.
 */
using System;
using bririlin.unity.ui;

namespace form
{
	/* エラー内容の表示画面（起動エラー時に#キーを押していると出る） */
	public class SpForm : MyFormBase {
		Exception e_;

		public SpForm(Exception e) : base(main.AppData.FORMID_TEST) {
			e_ = e;
		}

		public override bool Update() {
			base.Update();
			if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) {
				return formMan_.Pop();
			}
			return true;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			string text = (e_ == null) ? "no exception" : e_.ToString();
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++) {
				g.DrawString(lines[i].TrimEnd(), 2, 2 + i * 14);
			}
		}
	}
}
