// Stand-in for the framework's renderer (bririlin.unity.ui.Graphics): keeps state and records what is drawn.
using System;
using System.Collections.Generic;
using bririlin.unity.graphics;

namespace bririlin.unity.ui
{
	public class Graphics
	{
		public const int LEFT = 1;
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;

		private static bool autoTextLayout_;

		/// <summary>描かれた文字列（画面座標）</summary>
		public class DrawnString
		{
			public string text_;
			public int x_;
			public int y_;
			public int anchor_;
			public int color_;
		}

		private readonly int width_;
		private readonly int height_;
		private int color_ = unchecked((int)0xff000000);
		private int originX_;
		private int originY_;
		private float[] clip_;
		private readonly Stack<float[]> clips_ = new Stack<float[]>();
		private Matrix matrix_ = Matrix.Identity();
		private readonly Stack<Matrix> matrices_ = new Stack<Matrix>();
		private readonly Stack<int[]> localOrigins_ = new Stack<int[]>();
		private Font font_ = new Font();
		private int renderMode_;
		private int renderSrc_ = 255;
		private int renderDst_;
		private int flipMode_;
		private bool disposed_;
		private MeshManager meshManager_;

		private List<DrawnString> strings_ = new List<DrawnString>();
		private List<DrawnString> lastStrings_ = new List<DrawnString>();

		public Graphics(int width, int height)
		{
			width_ = width;
			height_ = height;
			clip_ = new float[] { 0, 0, width, height };
		}

		// ---- フレームの記録 ----

		/// <summary>1フレームの描画を始める：状態を戻して記録を空にする</summary>
		public void BeginFrame()
		{
			lock (this)
			{
				strings_ = new List<DrawnString>();
			}
			originX_ = 0;
			originY_ = 0;
			clips_.Clear();
			clip_ = new float[] { 0, 0, width_, height_ };
			matrices_.Clear();
			matrix_ = Matrix.Identity();
			localOrigins_.Clear();
			renderMode_ = 0;
			renderSrc_ = 255;
			renderDst_ = 0;
			flipMode_ = 0;
		}

		/// <summary>1フレームの描画を終える：記録を「最後の画面」にする</summary>
		public void EndFrame()
		{
			lock (this)
			{
				lastStrings_ = strings_;
				strings_ = new List<DrawnString>();
			}
		}

		/// <summary>最後の画面に描かれた文字列（上から下、左から右）</summary>
		public List<DrawnString> GetLastStrings()
		{
			List<DrawnString> list;
			lock (this)
			{
				list = new List<DrawnString>(lastStrings_);
			}
			list.Sort((a, b) => a.y_ != b.y_ ? a.y_.CompareTo(b.y_) : a.x_.CompareTo(b.x_));
			return list;
		}

		private void Record(string text, float x, float y, int anchor, int color)
		{
			if (disposed_ || string.IsNullOrEmpty(text))
			{
				return;
			}
			float sx = x + originX_;
			float sy = y + originY_;
			matrix_.Apply(ref sx, ref sy);
			int w = font_.StringWidth(text);
			if ((anchor & HCENTER) != 0)
			{
				sx -= w / 2;
			}
			else if ((anchor & RIGHT) != 0)
			{
				sx -= w;
			}
			// クリップ矩形の外なら見えない
			if (sx + w <= clip_[0] || sx >= clip_[0] + clip_[2] || sy + font_.GetSize() <= clip_[1] || sy >= clip_[1] + clip_[3])
			{
				return;
			}
			lock (this)
			{
				strings_.Add(new DrawnString { text_ = text, x_ = (int)sx, y_ = (int)sy, anchor_ = anchor, color_ = color });
			}
		}

