// Stand-in for the Java runtime port's java.lang.JInteger (java.lang.Integer): a boxed int and parseInt.
namespace java.lang
{
	using System;
	using System.Globalization;

	public class JInteger
	{
		private readonly int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		public static explicit operator int(JInteger x)
		{
			return x.value_;
		}

		// Integer.parseInt: an optional sign and decimal digits only; anything else throws
		public static int ParseInt(string s)
		{
			int ret;
			if (!int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out ret))
			{
				throw new FormatException("For input string: \"" + s + "\"");
			}
			return ret;
		}
	}
}
