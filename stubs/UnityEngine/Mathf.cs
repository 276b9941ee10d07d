// Stand-in for UnityEngine.Mathf: src only names it in a using alias and calls no member.
namespace UnityEngine
{
	public static class Mathf
	{
	}
}
