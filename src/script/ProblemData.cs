using System;

namespace script
{
	public class ProblemData
	{
		public int attribute;
		public int defEquip_;
		public int ID;
		public int infinity_;
		public string name;
		public int[][] subScript;
		public int u_;
		public int v_;

		public int[][] GetMoveScript()
		{
			throw new NotImplementedException();
		}

		public int[][] GetTermScript()
		{
			throw new NotImplementedException();
		}

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

	}
}
