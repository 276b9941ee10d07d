// Stand-in for the framework's bririlin.Assert (src only names it in a using alias).
namespace bririlin
{
	public static class Assert
	{
	}
}
