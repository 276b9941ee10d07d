// Stand-in for the Java runtime port's java.lang.JRunnable (java.lang.Runnable).
namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}
}
