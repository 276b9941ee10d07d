using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// アシスタントのデータ
	/// </summary>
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
		// レベル 0 の月給
		public int payDef_;

		/// <summary>
		/// '|' 区切りの 1 行: 名前, 性別, 頭ID, 体ID, 月給(万円), 所持プラン, 最初から雇える (0),
		/// 紹介文, 能力 (個数+値), 能力の上限 (個数+値), 採用時の会話 (個数+talkList_ の番号), 解雇時の会話 (同)
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			name = MyConnection.GetStrStreamStr();
			gender = MyConnection.GetStrStreamInt();
			headID = MyConnection.GetStrStreamInt();
			bodyID = MyConnection.GetStrStreamInt();
			payDef_ = MyConnection.GetStrStreamInt();
			pay_ = payDef_;
			havePlan_ = MyConnection.GetStrStreamInt();
			defEquip_ = MyConnection.GetStrStreamInt();
			introduce = MyConnection.GetStrStreamStr();
			param_ = LoadList();
			maxParam = LoadList();
			adoptTalk = LoadList();
			dismissTalk = LoadList();
			Lv_ = 0;
		}

		private static int[] LoadList()
		{
			int[] list = new int[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = MyConnection.GetStrStreamInt();
			}
			return list;
		}

		/// <summary>
		/// レベル lv の月給にする (レベルが 1 上がるごとに月給の 50% が上がる)
		/// </summary>
		public int ColLvUpPay(byte lv)
		{
			pay_ = payDef_;
			for (int i = 0; i < lv; i++)
			{
				pay_ += (pay_ * 50) / 100;
			}
			return pay_;
		}
	}
}
