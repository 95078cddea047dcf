// Stand-in for the framework's keypad canvas base (bririlin.unity.ui.MyCanvasBase): the key masks.
namespace bririlin.unity.ui
{
	public class MyCanvasBase
	{
		public const int KEY_CLEAR = 1 << 10;	// *
		public const int KEY_EDIT = 1 << 11;	// #
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_SELECT = 1 << 20;
		public const int KEY_SOFT1 = 1 << 21;
		public const int KEY_SOFT2 = 1 << 22;
		public const int KEY_DEBUG_F1 = 1 << 23;
	}
}
