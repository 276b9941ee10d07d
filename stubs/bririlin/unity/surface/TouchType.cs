// Stand-in for the framework's touch kinds, which double as key bits (TouchType.DECIDE = the select key).
namespace bririlin.unity.surface
{
	public static class TouchType
	{
		public const int DECIDE = 1 << 20;
		public const int SOFT_KEY_LEFT = 1 << 21;
		public const int SOFT_KEY_RIGHT = 1 << 22;
		// 三つ目のソフトキー
		public const int SOFT_KEY2 = 1 << 23;
		// 領域の種類としてだけ使うもの
		public const int EVENT = 6;
		public const int HOLD = 7;
		public const int MOVE = 8;
	}
}
