// Stand-in for the Java runtime port's java.util.JRandom (java.util.Random): Java's 48-bit LCG.
namespace java.util
{
	using System;

	public class JRandom
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long MASK = (1L << 48) - 1;
		private static long seedUniquifier_ = 8682522807148012L;
		private static readonly object seedLock_ = new object();

		private long seed_;
		private readonly object lock_ = new object();

		public JRandom()
			: this(NextSeedUniquifier() ^ DateTime.UtcNow.Ticks)
		{
		}

		/// <summary>
		/// Java's Random(long seed) is public; in this stub it is private, so callers cannot choose
		/// a seed.
		/// </summary>
		private JRandom(long seed)
		{
			seed_ = (seed ^ MULTIPLIER) & MASK;
		}

		private static long NextSeedUniquifier()
		{
			lock (seedLock_)
			{
				seedUniquifier_ *= 1181783497276652981L;
				return seedUniquifier_;
			}
		}

		private int Next(int bits)
		{
			lock (lock_)
			{
				seed_ = (seed_ * MULTIPLIER + 0xBL) & MASK;
				return (int)((ulong)seed_ >> (48 - bits));
			}
		}

		// nextInt(): every int value, negatives included
		public int NextInt()
		{
			return Next(32);
		}
	}
}
