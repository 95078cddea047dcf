namespace game
{
	/// <summary>
	/// ゲーム共通の計算
	/// </summary>
	public class GameUtil
	{
		private static System.Random random_ = new System.Random();

		/// <summary>
		/// 0 から max-1 までの乱数
		/// </summary>
		public static int Random(int max)
		{
			if (max <= 0) return 0;
			return random_.Next(max);
		}

		/// <summary>
		/// value を min～max から out_min～out_max へ比率変換する
		/// </summary>
		/// <param name="flg_clamp">true なら範囲外の値を端に丸める</param>
		public static int RateConvert(int value, int min, int max, int out_min, int out_max, bool flg_clamp)
		{
			if (max == min) return out_min;
			if (flg_clamp)
			{
				if (min < max)
				{
					if (value < min) value = min;
					if (value > max) value = max;
				}
				else
				{
					if (value > min) value = min;
					if (value < max) value = max;
				}
			}
			return (int)(out_min + (long)(value - min) * (out_max - out_min) / (max - min));
		}

		public static float RateConvert(float value, float min, float max, float out_min, float out_max, bool flg_clamp)
		{
			if (max == min) return out_min;
			if (flg_clamp)
			{
				if (min < max)
				{
					if (value < min) value = min;
					if (value > max) value = max;
				}
				else
				{
					if (value > min) value = min;
					if (value < max) value = max;
				}
			}
			return out_min + (value - min) * (out_max - out_min) / (max - min);
		}

		/// <summary>
		/// 距離 a, b の比で speed を分けた a 側の量（長い側が speed になる、対角線基準）
		/// </summary>
		public static float RateChA(float a, float b, float speed)
		{
			if (a <= 0) return 0;
			if (a >= b) return speed;
			return speed * a / b;
		}

		/// <summary>
		/// 距離 a, b の比で speed を分けた b 側の量
		/// </summary>
		public static float RateChB(float a, float b, float speed)
		{
			if (b <= 0) return 0;
			if (b >= a) return speed;
			return speed * b / a;
		}

		/// <summary>
		/// time フレームで dis 進んで止まる初速（1/1000 単位、 pos = v*t + a*t(t+1)/2）
		/// </summary>
		public static float SetVStop(float dis, int time)
		{
			return 2 * dis / time;
		}

		/// <summary>
		/// time フレームで dis 進んで止まる加速度（1/1000 単位）
		/// </summary>
		public static float SetAStop(float dis, int time)
		{
			return -2 * dis / (time * (time + 1));
		}

		/// <summary>
		/// 矩形同士の当たり判定
		/// </summary>
		/// <param name="flg_touch">true なら辺が接するだけでも当たりとする</param>
		public static bool ChRectHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2, bool flg_touch)
		{
			if (flg_touch)
			{
				return AppData.ColRect(x1, y1, x1 + w1, y1 + h1, x2, y2, x2 + w2, y2 + h2);
			}
			return x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
		}
	}
}
