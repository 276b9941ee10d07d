using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// 漫画の素材 (テーマ、舞台、道ごとの設定、突発イベント)
	/// </summary>
	public class ComicData
	{
		public const int KIND_THEME = 0;
		public const int KIND_STAGE = 1;
		public const int KIND_SETTING = 2;

		public static int[][] combiList;
		// テーマ・舞台のレベルアップに要る作成数 (Lv ごと)
		public static int[] LvUpTable = new int[] { 3, 6, 10, 15, 20 };
		// 設定のレベルアップに要る作成数 (Lv ごと)
		public static int[] settingLvUpTable = new int[] { 3, 6, 10 };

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

		/// <summary>
		/// 人気: ボリューム + レベル × 10 + add
		/// </summary>
		public int GetPopular(int add)
		{
			return volume + Lv * 10 + add;
		}

		/// <summary>
		/// '|' 区切りの 1 行。
		/// テーマ・舞台: 名前, ボリューム, 好むファン層, 嫌うファン層, 道ごとの初期所持 (個数+値),
		/// 道ごとの設定との相性 (道の数, 各道 個数+値)。
		/// 設定 (道ごとに 1 行): 設定の数, 各設定 [名前, 初期所持(0 以外), 説明 (タブが改行)]。
		/// 突発イベント: 名前。
		/// </summary>
		public void Load(int kind, string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			Lv = 0;
			createNum = 0;
			if (kind == KIND_THEME || kind == KIND_STAGE)
			{
				name = MyConnection.GetStrStreamStr();
				volume = MyConnection.GetStrStreamInt();
				goodFan_ = MyConnection.GetStrStreamInt();
				badFan_ = MyConnection.GetStrStreamInt();
				defEquip_ = new int[MyConnection.GetStrStreamInt()];
				for (int i = 0; i < defEquip_.Length; i++)
				{
					defEquip_[i] = MyConnection.GetStrStreamInt();
				}
				affinity = ObjectData.LoadScript();
			}
			else if (kind == KIND_SETTING)
			{
				int n = MyConnection.GetStrStreamInt();
				settingName = new string[n];
				settingDefEquip = new int[n];
				explain = new string[n];
				settingCreateNum = new int[n];
				settingLv = new int[n];
				for (int i = 0; i < n; i++)
				{
					settingName[i] = MyConnection.GetStrStreamStr();
					settingDefEquip[i] = MyConnection.GetStrStreamInt();
					explain[i] = MyConnection.GetStrStreamStr().Replace('\t', '\n');
				}
			}
			else
			{
				name = MyConnection.GetStrStreamStr();
			}
		}
	}
}
