using System;

namespace script
{
	public class AssistantData
	{
		public int[] adoptTalk;
		public int bodyID;
		public int gender;
		public int havePlan_;
		public int headID;
		public int ID;
		public string introduce;
		public byte Lv_;
		public int[] dismissTalk;
		public int defEquip_;
		public int[] maxParam;
		public string name;
		public int[] param_;
		public int pay_;

		public void Load(string a0)
		{
			throw new NotImplementedException();
		}

		public int ColLvUpPay(byte a0)
		{
			throw new NotImplementedException();
		}
	}
}
