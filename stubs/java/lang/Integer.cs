// Stand-in for the Java runtime port's java.lang.Integer: the int limits the game compares with.
namespace java.lang
{
	public static class Integer
	{
		public const int MIN_VALUE = int.MinValue;
	}
}
