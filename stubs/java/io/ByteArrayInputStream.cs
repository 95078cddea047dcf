// Stand-in for java.io.ByteArrayInputStream.
using System;

namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf_;
		private int pos_;

		public ByteArrayInputStream(byte[] buf)
		{
			buf_ = buf;
		}

		public override int Read()
		{
			return pos_ < buf_.Length ? buf_[pos_++] : -1;
		}

		public override int Read(byte[] b, int off, int len)
		{
			// Java's ByteArrayInputStream returns -1 here at the end of data even for len 0, but
			// this stub returns 0.
			if (len == 0) return 0;
			if (pos_ >= buf_.Length) return -1;
			int n = Math.Min(len, buf_.Length - pos_);
			Array.Copy(buf_, pos_, b, off, n);
			pos_ += n;
			return n;
		}
	}
}
