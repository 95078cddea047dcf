// Stand-in for the framework's 2D matrix (bririlin.unity.ui.Matrix) that Graphics.PushMatrix takes.
namespace bririlin.unity.ui
{
	public class Matrix
	{
		private float a_ = 1, b_, c_, d_ = 1, tx_, ty_;

		public static Matrix Identity()
		{
			return new Matrix();
		}

		/// <summary>点 (cx, cy) を中心に拡大縮小する行列</summary>
		public static Matrix Scale(float sx, float sy, float cx, float cy)
		{
			Matrix m = new Matrix();
			m.a_ = sx;
			m.d_ = sy;
			m.tx_ = cx - cx * sx;
			m.ty_ = cy - cy * sy;
			return m;
		}

		/// <summary>this * m（m を先に当てる）</summary>
		public Matrix Multiply(Matrix m)
		{
			Matrix r = new Matrix();
			r.a_ = a_ * m.a_ + c_ * m.b_;
			r.b_ = b_ * m.a_ + d_ * m.b_;
			r.c_ = a_ * m.c_ + c_ * m.d_;
			r.d_ = b_ * m.c_ + d_ * m.d_;
			r.tx_ = a_ * m.tx_ + c_ * m.ty_ + tx_;
			r.ty_ = b_ * m.tx_ + d_ * m.ty_ + ty_;
			return r;
		}

		public void Apply(ref float x, ref float y)
		{
			float nx = a_ * x + c_ * y + tx_;
			float ny = b_ * x + d_ * y + ty_;
			x = nx;
			y = ny;
		}

		public void ApplyInverse(ref float x, ref float y)
		{
			float det = a_ * d_ - b_ * c_;
			if (det == 0)
			{
				return;
			}
			float px = x - tx_;
			float py = y - ty_;
			x = (d_ * px - c_ * py) / det;
			y = (-b_ * px + a_ * py) / det;
		}
	}
}
