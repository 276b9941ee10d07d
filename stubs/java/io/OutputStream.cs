// Stand-in for the Java runtime port's java.io.OutputStream: the base of the byte output streams.
namespace java.io
{
	public abstract class OutputStream
	{
		// 下位 8 ビットを書く
		public abstract void Write(int b);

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
