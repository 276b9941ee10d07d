// Stand-in for the framework's easing curves.
namespace bririlin.unity.graph
{
	public static class Graph
	{
		/// <summary>
		/// The value between from and to after frame of frames: ease 0 moves evenly, up to 100
		/// slows towards the end (ease out), down to -100 starts slowly (ease in).
		/// </summary>
		public static int Easing(int from, int to, int frames, int frame, int ease)
		{
			double t = frames <= 0 ? 1.0 : System.Math.Max(0.0, System.Math.Min(1.0, (double)frame / frames));
			double e = System.Math.Max(-100, System.Math.Min(100, ease)) / 100.0;
			double curved = e >= 0 ? t * (2 - t) : t * t;
			double k = t + System.Math.Abs(e) * (curved - t);
			return from + (int)System.Math.Round((to - from) * k);
		}
	}
}
