// Stand-in for bririlin's Storage: kind 3 is the bundled storage, the res/ folder of the build output.
using System;
using System.IO;

namespace bririlin.unity.io
{
	public static class Storage
	{
		// names はパスの各部分（res/ からの相対）
		public static byte[] Read(int kind, bool flag, params string[] names)
		{
			if (kind != 3) throw new IOException("storage " + kind);
			string path = Path.Combine(AppContext.BaseDirectory, "res");
			foreach (string name in names)
			{
				path = Path.Combine(path, name);
			}
			return File.ReadAllBytes(path);
		}
	}
}
