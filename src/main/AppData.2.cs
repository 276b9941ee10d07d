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
	// 部屋と人、セーブ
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

		public void DrawOneRoom(Graphics g, Room room, bool objDraw)
		{
			throw new NotImplementedException();
		}

	}
}
