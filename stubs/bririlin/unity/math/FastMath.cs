// Stand-in for the framework's fast maths helpers.
namespace bririlin.unity.math
{
	public static class FastMath
	{
		public static float Sqrt(int value)
		{
			return (float)System.Math.Sqrt(value);
		}
	}
}
