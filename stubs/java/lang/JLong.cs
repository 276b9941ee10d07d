// Stand-in for the Java runtime port's java.lang.JLong (java.lang.Long): a boxed long.
namespace java.lang
{
	using System.Globalization;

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

		public override bool Equals(object obj)
		{
			JLong o = obj as JLong;
			return o != null && o.value_ == value_;
		}

		public override int GetHashCode()
		{
			return value_.GetHashCode();
		}

		public override string ToString()
		{
			return value_.ToString(CultureInfo.InvariantCulture);
		}
	}
}
