// Stand-in for the Java runtime port's java.io.DataOutputStream: big-endian values and Java's writeUTF.
namespace java.io
{
	using System;

	public class DataOutputStream : OutputStream
	{
		private readonly OutputStream out_;

		public DataOutputStream(OutputStream @out)
		{
			out_ = @out;
		}

		public override void Write(int b)
		{
			out_.Write(b);
		}

		public override void Write(byte[] b, int off, int len)
		{
			out_.Write(b, off, len);
		}

		public void WriteByte(int v)
		{
			out_.Write(v);
		}

		public void WriteInt(int v)
		{
			out_.Write(v >> 24);
			out_.Write(v >> 16);
			out_.Write(v >> 8);
			out_.Write(v);
		}

		public void WriteLong(long v)
		{
			WriteInt((int)(v >> 32));
			WriteInt((int)v);
		}

		// writeUTF: 2 バイトの長さ + modified UTF-8 ('\0' は 2 バイト、補助文字はサロゲートごとに 3 バイト)
		public void WriteUTF(string s)
		{
			byte[] buf = new byte[s.Length * 3];
			int n = 0;
			foreach (char c in s)
			{
				if (c >= 0x0001 && c <= 0x007F)
				{
					buf[n++] = (byte)c;
				}
				else if (c <= 0x07FF)
				{
					buf[n++] = (byte)(0xC0 | (c >> 6));
					buf[n++] = (byte)(0x80 | (c & 0x3F));
				}
				else
				{
					buf[n++] = (byte)(0xE0 | (c >> 12));
					buf[n++] = (byte)(0x80 | ((c >> 6) & 0x3F));
					buf[n++] = (byte)(0x80 | (c & 0x3F));
				}
			}
			if (n > 65535)
			{
				// Java's writeUTF throws UTFDataFormatException, an IOException, when the encoded
				// form passes 65535 bytes. This stub throws FormatException instead. In both,
				// nothing is written.
				throw new FormatException("encoded string too long: " + n + " bytes");
			}
			out_.Write(n >> 8);
			out_.Write(n);
			out_.Write(buf, 0, n);
		}

		public override void Close()
		{
			out_.Close();
		}
	}
}
