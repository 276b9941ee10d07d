using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// ファンレターのデータ
	/// </summary>
	public class FanLetter
	{
		public string bonusRepParam_;
		public int[][] bonusScr_;
		public int ID_;
		public int[] letter_;
		public int max_;
		public int mode_;
		public string name_;
		public int ratioType_;
		public int ratioValue_;
		public string termRepParam_;
		public int[][] termScr_;
		public int timing_;

		/// <summary>
		/// '|' 区切りの 1 行: 差出人, 道 (3 はすべて), 届く時機, 最大回数 (-1 無制限), 確率の種類, 確率,
		/// 文面 (個数+fanLetterTable_ の番号、-1 は間隔), 条件 (行数つきの表), 条件の置き換え文字列,
		/// おまけ (行数つきの表), おまけの置き換え文字列 (文字列の ';' は ',')
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			name_ = MyConnection.GetStrStreamStr();
			mode_ = MyConnection.GetStrStreamInt();
			timing_ = MyConnection.GetStrStreamInt();
			max_ = MyConnection.GetStrStreamInt();
			ratioType_ = MyConnection.GetStrStreamInt();
			ratioValue_ = MyConnection.GetStrStreamInt();
			letter_ = new int[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < letter_.Length; i++)
			{
				letter_[i] = MyConnection.GetStrStreamInt();
			}
			termScr_ = ObjectData.LoadScript();
			termRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
			bonusScr_ = ObjectData.LoadScript();
			bonusRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
		}
	}
}
