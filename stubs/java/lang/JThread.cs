// Stand-in for java.lang.Thread: runs a JRunnable (or a delegate) on a real background thread.
using System.Threading;

namespace java.lang
{
	public class JThread
	{
		private readonly Thread thread_;

		public JThread(JRunnable runnable) : this(new ThreadStart(runnable.Run))
		{
		}

		public JThread(ThreadStart start)
		{
			thread_ = new Thread(start);
			thread_.IsBackground = true;
		}

		public void Start()
		{
			thread_.Start();
		}

		public static void Sleep(long millis)
		{
			Thread.Sleep((int)millis);
		}
	}
}
