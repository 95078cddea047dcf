// Stand-in for bririlin's Log: writes to standard error.
using System;

namespace bririlin.unity.util
{
	public static class Log
	{
		public static void Info(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void Info(object message, Exception e)
		{
			Console.Error.WriteLine(message);
			if (e != null) Console.Error.WriteLine(e);
		}
	}
}
