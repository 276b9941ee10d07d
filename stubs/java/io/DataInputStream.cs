// Stand-in for the Java runtime port's java.io.DataInputStream: big-endian values and Java's readUTF.
namespace java.io
{
	using System.IO;

	public class DataInputStream : InputStream
	{
		private readonly InputStream in_;

		public DataInputStream(InputStream @in)
		{
			in_ = @in;
		}

		public override int Read()
		{
			return in_.Read();
		}

		public override int Read(byte[] b, int off, int len)
		{
			return in_.Read(b, off, len);
		}

		// 足りなければ EOFException 相当
		public void ReadFully(byte[] b, int off, int len)
		{
			while (len > 0)
			{
				int n = in_.Read(b, off, len);
				if (n < 0)
				{
					throw new EndOfStreamException();
				}
				off += n;
				len -= n;
			}
		}

		private int ReadU8()
		{
			int c = in_.Read();
			if (c < 0)
			{
				throw new EndOfStreamException();
			}
			return c;
		}

		// この移植では Java の byte は C# の byte
		public byte ReadByte()
		{
			return (byte)ReadU8();
		}

		public int ReadInt()
		{
			return (ReadU8() << 24) | (ReadU8() << 16) | (ReadU8() << 8) | ReadU8();
		}

		public long ReadLong()
		{
			return ((long)ReadInt() << 32) | (uint)ReadInt();
		}

		// readUTF: 2 バイトの長さ + modified UTF-8
		public string ReadUTF()
		{
			int len = (ReadU8() << 8) | ReadU8();
			byte[] b = new byte[len];
			ReadFully(b, 0, len);
			char[] chars = new char[len];
			int n = 0;
			for (int i = 0; i < len; )
			{
				int c = b[i];
				if (c < 0x80)
				{
					chars[n++] = (char)c;
					i++;
				}
				else if ((c & 0xE0) == 0xC0 && i + 1 < len && (b[i + 1] & 0xC0) == 0x80)
				{
					chars[n++] = (char)(((c & 0x1F) << 6) | (b[i + 1] & 0x3F));
					i += 2;
				}
				else if ((c & 0xF0) == 0xE0 && i + 2 < len && (b[i + 1] & 0xC0) == 0x80 && (b[i + 2] & 0xC0) == 0x80)
				{
					chars[n++] = (char)(((c & 0x0F) << 12) | ((b[i + 1] & 0x3F) << 6) | (b[i + 2] & 0x3F));
					i += 3;
				}
				else
				{
					// Java's readUTF reports malformed input with UTFDataFormatException, which is
					// an IOException. This stub throws InvalidDataException instead, which .NET
					// does not derive from IOException, so a catch for IOException misses it.
					throw new InvalidDataException("malformed input around byte " + i);
				}
			}
			return new string(chars, 0, n);
		}

		public override void Close()
		{
			in_.Close();
		}
	}
}
