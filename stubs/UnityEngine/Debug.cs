// Stand-in for UnityEngine.Debug: warnings go to standard error.
namespace UnityEngine
{
	using System;

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("warning: " + message);
		}
	}
}
