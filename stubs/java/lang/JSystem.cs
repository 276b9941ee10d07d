// Stand-in for the Java runtime port's java.lang.JSystem (java.lang.System): gc().
namespace java.lang
{
	using System;

	public static class JSystem
	{
		public static void Gc()
		{
			GC.Collect();
		}
	}
}
