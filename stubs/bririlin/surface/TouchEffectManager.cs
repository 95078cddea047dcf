// Stand-in for the framework's touch effects (bririlin.unity.surface.TouchEffectManager): effects shown on touched surfaces.
using System.Collections.Generic;
using surface;

namespace bririlin.unity.surface
{
	public class TouchEffectManager
	{
		private static TouchEffectManager instance_;

		private readonly List<GameView> surfaces_ = new List<GameView>();

		public static TouchEffectManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new TouchEffectManager();
			}
			return instance_;
		}

		/// <summary>その面の効果を消す</summary>
		public void RemoveSurface(GameView view)
		{
			surfaces_.Remove(view);
		}
	}
}
