using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// 編集企画 (プラン) のデータ
	/// </summary>
	public class PlanData
	{
		// 使うもの (GetUsePoint()[0]) の名前。0 は費用 (万円)
		public static string[] useTypeStr = new string[] { "費用", "体力", "作業量", "ﾃﾞｯｻﾝ", "魅力", "ｼﾅﾘｵ", "個性" };

		public int attribute_;
		public int[] defEquip_;
		public string expTxt_;
		public int ID;
		public int id_;
		public string level_;
		public string name;
		public int useTime_;
		public int[] usePoint_;
		public int[][] moveScr_;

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
			return moveScr_;
		}

		public int[] GetUsePoint()
		{
			return usePoint_;
		}

		/// <summary>
		/// '|' 区切りの 1 行: 名前, 属性, 道ごとの初期所持 (個数+値), 要る時間, レベル表示, 使うもの [種類, 量],
		/// 説明 (タブが改行), 効果 (行数, 各行 個数+値)
		/// </summary>
		public void Load(int index, string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			id_ = index;
			name = MyConnection.GetStrStreamStr();
			attribute_ = MyConnection.GetStrStreamInt();
			defEquip_ = new int[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < defEquip_.Length; i++)
			{
				defEquip_[i] = MyConnection.GetStrStreamInt();
			}
			useTime_ = MyConnection.GetStrStreamInt();
			level_ = MyConnection.GetStrStreamStr();
			usePoint_ = new int[2];
			usePoint_[0] = MyConnection.GetStrStreamInt();
			usePoint_[1] = MyConnection.GetStrStreamInt();
			expTxt_ = MyConnection.GetStrStreamStr().Replace('\t', '\n');
			moveScr_ = ObjectData.LoadScript();
		}
	}
}
