using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;

namespace objects
{
	public class ObjectBase
	{
		// 吹き出しの種類
		public enum BALLOON
		{
			OHAYOU,
			KONNITIWA,
			YOROSHIKU,
			SAYONARA,
			OTUKARESAMA,
			TUKARETA,
			IIASADA,
			MUNYA_MUNYA,
			NANIWOSIYOU,
			STOCK_NAI,
			ITEM_HAKKEN,
			TISHIKI_GET,
			GANBARUZO,
			DOKI_DOKI,
			RIRAKKUSU,
			DOREDORE,
			MUMUMU,
			GENERAL_PIC_UP_01,
			GENERAL_PIC_UP_02,
			GENERAL_PIC_UP_03,
			GENERAL_PIC_UP_04,
			GENERAL_PIC_UP_05,
			GENERAL_CHARA_UP_01,
			GENERAL_CHARA_UP_02,
			GENERAL_CHARA_UP_03,
			GENERAL_CHARA_UP_04,
			GENERAL_CHARA_UP_05,
			GENERAL_STORY_UP_01,
			GENERAL_STORY_UP_02,
			GENERAL_STORY_UP_03,
			GENERAL_STORY_UP_04,
			GENERAL_STORY_UP_05,
			GENERAL_UNIQUE_UP_01,
			GENERAL_UNIQUE_UP_02,
			GENERAL_UNIQUE_UP_03,
			GENERAL_UNIQUE_UP_04,
			GENERAL_UNIQUE_UP_05,
			WK_PIC_UP_01,
			WK_PIC_UP_02,
			WK_PIC_UP_03,
			WK_PIC_UP_04,
			WK_PIC_UP_05,
			WK_PIC_UP_06,
			WK_PIC_UP_07,
			WK_PIC_UP_08,
			WK_PIC_UP_09,
			WK_PIC_UP_10,
			WK_CHARA_UP_01,
			WK_CHARA_UP_02,
			WK_CHARA_UP_03,
			WK_CHARA_UP_04,
			WK_CHARA_UP_05,
			WK_CHARA_UP_06,
			WK_CHARA_UP_07,
			WK_CHARA_UP_08,
			WK_CHARA_UP_09,
			WK_CHARA_UP_10,
			WK_STORY_UP_01,
			WK_STORY_UP_02,
			WK_STORY_UP_03,
			WK_STORY_UP_04,
			WK_STORY_UP_05,
			WK_STORY_UP_06,
			WK_STORY_UP_07,
			WK_STORY_UP_08,
			WK_STORY_UP_09,
			WK_STORY_UP_10,
			WK_UNIQUE_UP_01,
			WK_UNIQUE_UP_02,
			WK_UNIQUE_UP_03,
			WK_UNIQUE_UP_04,
			WK_UNIQUE_UP_05,
			WK_UNIQUE_UP_06,
			WK_UNIQUE_UP_07,
			WK_UNIQUE_UP_08,
			WK_UNIQUE_UP_09,
			WK_UNIQUE_UP_10,
			MAX,
		}

		public static MySprite[] balloonList;

		public int effectScr_;
		public int getCompany_;
		public int getDate_;
		public int getMonth_;
		public int getYear_;
		public int imgID_;
		public int miniHumanGoHomeFlag_;
		public int miniHumanGoHomeWait_;
		public int mode_;
		public string name_;
		public Vector2D pos_;
		public int effectNum_;
		public int u_;
		public int v_;

		public static objects.ObjectBase CreateGrowStar(int a0, int a1, int a2, int a3, int a4)
		{
			throw new NotImplementedException();
		}

		public static ObjectBase CreateItem(int a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

		public static objects.ObjectBase CreateMiniHuman(int a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

		public static objects.ObjectBase CreateParamUpObj(int a0, int a1, int a2, int a3, int a4)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics g, int a1)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics a0)
		{
			throw new NotImplementedException();
		}

		public static void DrawFukidashi(Graphics a0, int a1, int a2, objects.ObjectBase.BALLOON a3)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// 英語版の吹き出し画像で何段目か (英語版の画像は吹き出しの種類の順に 1 段ずつ並ぶ)
		/// </summary>
		public static int GetConvFukidashiOrderEN(objects.ObjectBase.BALLOON balloon)
		{
			return (int)balloon;
		}

		/// <summary>
		/// アイテム: ',' 区切りの 1 行 [名前, アイコンの u, v, 使ったときの効果 (dataList_ の番号)]
		/// </summary>
		public static objects.ObjectBase LoadItem(string txt)
		{
			ObjectBase item = new ObjectBase();
			mySystem.io.MyConnection.SetStrStream(txt, ",");
			item.name_ = mySystem.io.MyConnection.GetStrStreamStr();
			item.u_ = mySystem.io.MyConnection.GetStrStreamInt();
			item.v_ = mySystem.io.MyConnection.GetStrStreamInt();
			item.effectNum_ = mySystem.io.MyConnection.GetStrStreamInt();
			return item;
		}

		public static objects.ObjectBase LoadParamUp(java.io.DataInputStream a0)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// トロフィー: ',' 区切りの 1 行 [名前, 画像番号, 出版社の番号 (-1 なし), 受賞時の新発見 (finadata_ の番号, -1 なし)]
		/// </summary>
		public static objects.ObjectBase LoadTrophy(string txt)
		{
			ObjectBase trophy = new ObjectBase();
			mySystem.io.MyConnection.SetStrStream(txt, ",");
			trophy.name_ = mySystem.io.MyConnection.GetStrStreamStr();
			trophy.imgID_ = mySystem.io.MyConnection.GetStrStreamInt();
			trophy.mode_ = mySystem.io.MyConnection.GetStrStreamInt();
			trophy.effectScr_ = mySystem.io.MyConnection.GetStrStreamInt();
			return trophy;
		}

		public bool Process()
		{
			throw new NotImplementedException();
		}

		public void SaveParamUp(java.io.DataOutputStream a0)
		{
			throw new NotImplementedException();
		}

	}
}
