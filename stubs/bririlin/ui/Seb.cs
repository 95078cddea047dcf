// Stand-in for the framework's sprite sheet animation (bririlin.unity.ui.Seb): frames of sprites over a bank's images.
namespace bririlin.unity.ui
{
	public class Seb
	{
		// スプライト1個 = { 予備, 画像番号, 切り出しX, 切り出しY, 幅, 高さ, 描画オフセットX, 描画オフセットY }
		private readonly int[][][] frames_;
		private readonly int[] bound_;
		private int frame_;

		/// <summary>frames 枚のフレームを持ち、どれも画像 image の (0,0) から width×height を切り出す1スプライト</summary>
		public Seb(int width, int height, int frames, int image)
		{
			frames_ = new int[frames][][];
			for (int i = 0; i < frames; i++)
			{
				frames_[i] = new int[][] { new int[] { 0, image, 0, 0, width, height, 0, 0 } };
			}
			bound_ = new int[] { 0, 0, width, height };
		}

		/// <summary>アニメを1フレーム進める</summary>
		public void Frame()
		{
			frame_ = (frame_ + 1) % frames_.Length;
		}

		public int[][] GetSprites(int frame)
		{
			return frames_[frame];
		}

		public int[] GetSprite(int frame, int index)
		{
			return frames_[frame][index];
		}

		/// <summary>{ 左, 上, 右, 下 }</summary>
		public int[] GetBoundingRect()
		{
			return bound_;
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] images, int frame, int option)
		{
			foreach (int[] s in frames_[frame])
			{
				g.DrawImage(images[s[1]], x + s[6], y + s[7], s[2], s[3], s[4], s[5]);
			}
		}

		/// <summary>いまのアニメフレームを描く</summary>
		public void Draw(Graphics g, float x, float y, Image[] images, int option)
		{
			DrawFrame(g, x, y, images, frame_, option);
		}
	}
}
