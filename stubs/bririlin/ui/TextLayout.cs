// Stand-in for the framework's text box (bririlin.unity.ui.TextLayout): wraps text in a box and shows it letter by letter.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private static readonly Regex TAG = new Regex("<co=[0-9A-Fa-f]*>|</co>|<po=[a-z]*>");

		private readonly bool wrap_;
		private readonly bool flushed_;
		private float width_ = 240;
		private float height_ = 240;
		private int speed_;
		private int color_ = Graphics.GetColorOfRGB(0, 0, 0);
		private int lineSpace_;
		private int anchor_ = Graphics.LEFT;
		private string text_ = string.Empty;
		private List<string> lines_ = new List<string>();
		private int fontSize_ = 12;
		/// <summary>表示済みの文字数（千分率）</summary>
		private long shown1000_;
		private bool flush_;

		public TextLayout() : this(true, false)
		{
		}

		/// <param name="wrap">幅で折り返す</param>
		/// <param name="flushed">はじめから全部表示する</param>
		public TextLayout(bool wrap, bool flushed)
		{
			wrap_ = wrap;
			flushed_ = flushed;
		}

		public void SetSize(float width, float height)
		{
			width_ = width;
			height_ = height;
			Layout(null);
		}

		/// <summary>1フレームに表示する文字数の千倍</summary>
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetAnchor(int anchor)
		{
			anchor_ = anchor;
		}

		public void SetText(string text)
		{
			text_ = text ?? string.Empty;
			shown1000_ = 0;
			flush_ = flushed_;
			Layout(null);
		}

		/// <summary>残りを全部表示する</summary>
		public void Flush()
		{
			flush_ = true;
		}

		public int GetHeight()
		{
			return lines_.Count * (fontSize_ + lineSpace_);
		}

		private void Layout(Font font)
		{
			if (font == null)
			{
				font = new Font();
				font.SetSize(fontSize_, true);
			}
			fontSize_ = font.GetSize();
			lines_ = new List<string>();
			string plain = text_.Replace("<br>", "\n");
			foreach (string para in plain.Split('\n'))
			{
				string line = string.Empty;
				int i = 0;
				while (i < para.Length)
				{
					Match m = TAG.Match(para, i);
					if (m.Success && m.Index == i)
					{
						line += m.Value;
						i += m.Length;
						continue;
					}
					string next = line + para[i];
					if (wrap_ && line.Length > 0 && font.StringWidthF(TAG.Replace(next, string.Empty)) > width_)
					{
						lines_.Add(line);
						line = string.Empty;
						continue;
					}
					line = next;
					i++;
				}
				lines_.Add(line);
			}
		}

		/// <summary>文字列を箱 (x, y, w, h) に折り返してすぐ全部描く</summary>
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int lineSpace, int anchor)
		{
			TextLayout t = new TextLayout(true, true);
			t.SetSize(w, h);
			t.SetColor(color);
			t.SetLineSpace(lineSpace);
			t.SetAnchor(anchor);
			t.SetText(text);
			t.Draw(g, x, y);
		}

		public void Draw(Graphics g, float x, float y)
		{
			Draw(g, x, y, 0);
		}

		/// <summary>offset ドット上へ送った位置から、箱の高さの分だけ描く</summary>
		public void Draw(Graphics g, float x, float y, int offset)
		{
			if (g.GetFont().GetSize() != fontSize_)
			{
				Layout(g.GetFont());
			}
			if (!flush_)
			{
				shown1000_ += speed_;
			}
			int total = 0;
			foreach (string l in lines_)
			{
				total += TAG.Replace(l, string.Empty).Length;
			}
			if (flush_ || speed_ <= 0 || shown1000_ / 1000 >= total)
			{
				flush_ = true;
			}
			long rest = flush_ ? long.MaxValue : shown1000_ / 1000;
			int color = color_;
			int lineH = fontSize_ + lineSpace_;
			for (int i = 0; i < lines_.Count && rest > 0; i++)
			{
				string plain = TAG.Replace(lines_[i], string.Empty);
				if (plain.Length > rest)
				{
					plain = plain.Substring(0, (int)rest);
				}
				rest -= plain.Length;
				int ly = i * lineH - offset;
				if (ly < 0 || ly + fontSize_ > height_)
				{
					continue;
				}
				g.SetColor(color);
				float lx = x;
				if ((anchor_ & Graphics.HCENTER) != 0)
				{
					lx = x + width_ / 2;
				}
				else if ((anchor_ & Graphics.RIGHT) != 0)
				{
					lx = x + width_;
				}
				g.DrawString(plain, lx, y + ly, anchor_);
			}
		}
	}
}
