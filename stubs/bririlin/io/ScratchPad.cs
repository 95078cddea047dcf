// Stand-in for the device scratch pad: scratch pad n is the file <save folder>/sp<n>.dat.
using System;
using System.IO;

namespace bririlin.unity.io
{
	public static class ScratchPad
	{
		private static string PadPath(int pad)
		{
			return Path.Combine(RecordStore.SaveDir, "sp" + pad + ".dat");
		}

		public static int GetSPSize(int pad)
		{
			string path = PadPath(pad);
			return File.Exists(path) ? (int)new FileInfo(path).Length : 0;
		}

		public static byte[] ReadByteArray(int pad, int offset, int length)
		{
			byte[] result = new byte[length];
			string path = PadPath(pad);
			if (!File.Exists(path)) return result;
			byte[] all = File.ReadAllBytes(path);
			Array.Copy(all, offset, result, 0, Math.Max(0, Math.Min(length, all.Length - offset)));
			return result;
		}
	}
}
