// Stand-in for the device's special-key codes: each special key is mapped onto the DoJa key bit it is pressed with.
namespace device
{
	public static class SpecialKey
	{
		public const int A_SK = 1 << 20;		// 決定
		public const int B_SK = 1 << 21;		// ソフトキー1
		public const int C_SK = 1 << 22;		// ソフトキー2（戻る）
		public const int UP_SK = 1 << 17;
		public const int DOWN_SK = 1 << 19;
		public const int LEFT_SK = 1 << 16;
		public const int RIGHT_SK = 1 << 18;
		public const int L_SK = 1 << 26;		// L (画面の左ボタンも 26 を押す)
		public const int R_SK = 1 << 25;		// R (右ボタンは 25)
	}
}
