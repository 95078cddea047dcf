// Stand-in for the framework's image (bririlin.unity.ui.Image): a blank placeholder that has a size.
namespace bririlin.unity.ui
{
	public class Image
	{
		public enum Format
		{
			RGB24,
		}

		public enum Filter
		{
			Default,
			Point,
		}

		private readonly int width_;
		private readonly int height_;
		private Graphics graphics_;
		private int transparentColor_;
		private bool transparentEnabled_;
		private bool disposed_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public static Image CreateImage(int width, int height, Format format, Filter filter)
		{
			return new Image(width, height);
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public Graphics GetGraphics()
		{
			if (graphics_ == null)
			{
				graphics_ = new Graphics(width_, height_);
			}
			return graphics_;
		}

		public void SetTransparentColor(int color)
		{
			transparentColor_ = color;
		}

		public void SetTransparentEnabled(bool enabled)
		{
			transparentEnabled_ = enabled;
		}

		public void Dispose()
		{
			disposed_ = true;
		}
	}
}
