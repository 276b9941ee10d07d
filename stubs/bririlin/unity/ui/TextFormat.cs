// Stand-in for the framework's text format ("size,style,+offset", e.g. "10,b,+1").
namespace bririlin.unity.ui
{
	public class TextFormat
	{
		private readonly int font_ = -1;
		private readonly string format_;

		private TextFormat(string format)
		{
			format_ = format;
			string[] f = format.Split(',');
			int size;
			if (f.Length > 0 && int.TryParse(f[0].Trim(), out size))
			{
				font_ = size;
			}
		}

		public static TextFormat Create(string format)
		{
			return new TextFormat(format ?? string.Empty);
		}

		/// <summary>
		/// The font size the format asks for, -1 when it gives none.
		/// </summary>
		public int GetFont()
		{
			return font_;
		}

		public override string ToString()
		{
			return format_;
		}
	}
}
