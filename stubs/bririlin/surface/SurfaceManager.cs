// Stand-in for the framework's surface manager (bririlin.unity.surface.SurfaceManager): the game view and the game pad.
using surface;

namespace bririlin.unity.surface
{
	public class SurfaceManager
	{
		public static GameView view_ = GameView.GetInstance();
		public static GamePad gpad_ = new GamePad();

		private int rotation_;

		/// <summary>画面の向きを確かめて面を並べ直す（この画面は回らない）</summary>
		public void CheckScreenRotation(bool force)
		{
			rotation_ = 0;
		}
	}
}
