// Stand-in for the framework's speech balloon (bririlin.unity.ui.Balloon): draws its text at a point.
namespace bririlin.unity.ui
{
	public class Balloon
	{
		private readonly string text_;
		private readonly int color_;

		public int TextColor;

		public Balloon(string text, int color)
		{
			text_ = text;
			color_ = color;
			TextColor = Graphics.GetColorOfRGB(0, 0, 0);
		}

		public void Draw(Graphics g, float x, float y)
		{
			g.SetColor(color_);
			g.FillRect(x, y, g.GetFont().StringWidth(text_) + 8, g.GetFont().GetSize() + 6);
			g.SetColor(TextColor);
			g.DrawString(text_, x + 4, y + 3);
		}
	}
}
