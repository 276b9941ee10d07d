using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;

namespace objects
{
	public class Room
	{
		public static MySprite[] wallLeftList;
		public static MySprite[] wallTopList;

		public int floorType_;
		public RoomObject[] obj_;
		public int attribute_;
		public int wallLeft_;
		public int wallTop_;
		public Vector2D pos_;
		public int roomNameIndex_;
		public int roomType_;

		public Room(int roomType, int x, int y)
		{
			throw new NotImplementedException();
		}

		public bool DrawWallTop(Graphics g, bool a1, bool a2 = false)
		{
			throw new NotImplementedException();
		}

		public bool DrawWallLeft(Graphics g, bool a1, bool a2 = false)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

	}
}
