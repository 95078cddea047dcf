// Stand-in for the engine's log (UnityEngine.Debug): writes to standard error.
namespace UnityEngine
{
	public class Debug
	{
		public static void LogWarning(object message)
		{
			System.Console.Error.WriteLine("[warning] " + message);
		}
	}
}
