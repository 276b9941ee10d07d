// Stand-in for the framework's language setting (Japanese unless switched) and its text lookup.
namespace bririlin.unity.util
{
	public static class Language
	{
		public const int JAPANESE = 0;
		public const int ENGLISH = 1;

		private static int language_ = JAPANESE;

		public static void SetLanguage(int language)
		{
			language_ = language;
		}

		public static int GetLanguage()
		{
			return language_;
		}

		public static bool Japanese()
		{
			return language_ == JAPANESE;
		}

		public static bool English()
		{
			return language_ == ENGLISH;
		}

		/// <summary>
		/// The text for the language; there is no translation table here, so the text itself.
		/// </summary>
		public static string LT(string text)
		{
			return text;
		}

		/// <summary>
		/// LT(text) with "&lt;0&gt;" replaced by arg.
		/// </summary>
		public static string LT(string text, string arg)
		{
			return StringUtil.Replace(LT(text), arg);
		}
	}
}
