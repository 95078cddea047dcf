// Stand-in for java.io.InputStream.
namespace java.io
{
	public abstract class InputStream
	{
		// 1 バイト読む。終端なら -1
		public abstract int Read();

		public virtual int Read(byte[] b)
		{
			return Read(b, 0, b.Length);
		}

		/// <summary>
		/// Skips Java's up-front off/len range check.
		/// </summary>
		public virtual int Read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int n = 0;
			while (n < len)
			{
				int c = Read();
				if (c < 0) break;
				b[off + n] = (byte)c;
				n++;
			}
			return n == 0 ? -1 : n;
		}

		public virtual void Close()
		{
		}
	}
}
