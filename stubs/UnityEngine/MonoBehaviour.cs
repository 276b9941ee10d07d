// Stand-in for Unity's MonoBehaviour (the host calls the messages Unity would send).
namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}
