using System;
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

		public bool CheckExEffect(resource.Comic a0)
		{
			throw new NotImplementedException();
		}

		public bool CheckUseKnowCheck(resource.Comic a0, int a1)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// ',' 区切りの 1 行: 名前, 属性, 効果の種類, 条件 (個数+値), 効果 (行数, 各行 個数+[命令, 値1, 値2])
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
