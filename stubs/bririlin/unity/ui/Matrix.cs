// Stand-in for the framework's 2D transform pushed on a Graphics (kept, not applied: nothing is drawn).
namespace bririlin.unity.ui
{
	public class Matrix
	{
		private int angle_;
		private float cx_, cy_;
		private float sx_ = 1f, sy_ = 1f;

		/// <summary>
		/// Rotation by angle degrees around (cx, cy).
		/// </summary>
		public void SetRotate(int angle, int cx, int cy)
		{
			angle_ = angle;
			cx_ = cx;
			cy_ = cy;
		}

		/// <summary>
		/// Scaling by (sx, sy) around (cx, cy).
		/// </summary>
		public void SetScale(float sx, float sy, float cx, float cy)
		{
			sx_ = sx;
			sy_ = sy;
			cx_ = cx;
			cy_ = cy;
		}

		public override string ToString()
		{
			return "rotate " + angle_ + " scale " + sx_ + "," + sy_ + " at " + cx_ + "," + cy_;
		}
	}
}
