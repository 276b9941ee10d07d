// Stand-in for the Java runtime port's java.io.ByteArrayInputStream: reads a byte array.
namespace java.io
{
	using System;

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

		/// <summary>
		/// At the end of the data with len 0 this stub returns 0, while Java's ByteArrayInputStream
		/// returns -1.
		/// </summary>
		public override int Read(byte[] b, int off, int len)
		{
			if (pos_ >= buf_.Length)
			{
				return len == 0 ? 0 : -1;
			}
			int n = Math.Min(len, buf_.Length - pos_);
			Array.Copy(buf_, pos_, b, off, n);
			pos_ += n;
			return n;
		}
	}
}