		// ---- 状態 ----

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return unchecked((int)0xff000000) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		public static void SetAutoTextLayout(bool enable)
		{
			autoTextLayout_ = enable;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(Font unused)
		{
			return font_;
		}

		public void SetRenderMode(int mode, int src, int dst)
		{
			renderMode_ = mode;
			renderSrc_ = src;
			renderDst_ = dst;
		}

		public void SetFlipMode(int mode)
		{
			flipMode_ = mode;
		}

		/// <summary>クリップ矩形を今のものと重なる部分に狭める（push が真なら今の矩形を積んでから）</summary>
		public void ClipRect(float x, float y, float w, float h, bool push)
		{
			if (push)
			{
				clips_.Push(clip_);
			}
			float left = System.Math.Max(clip_[0], x + originX_);
			float top = System.Math.Max(clip_[1], y + originY_);
			float right = System.Math.Min(clip_[0] + clip_[2], x + originX_ + w);
			float bottom = System.Math.Min(clip_[1] + clip_[3], y + originY_ + h);
			clip_ = new float[] { left, top, System.Math.Max(0, right - left), System.Math.Max(0, bottom - top) };
		}

		public void ClipRect(float x, float y, float w, float h)
		{
			ClipRect(x, y, w, h, false);
		}

		public void PopClip()
		{
			clip_ = clips_.Count > 0 ? clips_.Pop() : new float[] { 0, 0, width_, height_ };
		}

		public void PushMatrix(Matrix m)
		{
			matrices_.Push(matrix_);
			matrix_ = matrix_.Multiply(m);
		}

		public void PopMatrix()
		{
			matrix_ = matrices_.Count > 0 ? matrices_.Pop() : Matrix.Identity();
		}

		/// <summary>画面上の点を今の行列のローカル座標に直し、原点をそこへ移す</summary>
		public void BeginLocalCoordination(ref int x, ref int y)
		{
			localOrigins_.Push(new int[] { originX_, originY_ });
			float fx = x;
			float fy = y;
			matrix_.ApplyInverse(ref fx, ref fy);
			x = (int)fx;
			y = (int)fy;
		}

		public void EndLocalCoordination()
		{
			if (localOrigins_.Count > 0)
			{
				int[] o = localOrigins_.Pop();
				originX_ = o[0];
				originY_ = o[1];
			}
		}

		public MeshManager GetMeshManager()
		{
			if (meshManager_ == null)
			{
				meshManager_ = new MeshManager();
			}
			return meshManager_;
		}

		public void Dispose(bool disposeImage)
		{
			disposed_ = true;
		}

		// ---- 描画（画像は空の置き換え、図形は文字を持たないので、記録するのは文字列だけ） ----

		public void DrawString(string text, float x, float y)
		{
			Record(text, x, y, LEFT, color_);
		}

		public void DrawString(string text, float x, float y, int anchor)
		{
			Record(text, x, y, anchor, color_);
		}

		/// <summary>数値を描く</summary>
		public void DrawString(int value, float x, float y, int anchor)
		{
			Record(value.ToString(), x, y, anchor, color_);
		}

		public void DrawString2(string text, float x, float y, int anchor)
		{
			// 色のタグは描かない
			Record(System.Text.RegularExpressions.Regex.Replace(text, "<co=[0-9A-Fa-f]*>|</co>", string.Empty), x, y, anchor, color_);
		}

		public void DrawStringBold(string text, float x, float y, int color)
		{
			Record(text, x, y, LEFT, color);
		}

		public void DrawImage(Image image, float x, float y)
		{
		}

		public void DrawImage(Image image, float x, float y, float sx, float sy, float sw, float sh)
		{
		}

		public void DrawScaledImage(Image image, float x, float y, float w, float h, float sx, float sy, float sw, float sh)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawRect(float x, float y, float w, float h)
		{
		}

		public void FillRect(float x, float y, float w, float h)
		{
		}

		public void DrawArc(float x, float y, float w, float h, int start, int angle, float width)
		{
		}

		public void FillArc(float x, float y, float w, float h, int start, int angle)
		{
		}
	}
}
