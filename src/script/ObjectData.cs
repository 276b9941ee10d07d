using System;

namespace script
{
	public class ObjectData
	{
		public int[] defPram;
		public string effectWord_;
		public int[][] eventScript;
		public int Lv;
		public int[][] LvUpScr_;
		public int imgID_;
		public string imgName;
		public objects.ObjectBase.BALLOON[] touchWord;
		public int materMaxExpCount_;
		public int[] meterMaxCount_;
		public int meterMaxEffect_;
		public string name;
		public int[] param;

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

		public int[] GetParam()
		{
			throw new NotImplementedException();
		}

		public int GetParam(int a0)
		{
			throw new NotImplementedException();
		}

		public void NexGameLvUp(byte a0)
		{
			throw new NotImplementedException();
		}

		public void LvUp()
		{
			throw new NotImplementedException();
		}

	}
}
