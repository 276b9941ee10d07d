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

		public static int GetConvFukidashiOrderEN(objects.ObjectBase.BALLOON a0)
		{
			throw new NotImplementedException();
		}

		public static objects.ObjectBase LoadItem(string a0)
		{
			throw new NotImplementedException();
		}

		public static objects.ObjectBase LoadParamUp(java.io.DataInputStream a0)
		{
			throw new NotImplementedException();
		}

		public static objects.ObjectBase LoadTrophy(string a0)
		{
			throw new NotImplementedException();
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
