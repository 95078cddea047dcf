// Stand-in for java.io.DataInputStream (big-endian like Java).
using System.IO;

namespace java.io
{
	public class DataInputStream : InputStream
	{
		private readonly InputStream in_;

		public DataInputStream(InputStream input)
		{
			in_ = input;
		}

		public override int Read()
		{
			return in_.Read();
		}

		public override int Read(byte[] b, int off, int len)
		{
			return in_.Read(b, off, len);
		}

		public int ReadInt()
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				int c = in_.Read();
				// Throws System.IO.EndOfStreamException where Java throws java.io.EOFException.
				if (c < 0) throw new EndOfStreamException();
				v = (v << 8) | c;
			}
			return v;
		}

		public override void Close()
		{
			in_.Close();
		}
	}
}
