// Stand-in for the framework's image: its name and its size read from the file header (PNG or GIF); no pixels.
using System.IO;

namespace bririlin.unity.ui
{
	public class Image
	{
		public enum Format
		{
			Default,
			ARGB32,
		}

		public enum Filter
		{
			Default,
			Point,
		}

		private string name_;
		private readonly int width_;
		private readonly int height_;

		public Image(string name, int width, int height)
		{
			name_ = name;
			width_ = width;
			height_ = height;
		}

		public static Image Load(byte[] data, Format format, Filter filter)
		{
			int w = 0;
			int h = 0;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				// PNG: IHDR の幅と高さ (ビッグエンディアン)
				w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			else if (data.Length >= 10 && data[0] == (byte)'G' && data[1] == (byte)'I' && data[2] == (byte)'F')
			{
				// GIF: 論理画面の幅と高さ (リトルエンディアン)
				w = data[6] | (data[7] << 8);
				h = data[8] | (data[9] << 8);
			}
			else
			{
				throw new IOException("not a PNG or GIF image");
			}
			return new Image(string.Empty, w, h);
		}

		public static Image Load(java.io.InputStream stream, Format format, Filter filter)
		{
			MemoryStream buf = new MemoryStream();
			byte[] b = new byte[4096];
			int n;
			while ((n = stream.Read(b, 0, b.Length)) > 0)
			{
				buf.Write(b, 0, n);
			}
			return Load(buf.ToArray(), format, filter);
		}

		public string GetName()
		{
			return name_;
		}

		internal void SetName(string name)
		{
			name_ = name;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}
	}
}
