// Stand-in for bririlin's BitUtil: flag words and bit masks.
namespace bririlin.unity.util
{
	public static class BitUtil
	{
		public static bool Check(int flags, int bit)
		{
			return (flags & bit) != 0;
		}

		public static int On(int flags, int bit)
		{
			return flags | bit;
		}

		public static int Off(int flags, int bit)
		{
			return flags & ~bit;
		}
	}
}
