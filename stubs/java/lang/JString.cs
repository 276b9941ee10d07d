// Stand-in for the Java runtime port's java.lang.JString: new String(...) and String.valueOf(...).
namespace java.lang
{
	using System.Globalization;
	using System.Text;

	public static class JString
	{
		// new String(bytes): the data files are UTF-8
		public static string New(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		// new String(s): the same text (.NET strings are immutable, so the copy can be shared)
		public static string New(string s)
		{
			return s;
		}

		public static string ValueOf(int v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(long v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(object o)
		{
			return o == null ? "null" : o.ToString();
		}
	}
}
