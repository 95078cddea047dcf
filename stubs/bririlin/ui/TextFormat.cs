// Stand-in for the framework's text format (bririlin.unity.ui.TextFormat): a format string to fill later.
namespace bririlin.unity.ui
{
	public class TextFormat
	{
		private readonly string format_;

		private TextFormat(string format)
		{
			format_ = format;
		}

		public static TextFormat Create(string format)
		{
			return new TextFormat(format);
		}

		public override string ToString()
		{
			return format_;
		}
	}
}
