/*
 * Holds one publisher's table data and play state, scores a comic against the publisher's policy,
 * and turns that score into an accept judgment, grades and pay. Text Load parses a '|'-separated
 * line through MyConnection in a fixed order, reuses ObjectData.LoadScript for its tables, and
 * then sets the play flags to their starting values. Binary Save and Load write and read every
 * field in the same order, so any change to one must be mirrored in the other. The static tables
 * are shared by all publishers.
 */
using System;
using bririlin.unity.ui;
using mySystem.io;
using mySystem.ui;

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
		// 読み切りの結果で増えるファンの割合 % [親密度 (2 より上は 2)][結果の種類 0-2]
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

		// 判定ごとの賞金・原稿料 (原稿料の基本 × [判定]): [0] 新人賞の選考 (新人大賞の前の投稿・持ち込み)、[1] それ以外
		private static readonly int[][] PAY_RATE = new int[][] { new int[] { 0, 0, 10, 20, 50 }, new int[] { 0, 0, 1, 2, 3 } };
		// 評価の表示 (gradePoint_[1..4]) に並ぶ評価の番号: 画力, ｽﾄｰﾘｰ, ｷｬﾗｸﾀｰ, 個性
		private static readonly int[] GRADE_PARAM = new int[] { 0, 2, 1, 3 };

		/// <summary>
		/// 採点: 評価 (絵・演出・ｽﾄｰﾘｰ・個性は /100、人気はそのまま) を、重視項目 (policy_) は 1/2、その他は 1/3 で足す。
		/// average なら連載の平均 (serialAveParam_ を今週までの回数で割る) で採点する
		/// </summary>
		public int ColComicPoint(resource.Comic com, bool average)
		{
			// In average mode the divisor is the number of history entries plus one. For example,
			// a sum of 6000 with two history entries averages to 2000.
			int num = 1;
			if (average)
			{
				num = com.rankHistory.Size() + 1;
			}
			int point = 0;
			for (int i = 0; i < com.param_.Length; i++)
			{
				// Integer division truncates each value before scaling.
				int param = average ? com.serialAveParam_[i] / num : com.param_[i];
				if (i != resource.Comic.PARAM_POPULAR)
				{
					// For example, 250 becomes 2, and popularity is used unscaled.
					param /= 100;
				}
				// Each term truncates on its own. For example, a param of 7 adds 3 when it is the
				// policy item and 2 otherwise.
				point += (i == policy_) ? param / 2 : param / 3;
				if (main.AppData.DEBUG_INFO)
				{
					main.AppData.debugComicStr_ += resource.Comic.paramNameStr[i] + "=" + param + "\n";
				}
			}
			return point;
		}

		/// <summary>
		/// 判定: [0] 1 不採用、2～4 採用 (合格点の 1 倍、2 倍、3 倍から)、[1] 賞金・原稿料 (万円)。
		/// 合格点は合格基準点、読切の依頼 (type 2～4: 親密度 1～3) は親密度 1 つにつき 10% 上がる。
		/// 作品の評価 (gradePoint_) も付ける: 合格点で 2、その半分ごとに 1 (0～5)
		/// </summary>
		public int[] GetPointJudgment(int type, int point, resource.Comic com)
		{
			// Type 3 raises the line by 10% and type 4 by 20%, while types 2 and below keep it.
			// For example, a passing point of 50 with type 4 gives 60.
			int line = passingDefPoint_ * (10 + Math.Max(0, type - 2)) / 10;
			// A minimum of 1 keeps the divisions below from dividing by zero when passingDefPoint_
			// is 0.
			if (line <= 0)
			{
				line = 1;
			}
			int judge = 1;
			if (line * 3 <= point)
			{
				judge = 4;
			}
			else if (line * 2 <= point)
			{
				judge = 3;
			}
			else if (line <= point)
			{
				judge = 2;
			}
			com.gradePoint_[0] = (sbyte)Math.Min(5, point * 2 / line);
			for (int i = 0; i < GRADE_PARAM.Length; i++)
			{
				// 釣り合った作品なら 採点 = 評価 × 5/3 なので、同じ段階になるよう 10/3 を掛ける
				com.gradePoint_[i + 1] = (sbyte)Math.Min(5, com.param_[GRADE_PARAM[i]] / 100 * 10 / (line * 3));
			}
			// Row 0 applies only when type ≤ 1, no serial has run (exeSerialNum_ 0) and
			// getTrophyFlag_[0] is 1. With payDef_ 5 and judge 3 that pays 100, against 10 from
			// row 1, and judge 1 always pays 0.
			return new int[] { judge, payDef_ * PAY_RATE[type <= 1 && exeSerialNum_ == 0 && getTrophyFlag_[0] == 1 ? 0 : 1][judge] };
		}

		/// <summary>
		/// 雑誌の表紙 (58x58、横に出版社、縦に道)
		/// </summary>
		public void Draw(Graphics g, int x, int y)
		{
			// Picks a 58x58 cell from common image 167, with the column from ID and the row from
			// attribute_.
			GraphicsEx.DrawImageEx(g, main.AppData.GetInstance().commonImg.GetImg(167), x, y, ID * 58, attribute_ * 58, 58, 58);
		}

		/// <summary>
		/// 発行部数 (万部): (固定ファンの合計 + 一般ファン / 10) / 2
		/// </summary>
		public int GetCirculation()
		{
			// For example, 300 fixed fans and 1000 player fans give (300 + 100) / 2 = 200.
			return (GetFanAllNum() + main.AppData.GetInstance().player.GetPlayerFan() / 10) / 2;
		}

		/// <summary>
		/// 固定ファン (ファン層ごと) の合計
		/// </summary>
		public int GetFanAllNum()
		{
			int num = 0;
			for (int i = 0; i < fanLayer_.Length; i++)
			{
				// Column 1 of each fan-layer row holds its fan count.
				num += fanLayer_[i][1];
			}
			return num;
		}

		/// <summary>
		/// 会話に出す名前
		/// </summary>
		public string GetName()
		{
			return system.BririlinText.LT("<0>編集者", name);
		}

		/// <summary>
		/// 原稿料の基本 (万円): 受賞 (getTrophyFlag_[2] が 0) の後は 8 倍
		/// </summary>
		public int GetPayDefault()
		{
			// The multiplier applies while flag [2] is 0, so payDef_ 5 gives 40, and gives 5
			// otherwise.
			return getTrophyFlag_[2] == 0 ? payDef_ * 8 : payDef_;
		}

		/// <summary>
		/// '|' 区切りの 1 行: 名前, 雑誌名, 説明 (タブが改行), 道 (0-2), 頭ID, 体ID, 最初から開いている (0),
		/// 信頼度, 最大連載回数, 原稿料, 採点方針, 合格基準点, 商品率, 発売日 (個数+曜日 0-6),
		/// ファン層 (層の数, 各層 個数+[層の番号, ファン数]), 順位の判定点 (個数+4 つの帯の下限、高い順),
		/// 受賞の条件・成功・失敗と指名の条件・成功・失敗 (各 行数つきの表と置き換え文字列、文字列の ';' は ',')
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			name = MyConnection.GetStrStreamStr();
			magazineName = MyConnection.GetStrStreamStr();
			// Tabs in the data stand for line breaks in the shown text.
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
			// Each fan-layer row is read as a count-prefixed list, the same form as the tables
			// below.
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
			// 賞はどれもまだ取っていない (1。[0] 新人賞、[2] 漫画賞)、読切の初めての好評で経験値が入る (1)
			getTrophyFlag_ = new int[] { 1, 1, 1 };
			addExpFirstFlag_ = 1;
			// 読切と連載の依頼は手動で判断 (1。0 は常に断る)
			readOneAutoDenial_ = 1;
			serialAutoDenial_ = 1;
			// 依頼が来る (1。0 は断り続けて親密度が 1 に落ちた、依頼の来ない状態)
			noRequestModeFlag_ = 1;
			// 漫画賞の候補にはまだなっていない (1。0 が候補)
			nominatFlag_ = 1;
			// One single-element, zeroed counter per fan layer, so it lines up with fanLayer_ by
			// index.
			fanAddCount_ = new int[fanLayer_.Length][];
			for (int i = 0; i < fanAddCount_.Length; i++)
			{
				fanAddCount_[i] = new int[1];
			}
		}

		private static int[] LoadList()
		{
			// The first value is the count. A count of 0 gives an empty array and reads nothing
			// more.
			int[] list = new int[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = MyConnection.GetStrStreamInt();
			}
			return list;
		}

		private static string LoadRepParam()
		{
			// Every ';' in the field becomes ',' in the kept string.
			return MyConnection.GetStrStreamStr().Replace(';', ',');
		}

		/// <summary>
		/// Save と同じ順に読む (表のデータも含むので、作りたての Publisher に読める)
		/// </summary>
		public void Load(java.io.DataInputStream var_in)
		{
			// The read order must match Save exactly, because the stream carries no field names.
			name = MyConnection.ReadString(var_in);
			magazineName = MyConnection.ReadString(var_in);
			explain = MyConnection.ReadString(var_in);
			// Indices 0 to 22 follow the packed array written in Save.
			int[] val = MyConnection.ReadIntArray(var_in);
			ID = val[0];
			attribute_ = val[1];
			headID_ = val[2];
			bodyID_ = val[3];
			defOpen_ = val[4];
			confidence_ = val[5];
			maxSerialNum_ = val[6];
			payDef_ = val[7];
			policy_ = val[8];
			passingDefPoint_ = val[9];
			commodityRatio_ = val[10];
			addExpFirstFlag_ = val[11];
			addRoomFlag_ = val[12];
			contributionCount_ = val[13];
			deadLine_ = val[14];
			deadLinePlus_ = val[15];
			exeSerialNum_ = val[16];
			nominatFlag_ = val[17];
			noRequestModeFlag_ = val[18];
			readOneAutoDenial_ = val[19];
			serialAutoDenial_ = val[20];
			visitCount_ = val[21];
			visitWait_ = val[22];
			releaseDate_ = MyConnection.ReadIntArray(var_in);
			rankingList_ = MyConnection.ReadIntArray(var_in);
			getTrophyFlag_ = MyConnection.ReadIntArray(var_in);
			fanLayer_ = MyConnection.ReadIntDoubleArray(var_in);
			fanAddCount_ = MyConnection.ReadIntDoubleArray(var_in);
			winnigTerm_ = MyConnection.ReadIntDoubleArray(var_in);
			winnigOKMove_ = MyConnection.ReadIntDoubleArray(var_in);
			winnigNGMove_ = MyConnection.ReadIntDoubleArray(var_in);
			nominatTerm_ = MyConnection.ReadIntDoubleArray(var_in);
			nominatOKMove_ = MyConnection.ReadIntDoubleArray(var_in);
			nominatNGMove_ = MyConnection.ReadIntDoubleArray(var_in);
			winnigTermStr_ = MyConnection.ReadString(var_in);
			winnigOKStr_ = MyConnection.ReadString(var_in);
			winnigNGStr_ = MyConnection.ReadString(var_in);
			nominatTermStr_ = MyConnection.ReadString(var_in);
			nominatOKStr_ = MyConnection.ReadString(var_in);
			nominatNGStr_ = MyConnection.ReadString(var_in);
		}

		public void Save(java.io.DataOutputStream var_out)
		{
			MyConnection.WriteString(var_out, name);
			MyConnection.WriteString(var_out, magazineName);
			MyConnection.WriteString(var_out, explain);
			// The order of this packed array defines the val indices read back in Load.
			MyConnection.WriteIntArray(var_out, new int[] {
				ID, attribute_, headID_, bodyID_, defOpen_, confidence_, maxSerialNum_, payDef_, policy_, passingDefPoint_,
				commodityRatio_, addExpFirstFlag_, addRoomFlag_, contributionCount_, deadLine_, deadLinePlus_, exeSerialNum_,
				nominatFlag_, noRequestModeFlag_, readOneAutoDenial_, serialAutoDenial_, visitCount_, visitWait_ });
			MyConnection.WriteIntArray(var_out, releaseDate_);
			MyConnection.WriteIntArray(var_out, rankingList_);
			// getTrophyFlag_ is saved with the tables, so the award state survives a reload.
			MyConnection.WriteIntArray(var_out, getTrophyFlag_);
			MyConnection.WriteIntDoubleArray(var_out, fanLayer_);
			MyConnection.WriteIntDoubleArray(var_out, fanAddCount_);
			MyConnection.WriteIntDoubleArray(var_out, winnigTerm_);
			MyConnection.WriteIntDoubleArray(var_out, winnigOKMove_);
			MyConnection.WriteIntDoubleArray(var_out, winnigNGMove_);
			MyConnection.WriteIntDoubleArray(var_out, nominatTerm_);
			MyConnection.WriteIntDoubleArray(var_out, nominatOKMove_);
			MyConnection.WriteIntDoubleArray(var_out, nominatNGMove_);
			MyConnection.WriteString(var_out, winnigTermStr_);
			MyConnection.WriteString(var_out, winnigOKStr_);
			MyConnection.WriteString(var_out, winnigNGStr_);
			MyConnection.WriteString(var_out, nominatTermStr_);
			MyConnection.WriteString(var_out, nominatOKStr_);
			MyConnection.WriteString(var_out, nominatNGStr_);
		}
	}
}
