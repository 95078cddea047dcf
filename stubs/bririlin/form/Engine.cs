// Stand-in for the engine's main loop and the device's keypad (the host and the tests drive the game through it).
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public static class Engine
	{
		/// <summary>キーの名前とマスク（LEFT UP RIGHT DOWN SELECT SOFT1 SOFT2 0..9 * # F1）</summary>
		public static int KeyMask(string name)
		{
			switch (name)
			{
				case "LEFT": return MyCanvasBase.KEY_LEFT;
				case "UP": return MyCanvasBase.KEY_UP;
				case "RIGHT": return MyCanvasBase.KEY_RIGHT;
				case "DOWN": return MyCanvasBase.KEY_DOWN;
				case "SELECT": return MyCanvasBase.KEY_SELECT;
				case "SOFT1": return MyCanvasBase.KEY_SOFT1;
				case "SOFT2": return MyCanvasBase.KEY_SOFT2;
				case "*": return MyCanvasBase.KEY_CLEAR;
				case "#": return MyCanvasBase.KEY_EDIT;
				case "F1": return MyCanvasBase.KEY_DEBUG_F1;
			}
			if (name.Length == 1 && name[0] >= '0' && name[0] <= '9')
			{
				return 1 << (name[0] - '0');
			}
			return 0;
		}

		/// <summary>1フレーム動かす（フォームがなければ偽）</summary>
		public static bool RunFrame()
		{
			FormManagerBase fm = FormManagerBase.GetCurrent();
			return fm != null && fm.RunFrame();
		}

		/// <summary>n フレーム動かす（フォームがなくなったら止めて偽）</summary>
		public static bool RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				if (!RunFrame())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>キーを押して2フレーム押したままにし、離して1フレーム動かす</summary>
		public static bool PressKey(int mask)
		{
			Canvas canvas = Canvas.GetInstance();
			canvas.PressKey(mask);
			bool alive = RunFrames(2);
			canvas.ReleaseKey(mask);
			return alive && RunFrame();
		}

		/// <summary>最後のフレームの画面の文字列（上から下、左から右）</summary>
		public static List<Graphics.DrawnString> GetScreenStrings()
		{
			return Canvas.GetInstance().GetGraphics().GetLastStrings();
		}

		/// <summary>最後のフレームの画面：文字列を1行ずつ「y x 文字列」、最後にソフトキー</summary>
		public static List<string> GetScreenLines()
		{
			List<string> lines = new List<string>();
			foreach (Graphics.DrawnString s in GetScreenStrings())
			{
				lines.Add(s.y_.ToString().PadLeft(4) + s.x_.ToString().PadLeft(5) + "  " + s.text_);
			}
			Canvas canvas = Canvas.GetInstance();
			lines.Add("[SOFT1] " + canvas.GetSoftLabelL() + "  [SOFT2] " + canvas.GetSoftLabelR());
			return lines;
		}
	}
}
