// Stand-in for the Java runtime port's java.lang.JMath (java.lang.Math), handing on to System.Math.
namespace java.lang
{
	using System;

	public static class JMath
	{
		// Math.abs: like Java, the smallest value stays negative instead of throwing
		public static int Abs(int a)
		{
			return a < 0 ? -a : a;
		}

		public static long Abs(long a)
		{
			return a < 0 ? -a : a;
		}

		public static double Sin(double a)
		{
			return Math.Sin(a);
		}

		public static double Cos(double a)
		{
			return Math.Cos(a);
		}

		public static double ToRadians(double deg)
		{
			return deg / 180.0 * Math.PI;
		}
	}
}
