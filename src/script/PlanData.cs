using System;

namespace script
{
	public class PlanData
	{
		public static string[] useTypeStr;

		public int attribute_;
		public int[] defEquip_;
		public string expTxt_;
		public int ID;
		public int id_;
		public string level_;
		public string name;
		public int useTime_;

		public bool addUseNum(int a0)
		{
			throw new NotImplementedException();
		}

		public void ExeScript(resource.Comic a0)
		{
			throw new NotImplementedException();
		}

		public int[][] GetMoveScript()
		{
			throw new NotImplementedException();
		}

		public int[] GetUsePoint()
		{
			throw new NotImplementedException();
		}

		public void Load(int a0, string a1)
		{
			throw new NotImplementedException();
		}

	}
}
