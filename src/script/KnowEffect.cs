using mySystem.io;

namespace script
{
	/// <summary>
	/// 知識 (漫画に付く効果) のデータ
	/// </summary>
	public class KnowEffect
	{
		public const int MOVE_SCR_NONE = 0;
		public const int MOVE_SCR_COMIC = 1;
		public const int MOVE_SCR_BUY_RATE = 2;
		public const int SCR_COMMAND = 0;
		public const int SCR_PARAM_1 = 1;
		public const int SCR_PARAM_2 = 2;

		public int attribute_;
		public int effectType_;
		public int ID_;
		public int[][] moveScr_;
		public string name_;
		public int[] termScr_;

		/// <summary>
		/// 特別な知識 (属性 1): 直前の話の知識の履歴 (knowEffectHistory_ の最後) が条件の並びと同じ
		/// </summary>
		public bool CheckExEffect(resource.Comic com)
		{
			if (attribute_ != 1)
			{
				return false;
			}
			int start = com.knowEffectHistory_.Length - termScr_.Length;
			for (int i = 0; i < termScr_.Length; i++)
			{
				if (com.knowEffectHistory_[start + i] != termScr_[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// ふつうの知識 (属性 0): 条件 [設定 (-1 はどれでも), 知識の下限, 上限] に、作品の設定と使う知識 (+add) が合う
		/// </summary>
		public bool CheckUseKnowCheck(resource.Comic com, int add)
		{
			if (attribute_ != 0)
			{
				return false;
			}
			int know = com.setting_[resource.Comic.SETTING_KNOW] + add;
			return (termScr_[0] < 0 || termScr_[0] == com.setting_[resource.Comic.SETTING_SETTING])
				&& termScr_[1] <= know && know <= termScr_[2];
		}

		/// <summary>
		/// ',' 区切りの 1 行: 名前, 属性 (0 ふつう、1 特別), 効果の種類 (1 良い、2 悪い), 条件 (個数+値), 効果 (行数, 各行 個数+[命令, 値1, 値2])
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, ",");
			name_ = MyConnection.GetStrStreamStr();
			attribute_ = MyConnection.GetStrStreamInt();
			effectType_ = MyConnection.GetStrStreamInt();
			termScr_ = new int[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < termScr_.Length; i++)
			{
				termScr_[i] = MyConnection.GetStrStreamInt();
			}
			moveScr_ = ObjectData.LoadScript();
		}
	}
}
