using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.geom;
using mySystem.resource;
using objects;
using resource;
using script;

namespace main
{
	// 部屋と人、描画、セーブ
	public partial class AppData
	{
		public void Save(bool auto)
		{
			throw new NotImplementedException();
		}

		public void LoadSaveData(bool all)
		{
			throw new NotImplementedException();
		}

		public Human GetPlayerHuman()
		{
			throw new NotImplementedException();
		}

		public Room GetRoom(int x, int y)
		{
			throw new NotImplementedException();
		}

		public Room GetRoom(int roomType)
		{
			throw new NotImplementedException();
		}

		public Vector2D GetRoomArrayPos(int x, int y)
		{
			throw new NotImplementedException();
		}

		public RoomObject GetRoomObj(int x, int y, int defType)
		{
			throw new NotImplementedException();
		}

		public Vector GetRoomAllObj()
		{
			throw new NotImplementedException();
		}

		public RoomObject GetEventRoomObj(int defType, int objType, int mode)
		{
			throw new NotImplementedException();
		}

		public void UpdataWall()
		{
			throw new NotImplementedException();
		}

		public void InsertGameObject(int type, int index, int x, int y)
		{
			throw new NotImplementedException();
		}

		public void ZSrotListClear()
		{
			throw new NotImplementedException();
		}

		public void Zsort()
		{
			throw new NotImplementedException();
		}

		public int TransormTopViewX(int x, int y)
		{
			throw new NotImplementedException();
		}

		public int TransormTopViewY(int x, int y)
		{
			throw new NotImplementedException();
		}

		public ImageManager getFloorSetImg()
		{
			throw new NotImplementedException();
		}

		public static void DrawWindow(Graphics g, int type, string title, int w, int h, int mode, string[] text, bool back, bool close = false)
		{
			throw new NotImplementedException();
		}

		public static void DrawBox(Graphics g, int x, int y, int w, int h)
		{
			throw new NotImplementedException();
		}

		public int[] DrawCommand(Graphics g, string str, float x, float y, int anchor, bool active, int margin, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			throw new NotImplementedException();
		}

		public int[] DrawCommand(Graphics g, string str, float x, float y, float w, int anchor, bool active, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			throw new NotImplementedException();
		}

		public static void DrawCurSor(Graphics g, int x, int y, int w, int h, bool active, int frame)
		{
			throw new NotImplementedException();
		}

		public static void DrawFingerSelectArrow(Graphics g, int type, bool active, int x, int y)
		{
			throw new NotImplementedException();
		}

		public static void DrawMoveArrow(Graphics g, int type, int dir, int x, int y, int space)
		{
			throw new NotImplementedException();
		}

		public static void DrawRectFinger(Graphics g, bool active, int[] rect, int type)
		{
			throw new NotImplementedException();
		}

		public static int DrawNumImage(Graphics g, Image img, string num, int x, int y, int anchor, int v, int w, int h, int space, int digits)
		{
			throw new NotImplementedException();
		}

		public static void DrawNumAnimeImage(Graphics g, Image img, string num, int x, int y, int anchor, int v, int w, int h, int space, int digits, int[] anime, int frame)
		{
			throw new NotImplementedException();
		}

		public void DrawOneRoom(Graphics g, Room room, bool objDraw)
		{
			throw new NotImplementedException();
		}

		public void FillScreen(Graphics g, int color, int alpha)
		{
			throw new NotImplementedException();
		}

		public void FillScreen2(Graphics g, int color, int alpha)
		{
			throw new NotImplementedException();
		}

		public void AddPopup(EventWindow window)
		{
			throw new NotImplementedException();
		}
	}
}
