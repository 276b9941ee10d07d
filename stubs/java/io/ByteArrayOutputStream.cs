// Stand-in for the Java runtime port's java.io.ByteArrayOutputStream: collects bytes in memory.
namespace java.io
{
	using System.IO;

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly MemoryStream buf_ = new MemoryStream();

		public override void Write(int b)
		{
			buf_.WriteByte((byte)b);
		}

		public override void Write(byte[] b, int off, int len)
		{
			buf_.Write(b, off, len);
		}

		public byte[] ToByteArray()
		{
			return buf_.ToArray();
		}
	}
}
