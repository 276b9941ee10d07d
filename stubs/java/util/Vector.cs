// Stand-in for the Java runtime port's java.util.Vector (raw type): a Vector<T> of object.
namespace java.util
{
	public class Vector : Vector<object>
	{
		public Vector()
		{
		}

		public Vector(int capacity)
			: base(capacity)
		{
		}
	}
}
