// Stand-in for bririlin's StreamUtil: big-endian reads and writes of numbers on the java.io streams.
using System.IO;
using bririlin.unity.m3d4.util3d;
using java.io;

namespace bririlin.unity.util
{
	public static class StreamUtil
	{
		// 残りをすべて読む
		public static byte[] Read(InputStream stream)
		{
			MemoryStream ms = new MemoryStream();
			byte[] buf = new byte[4096];
			int n;
			while ((n = stream.Read(buf, 0, buf.Length)) > 0)
			{
				ms.Write(buf, 0, n);
			}
			return ms.ToArray();
		}

		private static long ReadBytes(InputStream stream, int count)
		{
			long v = 0;
			for (int i = 0; i < count; i++)
			{
				int c = stream.Read();
				if (c < 0) throw new EndOfStreamException();
				v = (v << 8) | (uint)c;
			}
			return v;
		}

		private static void WriteBytes(OutputStream os, long v, int count)
		{
			for (int i = count - 1; i >= 0; i--)
			{
				os.Write((int)(v >> (i * 8)) & 0xff);
			}
		}

		public static bool ReadBoolean(InputStream stream)
		{
			return ReadBytes(stream, 1) != 0;
		}

		public static sbyte ReadByte(InputStream stream)
		{
			return (sbyte)ReadBytes(stream, 1);
		}

		public static short ReadShort(InputStream stream)
		{
			return (short)ReadBytes(stream, 2);
		}

		public static int ReadInt(InputStream stream)
		{
			return (int)ReadBytes(stream, 4);
		}

		public static long ReadLong(InputStream stream)
		{
			return ReadBytes(stream, 8);
		}

		// x, y, z を float（IEEE のビット列）で読む
		public static Vector3D ReadVector3D(InputStream stream)
		{
			float x = System.BitConverter.Int32BitsToSingle(ReadInt(stream));
			float y = System.BitConverter.Int32BitsToSingle(ReadInt(stream));
			float z = System.BitConverter.Int32BitsToSingle(ReadInt(stream));
			return new Vector3D(x, y, z);
		}

		// 旧形式：x, y, z を int で読む
		public static Vector3D ReadVector3D_iOS_OLD(InputStream stream)
		{
			int x = ReadInt(stream);
			int y = ReadInt(stream);
			int z = ReadInt(stream);
			return new Vector3D(x, y, z);
		}

		public static void WriteBoolean(OutputStream os, bool v)
		{
			WriteBytes(os, v ? 1 : 0, 1);
		}

		public static void WriteByte(OutputStream os, int v)
		{
			WriteBytes(os, v, 1);
		}

		public static void WriteShort(OutputStream os, int v)
		{
			WriteBytes(os, v, 2);
		}

		public static void WriteInt(OutputStream os, int v)
		{
			WriteBytes(os, v, 4);
		}

		public static void WriteLong(OutputStream os, long v)
		{
			WriteBytes(os, v, 8);
		}

		public static void WriteVector3D(OutputStream os, Vector3D v)
		{
			WriteInt(os, System.BitConverter.SingleToInt32Bits(v.x_));
			WriteInt(os, System.BitConverter.SingleToInt32Bits(v.y_));
			WriteInt(os, System.BitConverter.SingleToInt32Bits(v.z_));
		}
	}
}
