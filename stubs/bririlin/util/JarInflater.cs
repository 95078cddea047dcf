// Stand-in for bririlin's JarInflater: reads the entries of a jar (zip) held in memory.
using System.IO;
using System.IO.Compression;
using java.io;

namespace bririlin.unity.util
{
	public class JarInflater
	{
		private ZipArchive zip_;

		public JarInflater(byte[] jar)
		{
			zip_ = new ZipArchive(new MemoryStream(jar), ZipArchiveMode.Read);
		}

		public byte[] GetData(string name)
		{
			ZipArchiveEntry entry = zip_.GetEntry(name);
			if (entry == null) throw new FileNotFoundException(name);
			using (Stream stream = entry.Open())
			{
				MemoryStream ms = new MemoryStream();
				stream.CopyTo(ms);
				return ms.ToArray();
			}
		}

		public InputStream GetInputStream(string name)
		{
			return new ByteArrayInputStream(GetData(name));
		}

		public void Close()
		{
			if (zip_ != null) zip_.Dispose();
			zip_ = null;
		}
	}
}
