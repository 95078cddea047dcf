// Stand-in for java.lang.Integer: a boxed int with value equality (Vector.IndexOf compares with Equals).
using System.Globalization;

namespace java.lang
{
	public class JInteger
	{
		private readonly int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		public static int ParseInt(string s)
		{
			// Bad or out-of-range text throws FormatException or OverflowException here, where
			// Java's parseInt throws NumberFormatException.
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		public override bool Equals(object obj)
		{
			return obj is JInteger && ((JInteger)obj).value_ == value_;
		}

		public override int GetHashCode()
		{
			return value_;
		}

		public override string ToString()
		{
			return value_.ToString(CultureInfo.InvariantCulture);
		}
	}
}
