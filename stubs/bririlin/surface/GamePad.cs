// Stand-in for the framework's on-screen game pad (bririlin.unity.surface.GamePad).
namespace bririlin.unity.surface
{
	public class GamePad
	{
	}
}
