// Stand-in for Unity's Input: the number of touches the host holds this frame.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get; set; }
	}
}
