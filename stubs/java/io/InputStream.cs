// Stand-in for the Java runtime port's java.io.InputStream: the base of the byte input streams.
namespace java.io
{
	using System;

	public abstract class InputStream
	{
		// 1 バイト (0..255)、終わりなら -1
		public abstract int Read();

		// 読んだバイト数、終わりなら -1
		public virtual int Read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int c = Read();
			if (c < 0)
			{
				return -1;
			}
			b[off] = (byte)c;
			int n = 1;
			while (n < len && (c = Read()) >= 0)
			{
				b[off + n++] = (byte)c;
			}
			return n;
		}

		public virtual void Close()
		{
		}
	}
}
