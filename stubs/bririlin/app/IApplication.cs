// Stand-in for the framework's application (bririlin.unity.ui.IApplication): focus, orientation, screen size, UI-thread calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace bririlin.unity.ui
{
	public class IApplication
	{
		private static IApplication current_;

		private int uiThread_;
		private readonly Queue<Action> pending_ = new Queue<Action>();
		private int orientation_ = -1;
		private bool focus_ = true;

		private IApplication()
		{
			uiThread_ = Thread.CurrentThread.ManagedThreadId;
		}

		/// <summary>アプリ（最初に呼んだスレッドがUIスレッド）</summary>
		public static IApplication GetCurrentApp()
		{
			lock (typeof(IApplication))
			{
				if (current_ == null)
				{
					current_ = new IApplication();
				}
				return current_;
			}
		}

		public bool Focus()
		{
			return focus_;
		}

		public int GetWidth()
		{
			return 240;
		}

		public int GetHeight()
		{
			return 240;
		}

		public int GetOrientation()
		{
			return orientation_;
		}

		public void SetOrientation(int orientation)
		{
			orientation_ = orientation;
		}

		public void ResetOrientation()
		{
			orientation_ = -1;
		}

		/// <summary>UIスレッドで動かす。UIスレッドからならすぐ、ほかからは次のフレームの初めに（wait なら終わるまで待つ）</summary>
		public void RunOnUiThread(Action action, bool wait)
		{
			if (Thread.CurrentThread.ManagedThreadId == uiThread_)
			{
				action();
				return;
			}
			ManualResetEventSlim done = wait ? new ManualResetEventSlim(false) : null;
			lock (pending_)
			{
				pending_.Enqueue(() =>
				{
					try
					{
						action();
					}
					finally
					{
						if (done != null)
						{
							done.Set();
						}
					}
				});
			}
			if (done != null)
			{
				done.Wait();
			}
		}

		/// <summary>エンジン側：たまったUIスレッドの仕事をする（フレームの初め。呼んだスレッドがUIスレッドになる）</summary>
		public void RunPending()
		{
			uiThread_ = Thread.CurrentThread.ManagedThreadId;
			while (true)
			{
				Action a;
				lock (pending_)
				{
					if (pending_.Count == 0)
					{
						return;
					}
					a = pending_.Dequeue();
				}
				a();
			}
		}
	}
}
