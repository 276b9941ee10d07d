// Stand-in for the Java runtime port's java.lang.JLong (java.lang.Long): a boxed long.
namespace java.lang
{
	public class JLong
	{
		private readonly long value_;

		public JLong(long value)
		{
			value_ = value;
		}

		public long LongValue()
		{
			return value_;
		}
	}
}
