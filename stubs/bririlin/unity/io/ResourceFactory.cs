// Stand-in for the framework's bririlin.unity.io.ResourceFactory (src only names it in a using alias).
namespace bririlin.unity.io
{
	public static class ResourceFactory
	{
	}
}
