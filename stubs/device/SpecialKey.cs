// Stand-in for the device's special-key codes: bits above the DoJa key bits (1 << 0 .. 1 << 22), one per key.
namespace device
{
	public static class SpecialKey
	{
		public const int A_SK = 1 << 23;
		public const int B_SK = 1 << 24;
		public const int C_SK = 1 << 25;
		public const int UP_SK = 1 << 26;
		public const int DOWN_SK = 1 << 27;
		public const int LEFT_SK = 1 << 28;
		public const int RIGHT_SK = 1 << 29;
		public const int L_SK = 1 << 30;
		public const int R_SK = 1 << 31;
	}
}
