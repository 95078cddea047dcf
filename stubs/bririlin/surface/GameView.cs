// Stand-in for the framework's game view (surface.GameView): the game's screen size and the touch areas of the frame.
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface
{
	public class GameView
	{
		/// <summary>タッチ領域1つ（画面座標）</summary>
		public class Touch
		{
			public int type_;
			public float x_, y_, w_, h_;
			public int value_;
			public TouchOption option_;
		}

		private static GameView instance_;

		private readonly List<Touch> touches_ = new List<Touch>();

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return 240;
		}

		public int GetGameHeight()
		{
			return 240;
		}

		/// <summary>横のソフトキー欄の幅（この画面にはない）</summary>
		public int GetSideSoftWidth()
		{
			return 0;
		}

		/// <summary>タッチ領域を空にする（エンジンはフレームの描画の前に）</summary>
		public void ClearTouchComponent()
		{
			lock (touches_)
			{
				touches_.Clear();
			}
		}

		private static void Add(int type, float x, float y, float w, float h, int value, TouchOption option)
		{
			GameView v = GetInstance();
			lock (v.touches_)
			{
				v.touches_.Add(new Touch { type_ = type, x_ = x, y_ = y, w_ = w, h_ = h, value_ = value, option_ = option });
			}
		}

		public static void AddTouch(Graphics g, int type, float x, float y, float w, float h, int value, TouchOption option)
		{
			Add(type, x + g.GetOriginX(), y + g.GetOriginY(), w, h, value, option);
		}

		public static void AddTouch(Graphics g, int type, float x, float y, float w, float h, int value)
		{
			AddTouch(g, type, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int type, float x, float y, float w, float h)
		{
			AddTouch(g, type, x, y, w, h, 0, null);
		}

		/// <summary>seb の frame の外接矩形をタッチ領域にする</summary>
		public static void AddTouch(Graphics g, int type, float x, float y, Seb seb, int frame, int value, TouchOption option)
		{
			int[] r = seb.GetBoundingRect();
			AddTouch(g, type, x + r[0], y + r[1], r[2] - r[0], r[3] - r[1], value, option);
		}

		public static void AddTouch(Graphics g, int type, float x, float y, Seb seb, int frame, int value)
		{
			AddTouch(g, type, x, y, seb, frame, value, null);
		}

		/// <summary>画面全体のタッチ</summary>
		public static void AddTouch(int type, int value, TouchOption option)
		{
			Add(type, 0, 0, GetInstance().GetGameWidth(), GetInstance().GetGameHeight(), value, option);
		}

		public static void AddTouch(int type, TouchOption option)
		{
			AddTouch(type, 0, option);
		}

		public static void AddTouch(int type)
		{
			AddTouch(type, 0, null);
		}
	}
}
