using System;
using bririlin.unity.ui;
using mySystem.io;

namespace script
{
	/// <summary>
	/// 出版社 (連載媒体) のデータ
	/// </summary>
	public class Publisher
	{
		// ファン層の名前 (fanLayer_[i][0]、ComicData.goodFan_ の番号)
		public static string[] fanLisrStr = new string[] { "子供", "少年", "少女", "大人" };
		public static int[][] miniCharList_;
		// 読み切りの結果で増えるファンの割合 % [順位の段階][結果の種類 0-2]
		public static int[][] readOneAddFanRate = new int[][] { new int[] { 10, 5, 2 }, new int[] { 5, 2, 1 }, new int[] { 2, 1, 0 } };
		public static int[] winningManAgeList_;
		public static string[] winningManStrList_;

		public int addExpFirstFlag_;
		public int addRoomFlag_;
		public int attribute_;
		public int bodyID_;
		public int commodityRatio_;
		public int confidence_;
		public int contributionCount_;
		public int deadLine_;
		public int deadLinePlus_;
		public int defOpen_;
		public int exeSerialNum_;
		public string explain;
		public int[][] fanAddCount_;
		public int[][] fanLayer_;
		public int[] getTrophyFlag_;
		public int headID_;
		public int ID;
		public string magazineName;
		public int maxSerialNum_;
		public string name;
		public int nominatFlag_;
		public int[][] nominatNGMove_;
		public string nominatNGStr_;
		public int[][] nominatOKMove_;
		public string nominatOKStr_;
		public int[][] nominatTerm_;
		public string nominatTermStr_;
		public int noRequestModeFlag_;
		public int  passingDefPoint_;
		public int payDef_;
		public int policy_;
		public int[] rankingList_;
		public int readOneAutoDenial_;
		public int[] releaseDate_;
		public int serialAutoDenial_;
		public int visitCount_;
		public int visitWait_;
		public int[][] winnigNGMove_;
		public string winnigNGStr_;
		public int[][] winnigOKMove_;
		public string winnigOKStr_;
		public int[][] winnigTerm_;
		public string winnigTermStr_;

		public int ColComicPoint(resource.Comic a0, bool a1)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

		public int GetCirculation()
		{
			throw new NotImplementedException();
		}

		public int GetFanAllNum()
		{
			throw new NotImplementedException();
		}

		public string GetName()
		{
			throw new NotImplementedException();
		}

		public int GetPayDefault()
		{
			throw new NotImplementedException();
		}

		public int[] GetPointJudgment(int a0, int a1, resource.Comic a2)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// '|' 区切りの 1 行: 名前, 雑誌名, 説明 (タブが改行), 道 (0-2), 頭ID, 体ID, 最初から開いている (0 以外),
		/// 信頼度, 最大連載回数, 原稿料, 採点方針, 合格基準点, 商品率, 発売日 (個数+値),
		/// ファン層 (層の数, 各層 個数+[層の番号, ファン数]), 順位の判定点 (個数+値),
		/// 受賞の条件・成功・失敗と指名の条件・成功・失敗 (各 行数つきの表と置き換え文字列、文字列の ';' は ',')
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			name = MyConnection.GetStrStreamStr();
			magazineName = MyConnection.GetStrStreamStr();
			explain = MyConnection.GetStrStreamStr().Replace('\t', '\n');
			attribute_ = MyConnection.GetStrStreamInt();
			headID_ = MyConnection.GetStrStreamInt();
			bodyID_ = MyConnection.GetStrStreamInt();
			defOpen_ = MyConnection.GetStrStreamInt();
			confidence_ = MyConnection.GetStrStreamInt();
			maxSerialNum_ = MyConnection.GetStrStreamInt();
			payDef_ = MyConnection.GetStrStreamInt();
			policy_ = MyConnection.GetStrStreamInt();
			passingDefPoint_ = MyConnection.GetStrStreamInt();
			commodityRatio_ = MyConnection.GetStrStreamInt();
			releaseDate_ = LoadList();
			fanLayer_ = ObjectData.LoadScript();
			rankingList_ = LoadList();
			winnigTerm_ = ObjectData.LoadScript();
			winnigTermStr_ = LoadRepParam();
			winnigOKMove_ = ObjectData.LoadScript();
			winnigOKStr_ = LoadRepParam();
			winnigNGMove_ = ObjectData.LoadScript();
			winnigNGStr_ = LoadRepParam();
			nominatTerm_ = ObjectData.LoadScript();
			nominatTermStr_ = LoadRepParam();
			nominatOKMove_ = ObjectData.LoadScript();
			nominatOKStr_ = LoadRepParam();
			nominatNGMove_ = ObjectData.LoadScript();
			nominatNGStr_ = LoadRepParam();
			getTrophyFlag_ = new int[3];
			fanAddCount_ = new int[fanLayer_.Length][];
			for (int i = 0; i < fanAddCount_.Length; i++)
			{
				fanAddCount_[i] = new int[1];
			}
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

		private static string LoadRepParam()
		{
			return MyConnection.GetStrStreamStr().Replace(';', ',');
		}

		public void Load(java.io.DataInputStream a0)
		{
			throw new NotImplementedException();
		}

		public void Save(java.io.DataOutputStream a0)
		{
			throw new NotImplementedException();
		}

	}
}
