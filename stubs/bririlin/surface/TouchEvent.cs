// Stand-in for the framework's touch event (bririlin.unity.surface.TouchEvent): a touch on the panel.
namespace bririlin.unity.surface
{
	public class TouchEvent
	{
	}
}
