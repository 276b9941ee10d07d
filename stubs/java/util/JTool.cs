// Stand-in for the Java runtime port's java.util.JTool: Java's new T[a][b]... as jagged .NET arrays.
namespace java.util
{
	using System;

	public static class JTool
	{
		// MakeArray<int[][]>(3, 2) == new int[3][2]: every level given is filled, the rest stay null
		public static T MakeArray<T>(params int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int level)
		{
			Type elem = type.GetElementType();
			Array ret = Array.CreateInstance(elem, dims[level]);
			if (level + 1 < dims.Length)
			{
				for (int i = 0; i < ret.Length; i++)
				{
					ret.SetValue(Make(elem, dims, level + 1), i);
				}
			}
			return ret;
		}
	}
}
