// Stand-in for the framework's maths helpers (sorting table rows).
using System.Linq;

namespace bririlin.unity.math
{
	public static class KairoMath
	{
		/// <summary>
		/// Returns the rows of data sorted by column target, ascending when up, else
		/// descending; rows with equal keys keep their order.
		/// </summary>
		public static int[][] QSort(int[][] data, int target, bool up)
		{
			return up ? data.OrderBy(r => r[target]).ToArray() : data.OrderByDescending(r => r[target]).ToArray();
		}
	}
}
