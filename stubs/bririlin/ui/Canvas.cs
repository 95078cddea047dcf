// Stand-in for the framework's canvas (bririlin.unity.ui.Canvas): keypad state, pulse, repeat, soft labels, paint.
using bririlin.unity.surface;

namespace bririlin.unity.ui
{
	public class Canvas : MyCanvasBase
	{
		private static Canvas instance_;

		private readonly object lock_ = new object();
		/// <summary>いま押されているキー（デバイス側）</summary>
		private int held_;
		/// <summary>前回の確定から押されたキー（押して離しても残る）</summary>
		private int latch_;
		/// <summary>確定したキー状態</summary>
		private int state_;
		private int pulse_;
		private int repeat_;
		private readonly int[] holdFrames_ = new int[32];
		private int repeatInterval_ = 10;
		private int doubleInterval_ = 4;

		private readonly string[] softLabels_ = new string[] { string.Empty, string.Empty };
		private bool linearFilter_;
		private readonly SurfaceManager surfaceManager_ = new SurfaceManager();
		private Graphics graphics_;

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		// ---- デバイス側（ホスト・テスト） ----

		/// <summary>キーを押す（離すまで押したまま）</summary>
		public void PressKey(int mask)
		{
			lock (lock_)
			{
				held_ |= mask;
				latch_ |= mask;
			}
		}

		/// <summary>キーを離す</summary>
		public void ReleaseKey(int mask)
		{
			lock (lock_)
			{
				held_ &= ~mask;
			}
		}

		// ---- ゲーム側 ----

		/// <summary>このフレームのキー状態を確定する（押された瞬間をパルスにする）</summary>
		public void DecideKeyState()
		{
			lock (lock_)
			{
				int now = held_ | latch_;
				latch_ = 0;
				pulse_ = now & ~state_;
				repeat_ = pulse_;
				for (int i = 0; i < 32; i++)
				{
					int bit = 1 << i;
					if ((now & bit) == 0)
					{
						holdFrames_[i] = 0;
						continue;
					}
					holdFrames_[i]++;
					int f = holdFrames_[i] - 1 - repeatInterval_;
					if (f >= 0 && (doubleInterval_ <= 0 || f % doubleInterval_ == 0))
					{
						repeat_ |= bit;
					}
				}
				state_ = now;
			}
		}

		public void ClearKeyBuffer()
		{
			lock (lock_)
			{
				latch_ = 0;
				pulse_ = 0;
				repeat_ = 0;
			}
		}

		public bool CheckKeyState(int mask)
		{
			return (state_ & mask) != 0;
		}

		public bool CheckKeyPulse(int mask)
		{
			return (pulse_ & mask) != 0;
		}

		/// <summary>押された瞬間、押し続けてリピート間隔のフレームが過ぎてからはダブル間隔ごとに真</summary>
		public bool CheckKeyRepeat(int mask)
		{
			return (repeat_ & mask) != 0;
		}

		public int GetKeypadState()
		{
			return state_ | held_;
		}

		/// <summary>タッチ操作からのキー入力：次の確定で1回押されて離される</summary>
		public void KeyClick(int mask)
		{
			lock (lock_)
			{
				latch_ |= mask;
			}
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		public void SetSoftLabel(int index, string label)
		{
			softLabels_[index] = label ?? string.Empty;
		}

		public string GetSoftLabelL()
		{
			return softLabels_[0];
		}

		public string GetSoftLabelR()
		{
			return softLabels_[1];
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}

		public SurfaceManager GetSurfaceManager()
		{
			return surfaceManager_;
		}

		/// <summary>画面の描画先（1フレーム分の記録）</summary>
		public Graphics GetGraphics()
		{
			if (graphics_ == null)
			{
				graphics_ = new Graphics(240, 240);
			}
			return graphics_;
		}

		public Graphics BeginPaint()
		{
			Graphics g = GetGraphics();
			g.BeginFrame();
			return g;
		}

		public void EndPaint()
		{
			GetGraphics().EndFrame();
		}

		/// <summary>バージョンアップ先へ移る（端末の動作：移り先を覚える）</summary>
		public static void VersionUp(string url)
		{
			versionUpUrl_ = url;
		}

		private static string versionUpUrl_;
	}
}
