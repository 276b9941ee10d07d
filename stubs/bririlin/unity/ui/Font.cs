// Stand-in for the framework's font: fixed-width metrics (half-width characters are half as wide).
namespace bririlin.unity.ui
{
	public class Font
	{
		public const int DEFAULT_SIZE = 12;

		private static bool localize_ = true;

		private int size_;

		public Font(int size)
		{
			size_ = size;
		}

		/// <summary>
		/// Whether the localised font is used for the text drawn from now on.
		/// </summary>
		public static void PushLocalizeSetting(bool localize)
		{
			localize_ = localize;
		}

		/// <summary>
		/// Sets the size; adjust (fit the glyph height to the size) is how every font is
		/// measured here.
		/// </summary>
		public void SetSize(int size, bool adjust)
		{
			size_ = size;
		}

		public int GetSize()
		{
			return size_;
		}

		public int GetHeight()
		{
			return size_;
		}

		public int StringWidth(string text)
		{
			return StringWidth(text, size_);
		}

		public int StringWidth(TextFormat format, string text)
		{
			return StringWidth(text, format != null && format.GetFont() != -1 ? format.GetFont() : size_);
		}

		/// <summary>
		/// Width of the widest line of text at size.
		/// </summary>
		public static int StringWidth(string text, int size)
		{
			int max = 0;
			int w = 0;
			foreach (char c in text ?? string.Empty)
			{
				if (c == '\n')
				{
					w = 0;
					continue;
				}
				w += CharWidth(c, size);
				if (w > max)
				{
					max = w;
				}
			}
			return max;
		}

		public static int CharWidth(char c, int size)
		{
			// 半角 (ASCII と半角カナ) は半分の幅
			if ((c >= 32 && c < 127) || (c >= '\uFF61' && c <= '\uFF9F'))
			{
				return size / 2;
			}
			return size;
		}
	}
}
