// Stand-in for the framework's mesh batcher (bririlin.unity.graphics.MeshManager): keeps the draw depth.
namespace bririlin.unity.graphics
{
	public class MeshManager
	{
		private int depth_;
		private bool depthTest_;

		public void SetDepth(int depth, bool test)
		{
			depth_ = depth;
			depthTest_ = test;
		}
	}
}
