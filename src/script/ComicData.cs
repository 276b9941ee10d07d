using System;

namespace script
{
	public class ComicData
	{
		public static int[][] combiList;
		public static int[] LvUpTable;
		public static int[] settingLvUpTable;

		public int[][] affinity;
		public int badFan_;
		public int createNum;
		public int[] defEquip_;
		public string[] explain;
		public int goodFan_;
		public int ID;
		public int Lv;
		public string name;
		public int[] settingCreateNum;
		public int[] settingDefEquip;
		public int[] settingLv;
		public string[] settingName;
		public int volume;

		public int GetPopular(int a0)
		{
			throw new NotImplementedException();
		}

		public void Load(int a0, string a1)
		{
			throw new NotImplementedException();
		}

	}
}
