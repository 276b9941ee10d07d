using mySystem.io;

namespace script
{
	/// <summary>
	/// 編集企画 (プラン) のデータ
	/// </summary>
	public class PlanData
	{
		// 使うもの (GetUsePoint()[0]) の名前。0 は費用 (万円)、1 体力、2 知識 (窓のアイコンと同じ順)
		public static string[] useTypeStr = new string[] { "費用", "体力", "知識" };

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
		// 熟練度 (レベルが数字のプランの使った回数)
		public int useNum_;
		// レベルアップに要る回数
		public const int LV_UP_NUM = 3;
		public const int LV_MAX = 9;

		/// <summary>
		/// 使った回数を足す。レベルが上がったら true (レベルが "-" のプランは上がらない)
		/// </summary>
		public bool addUseNum(int num)
		{
			int lv;
			if (!int.TryParse(level_, out lv) || LV_MAX <= lv)
			{
				return false;
			}
			useNum_ += num;
			if (useNum_ < LV_UP_NUM)
			{
				return false;
			}
			useNum_ = 0;
			level_ = string.Empty + (lv + 1);
			return true;
		}

		/// <summary>
		/// 作品の製作中に企画を実行する (実行のウィンドウは時間の進む作業ウィンドウ)。0 は企画なし (ノーマルの製作もこれを実行する)
		/// </summary>
		public void ExeScript(resource.Comic com)
		{
			main.AppData.GetInstance().workWindow_ = resource.EventWindow.CreateExePlan(-1, this, com);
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
