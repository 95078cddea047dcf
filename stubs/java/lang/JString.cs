// Stand-in for java.lang.String's constructors and valueOf (texts are UTF-8).
using System.Globalization;
using System.Text;

namespace java.lang
{
	public static class JString
	{
		public static string New(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		public static string ValueOf(object o)
		{
			if (o == null) return "null";
			if (o is bool) return (bool)o ? "true" : "false";
			return System.Convert.ToString(o, CultureInfo.InvariantCulture);
		}
	}
}
