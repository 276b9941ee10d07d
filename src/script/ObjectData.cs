/*
 * Holds one placeable object's data, parsed from a comma-separated text line through the shared
 * MyConnection string stream, together with its current level. Load reads the fields in a fixed
 * order and uses LoadScript for count-prefixed tables. LvUp and NexGameLvUp later raise param in
 * place from the LvUpScr_ table, while defPram keeps the values as loaded.
 */
using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// 機材・家具などのオブジェのデータ
	/// </summary>
	public class ObjectData
	{
		public int[] defPram;
		public string effectWord_;
		public int[][] eventScript;
		public int Lv;
		public int[][] LvUpScr_;
		public int imgID_;
		public string imgName;
		public objects.ObjectBase.BALLOON[] touchWord;
		public int materMaxExpCount_;
		public int[] meterMaxCount_;
		public int meterMaxEffect_;
		public string name;
		public int[] param;

		/// <summary>
		/// ',' 区切りの 1 行: 種類, 名前, 画像名, 効果の言葉, 能力 (個数+値),
		/// 触ったときの吹き出し (個数+BALLOON), レベルアップ表 (行数, 各行 個数+[必要経験値, 発見ID(-99 なし), 能力の上がり幅]),
		/// 発見イベント (行数, 各行 個数+[見た回数, 確率, アイテムID]), 見たときの効果 (dataList_ の番号)
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, ",");
			// The kind field is read and discarded only to move the stream past it.
			MyConnection.GetStrStreamInt();
			name = MyConnection.GetStrStreamStr();
			imgName = MyConnection.GetStrStreamStr();
			effectWord_ = MyConnection.GetStrStreamStr();
			param = new int[MyConnection.GetStrStreamInt()];
			// defPram copies the loaded values because LvUp changes param in place.
			defPram = new int[param.Length];
			for (int i = 0; i < param.Length; i++)
			{
				param[i] = MyConnection.GetStrStreamInt();
				defPram[i] = param[i];
			}
			touchWord = new objects.ObjectBase.BALLOON[MyConnection.GetStrStreamInt()];
			for (int i = 0; i < touchWord.Length; i++)
			{
				touchWord[i] = (objects.ObjectBase.BALLOON)MyConnection.GetStrStreamInt();
			}
			LvUpScr_ = LoadScript();
			eventScript = LoadScript();
			// One zeroed counter per event-script row.
			meterMaxCount_ = new int[eventScript.Length];
			meterMaxEffect_ = MyConnection.GetStrStreamInt();
			Lv = 0;
			materMaxExpCount_ = 0;
		}

		/// <summary>
		/// 行数つき、各行も個数つきの表を読む
		/// </summary>
		public static int[][] LoadScript()
		{
			// For example, the stream 2,1,5,3,7,8,9 gives {{5},{7,8,9}}, and a leading 0 gives an
			// empty table.
			int[][] scr = new int[MyConnection.GetStrStreamInt()][];
			for (int i = 0; i < scr.Length; i++)
			{
				scr[i] = new int[MyConnection.GetStrStreamInt()];
				for (int j = 0; j < scr[i].Length; j++)
				{
					scr[i][j] = MyConnection.GetStrStreamInt();
				}
			}
			return scr;
		}

		public int[] GetParam()
		{
			return param;
		}

		public int GetParam(int index)
		{
			return param[index];
		}

		/// <summary>
		/// 前のゲームのレベルまで上げ直す
		/// </summary>
		public void NexGameLvUp(byte lv)
		{
			// The table length bound keeps LvUp from indexing past the last row when the saved
			// level is higher than the table allows.
			while (Lv < lv && Lv < LvUpScr_.Length)
			{
				LvUp();
			}
		}

		/// <summary>
		/// レベルアップ: 持っている能力 (0 でないもの) が表の上がり幅だけ上がる
		/// </summary>
		public void LvUp()
		{
			// Column 2 of the current level's row is the gain. For example, param {3,0,5} with a
			// gain of 2 becomes {5,0,7}, and zero entries stay zero. LvUp itself does not check
			// the table bound.
			int add = LvUpScr_[Lv][2];
			for (int i = 0; i < param.Length; i++)
			{
				if (param[i] != 0)
				{
					param[i] += add;
				}
			}
			Lv++;
		}
	}
}
