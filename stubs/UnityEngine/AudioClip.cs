// Stand-in for UnityEngine.AudioClip: src only passes it around and calls no member (there is no sound here).
namespace UnityEngine
{
	public class AudioClip
	{
	}
}
