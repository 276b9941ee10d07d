// Stand-in for the SDK's Singleton<T>: one shared instance per type.
public class Singleton<T> where T : new()
{
	public static readonly T Instance = new T();
}
