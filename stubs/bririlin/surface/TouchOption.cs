// Stand-in for the framework's touch area options (bririlin.unity.surface.TouchOption): margins, flags, drag range.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		private int type_;
		private int[] margin_ = new int[4];
		private int flag_;
		private int extendValues_;
		private int[] drag_;
		private int[] values_;

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int type)
		{
			TouchOption o = new TouchOption();
			o.type_ = type;
			return o;
		}

		/// <summary>値の列を持たせる（スクロールバーなら 段数, 1ページの段数, 値の種類）</summary>
		public static TouchOption Create(int[] values)
		{
			TouchOption o = new TouchOption();
			o.values_ = values;
			return o;
		}

		/// <summary>ドラッグで値を変える領域（x, y, 幅, 高さ, 段数, 初めの段）</summary>
		public static TouchOption Drag(int x, int y, int w, int h, int steps, int start)
		{
			TouchOption o = new TouchOption();
			o.drag_ = new int[] { x, y, w, h, steps, start };
			return o;
		}

		/// <summary>タッチ領域を左・右・上・下に広げる</summary>
		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin_ = new int[] { left, right, top, bottom };
			return this;
		}

		public TouchOption Flag(int flag)
		{
			flag_ = flag;
			return this;
		}

		public TouchOption ExtendValues(int values)
		{
			extendValues_ = values;
			return this;
		}
	}
}
