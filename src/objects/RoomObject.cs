using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;

namespace objects
{
	public class RoomObject
	{
		public static MySprite[][] bedAnimeList;
		public static Vector2D[][] humanDef;
		public static MySprite[][] itemDrawInfo;
		public static MySprite[][][] objList;
		public static MySprite[] roomDrawInfo;

		public int angle_;
		public Counter animCount;
		public int arrayID_;
		public int defType;
		public int deskRegistNum_;
		public int doorEnableFlag_;
		public Vector2D humanPos_;
		public ObjectBase item_;
		public int objType_;
		public Vector2D pos_;
		public Vector2D roomPos_;
		public int watchLockFlag_;
		public int watchPlayerFlag_;
		public int writingOnDeskFlag_;
		public int writingPaperCount_;

		public void Draw(Graphics g, bool a1)
		{
			throw new NotImplementedException();
		}

		public void Draw(Graphics a0)
		{
			throw new NotImplementedException();
		}

		public int[] GetChairOffset()
		{
			throw new NotImplementedException();
		}

		public bool HitCheck(int a0, int a1)
		{
			throw new NotImplementedException();
		}

		public void Init(int a0, int a1, int a2)
		{
			throw new NotImplementedException();
		}

		public void Process()
		{
			throw new NotImplementedException();
		}

	}
}
