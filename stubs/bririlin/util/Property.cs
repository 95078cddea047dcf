// Stand-in for bririlin's Property: a save record of arrays (pros ints lngs strs bins) with ToByteArray()/Load(byte[]).
using java.io;

namespace bririlin.unity.util
{
	public class Property
	{
		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		// 引数は各配列の初期値（長さと値）。複製して持つ。null の文字列は ""、null のバイナリは長さ 0 にする
		public Property(Property[] defPros, int[] defInts, long[] defLngs, string[] defStrs, byte[][] defBins)
		{
			pros = new Property[defPros == null ? 0 : defPros.Length];
			for (int i = 0; i < pros.Length; i++)
			{
				Property p = defPros[i];
				pros[i] = p == null ? new Property(null, null, null, null, null) : new Property(p.pros, p.ints, p.lngs, p.strs, p.bins);
			}
			ints = defInts == null ? new int[0] : (int[])defInts.Clone();
			lngs = defLngs == null ? new long[0] : (long[])defLngs.Clone();
			strs = new string[defStrs == null ? 0 : defStrs.Length];
			for (int i = 0; i < strs.Length; i++)
			{
				strs[i] = defStrs[i] ?? string.Empty;
			}
			bins = new byte[defBins == null ? 0 : defBins.Length][];
			for (int i = 0; i < bins.Length; i++)
			{
				bins[i] = defBins[i] == null ? new byte[0] : (byte[])defBins[i].Clone();
			}
		}

		public byte[] ToByteArray()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			StreamUtil.WriteInt(os, pros.Length);
			for (int i = 0; i < pros.Length; i++)
			{
				WriteBytes(os, pros[i].ToByteArray());
			}
			StreamUtil.WriteInt(os, ints.Length);
			for (int i = 0; i < ints.Length; i++)
			{
				StreamUtil.WriteInt(os, ints[i]);
			}
			StreamUtil.WriteInt(os, lngs.Length);
			for (int i = 0; i < lngs.Length; i++)
			{
				StreamUtil.WriteLong(os, lngs[i]);
			}
			StreamUtil.WriteInt(os, strs.Length);
			for (int i = 0; i < strs.Length; i++)
			{
				WriteBytes(os, java.lang.StringEx.GetBytes(strs[i] ?? string.Empty));
			}
			StreamUtil.WriteInt(os, bins.Length);
			for (int i = 0; i < bins.Length; i++)
			{
				WriteBytes(os, bins[i] ?? new byte[0]);
			}
			return os.ToByteArray();
		}

		// 記録から読む。記録の方が短い配列は、残りを今の値（初期値）のままにする
		public void Load(byte[] data)
		{
			Load(new ByteArrayInputStream(data));
		}

		private void Load(InputStream stream)
		{
			int n = StreamUtil.ReadInt(stream);
			if (n > pros.Length) System.Array.Resize(ref pros, n);
			for (int i = 0; i < n; i++)
			{
				if (pros[i] == null) pros[i] = new Property(null, null, null, null, null);
				pros[i].Load(new ByteArrayInputStream(ReadBytes(stream)));
			}
			n = StreamUtil.ReadInt(stream);
			if (n > ints.Length) System.Array.Resize(ref ints, n);
			for (int i = 0; i < n; i++)
			{
				ints[i] = StreamUtil.ReadInt(stream);
			}
			n = StreamUtil.ReadInt(stream);
			if (n > lngs.Length) System.Array.Resize(ref lngs, n);
			for (int i = 0; i < n; i++)
			{
				lngs[i] = StreamUtil.ReadLong(stream);
			}
			n = StreamUtil.ReadInt(stream);
			if (n > strs.Length) System.Array.Resize(ref strs, n);
			for (int i = 0; i < n; i++)
			{
				strs[i] = java.lang.JString.New(ReadBytes(stream));
			}
			n = StreamUtil.ReadInt(stream);
			if (n > bins.Length) System.Array.Resize(ref bins, n);
			for (int i = 0; i < n; i++)
			{
				bins[i] = ReadBytes(stream);
			}
		}

		private static void WriteBytes(OutputStream os, byte[] b)
		{
			StreamUtil.WriteInt(os, b.Length);
			os.Write(b);
		}

		private static byte[] ReadBytes(InputStream stream)
		{
			byte[] b = new byte[StreamUtil.ReadInt(stream)];
			int off = 0;
			while (off < b.Length)
			{
				int n = stream.Read(b, off, b.Length - off);
				if (n < 0) throw new System.IO.EndOfStreamException();
				off += n;
			}
			return b;
		}
	}
}
