// Stand-in for the framework's log: writes to standard error only when switched on (off by default).
using System;

namespace bririlin.unity.util
{
	public static class Log
	{
		public static bool enabled = false;

		public static void Info(string text)
		{
			if (enabled)
			{
				Console.Error.WriteLine(text);
			}
		}

		public static void Info(string text, object arg)
		{
			Info(arg == null ? text : text + " " + arg);
		}

		public static void Info(Exception e)
		{
			Info(e.ToString());
		}
	}
}
