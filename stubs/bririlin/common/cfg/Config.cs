// Stand-in for the framework's build switches bririlin.common.cfg.Config (release values).
namespace bririlin.common.cfg
{
	public static class Config
	{
		public static readonly bool DEBUG = false;
		public static readonly bool PRINT = false;
		public static readonly bool DEBUG_CMD = false;
		public static readonly bool DEBUG_FAST = false;
		public static readonly bool PTW = false;
		// 登録チェックは常に有効
		public static readonly bool REGIST_ENABLE = true;
		public static readonly bool TRIAL_VERSION = false;
	}
}
