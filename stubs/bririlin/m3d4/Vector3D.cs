// Stand-in for the framework's 3D vector (bririlin.unity.m3d4.util3d.Vector3D).
namespace bririlin.unity.m3d4.util3d
{
	public class Vector3D
	{
		public float x_;
		public float y_;
		public float z_;

		public Vector3D()
		{
		}

		public Vector3D(float x, float y, float z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}

		public void Set(Vector3D v)
		{
			x_ = v.x_;
			y_ = v.y_;
			z_ = v.z_;
		}

		public void Set(float x, float y, float z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}
	}
}
