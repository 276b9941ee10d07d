using System;

namespace script
{
	public class KnowEffect
	{
		public static int MOVE_SCR_BUY_RATE;
		public static int MOVE_SCR_COMIC;
		public static int SCR_COMMAND;
		public static int SCR_PARAM_1;
		public static int SCR_PARAM_2;

		public int attribute_;
		public int effectType_;
		public int ID_;
		public int[][] moveScr_;
		public string name_;
		public int[] termScr_;

		public bool CheckExEffect(resource.Comic a0)
		{
			throw new NotImplementedException();
		}

		public bool CheckUseKnowCheck(resource.Comic a0, int a1)
		{
			throw new NotImplementedException();
		}

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

	}
}
