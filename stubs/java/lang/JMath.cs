// Stand-in for java.lang.Math.
namespace java.lang
{
	public static class JMath
	{
		public static int Abs(int a)
		{
			return a < 0 ? -a : a;
		}

		public static long Abs(long a)
		{
			return a < 0 ? -a : a;
		}

		public static float Abs(float a)
		{
			// Negative zero stays negative zero here, where Java's Math.abs returns positive zero.
			return a < 0 ? -a : a;
		}

		public static double Sqrt(double a)
		{
			return System.Math.Sqrt(a);
		}
	}
}
