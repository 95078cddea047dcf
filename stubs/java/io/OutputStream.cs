// Stand-in for java.io.OutputStream.
namespace java.io
{
	public abstract class OutputStream
	{
		// 下位 8 ビットを 1 バイト書く
		public abstract void Write(int b);

		public virtual void Write(byte[] b)
		{
			Write(b, 0, b.Length);
		}

		/// <summary>
		/// No up-front range check, unlike Java's.
		/// </summary>
		public virtual void Write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
			{
				Write(b[off + i]);
			}
		}

		public virtual void Close()
		{
		}
	}
}
