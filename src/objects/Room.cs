/*
 * Builds one grid cell of the house layout from a room type id, looking up its floor image,
 * attribute and name index in roomDef and placing the objects listed in roomObjSet as RoomObject
 * instances in screen space. The constructor converts the column and row into an isometric pixel
 * origin, and every draw call (floor and the two wall edges) is relative to that origin. The wall
 * indices wallLeft_ and wallTop_ select entries of the static wall sprite tables; they start as
 * plain walls and are set from outside afterwards.
 */
using System;
using bririlin.unity.ui;
using java.util;
using main;
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using mySystem.ui;

namespace objects
{
	/// <summary>
	/// 間取りの 1 マス (188x94 のひし形の床)
	/// 列 x が 1 つ進むと (94, 47)、行 y が 1 つ進むと壁の厚みを含めて (-126, 63) ずれる
	/// </summary>
	public class Room
	{
		// 壁の絵 [0 なし 1 壁 2 出入り口のある壁] (左上の辺と右上の辺)
		public static MySprite[] wallLeftList = new MySprite[]
		{
			new MySprite(2, 0, -60, 0, 0, 0, 0),
			new MySprite(2, 0, -60, 0, 0, 94, 107),
			new MySprite(2, 0, -60, 0, 107, 94, 107),
		};
		/// <summary>
		/// Same three entries as the left-edge table, but shifted 94 pixels right on screen and in
		/// the source image, so the right-hand edge starts at the floor diamond's top corner.
		/// </summary>
		public static MySprite[] wallTopList = new MySprite[]
		{
			new MySprite(2, 94, -60, 94, 0, 0, 0),
			new MySprite(2, 94, -60, 94, 0, 94, 107),
			new MySprite(2, 94, -60, 94, 107, 94, 107),
		};

		// 部屋の種類ごとの {床の絵 (-1 は床なし), 属性, 名前 (AppData.roomName の番号)}
		// 属性: 1 玄関 2 寝室 3 仕事部屋 4 アシスタント部屋 5 倉庫 6 趣味の部屋 7 寝室と仕事部屋 0 その他
		public static readonly int[][] roomDef = new int[][]
		{
			new int[] { -1, 0, 0 },	// 0 空き地
			new int[] { 0, 1, 1 },	// 1 玄関
			new int[] { 1, 2, 2 },	// 2 寝室
			new int[] { 0, 3, 3 },	// 3 仕事部屋
			new int[] { -1, 0, 0 },
			new int[] { -1, 0, 0 },
			new int[] { -1, 0, 0 },
			new int[] { 1, 5, 4 },	// 7 倉庫 (上の行)
			new int[] { 1, 5, 4 },	// 8 倉庫 (下の行)
			new int[] { 0, 4, 5 },	// 9 アシスタント部屋 (上の行)
			new int[] { 0, 4, 5 },	// 10 アシスタント部屋 (下の行)
			new int[] { -1, 0, 0 },
			new int[] { 1, 6, 6 },	// 12 資料室
			new int[] { 0, 6, 7 },	// 13 娯楽室
			new int[] { -1, 0, 0 },
			new int[] { 1, 0, 8 },	// 15 出版社 (成長課題の画面用)
			new int[] { -1, 0, 0 },
			new int[] { 0, 4, 9 },	// 17 大部屋 (最後の増築)
			new int[] { -1, 0, 0 },
			new int[] { 0, 7, 10 },	// 19 ワンルーム
			new int[] { -1, 0, 0 },
			new int[] { 1, 2, 2 },	// 21 玄関つきの寝室
		};

		// 部屋の種類ごとの物 {defType, objType, 向き, x, y} (x, y は部屋の原点から)
		// 使う人の足元 (RoomObject.humanDef を足した所) は床の中央 (94, 47) の近くに置く
		private static readonly int[] OBJ_DOOR = { 5, 1, 0, 55, 15 };
		/// <summary>
		/// Indexed by the same room type as roomDef; unused types get empty arrays, so the
		/// constructor creates no objects for them. OBJ_DOOR is one array shared by types 1, 19 and
		/// 21.
		/// </summary>
		public static readonly int[][][] roomObjSet = new int[][][]
		{
			new int[0][],
			new int[][] { OBJ_DOOR, new int[] { 2, 0, 0, 94, 9 } },
			new int[][] { new int[] { 1, 1, 0, 50, 19 }, new int[] { 2, 0, 1, 94, 25 } },
			new int[][] { new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 }, new int[] { 2, 0, 0, 46, 9 } },
			new int[0][],
			new int[0][],
			new int[0][],
			new int[][] { new int[] { 2, 0, 0, 46, 9 }, new int[] { 2, 0, 0, 94, 9 }, new int[] { 2, 0, 1, 46, 25 }, new int[] { 2, 0, 1, 94, 25 } },
			new int[][] { new int[] { 2, 0, 0, 46, 9 }, new int[] { 2, 0, 0, 94, 9 }, new int[] { 2, 0, 1, 46, 25 }, new int[] { 2, 0, 1, 94, 25 } },
			new int[][] { new int[] { 0, 1, 2, 64, 12 }, new int[] { 3, 1, 2, 58, 12 }, new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 } },
			new int[][] { new int[] { 0, 1, 2, 64, 12 }, new int[] { 3, 1, 2, 58, 12 }, new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 } },
			new int[0][],
			new int[][] { new int[] { 2, 0, 0, 46, 9 }, new int[] { 2, 0, 0, 94, 9 }, new int[] { 2, 0, 1, 94, 25 } },
			new int[][] { new int[] { 4, 0, 0, 40, -1 }, new int[] { 2, 0, 1, 94, 25 } },
			new int[0][],
			new int[][] { new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 } },
			new int[0][],
			new int[][] { new int[] { 0, 1, 2, 64, 12 }, new int[] { 3, 1, 2, 58, 12 }, new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 } },
			new int[0][],
			new int[][] { OBJ_DOOR, new int[] { 1, 1, 0, 50, 19 }, new int[] { 0, 1, 3, 112, 12 }, new int[] { 3, 1, 3, 106, 12 }, new int[] { 2, 0, 0, 70, -1 } },
			new int[0][],
			new int[][] { OBJ_DOOR, new int[] { 1, 1, 0, 98, 19 }, new int[] { 4, 0, 0, 88, 15 }, new int[] { 2, 0, 0, 46, 9 } },
		};

		/// <summary>
		/// Index of the floor image in the floor set, or -1 for a cell with no floor, which Draw
		/// skips.
		/// </summary>
		public int floorType_;
		public RoomObject[] obj_;
		public int attribute_;
		// 壁 (0 なし、1 壁、2 隣への戸口)。家の部屋は UpdataWall が決め、増築の下見の部屋は壁のまま
		public int wallLeft_ = 1;
		public int wallTop_ = 1;
		public Vector2D pos_;
		/// <summary>
		/// Index into AppData.roomName, used wherever the room's display name is shown.
		/// </summary>
		public int roomNameIndex_;
		/// <summary>
		/// Room type id; indexes both roomDef and roomObjSet.
		/// </summary>
		public int roomType_;

		/// <summary>
		/// x 列 y 行のマスに roomType の部屋を作る
		/// </summary>
		public Room(int roomType, int x, int y)
		{
			roomType_ = roomType;
			floorType_ = roomDef[roomType][0];
			attribute_ = roomDef[roomType][1];
			roomNameIndex_ = roomDef[roomType][2];
			// Isometric origin: x = 2, y = 1 gives (2 * 94 - 126, 2 * 47 + 63) = (62, 157).
			pos_ = new Vector2D(x * 94 - y * 126, x * 47 + y * 63);
			int[][] set = roomObjSet[roomType];
			obj_ = new RoomObject[set.Length];
			for (int i = 0; i < set.Length; i++)
			{
				RoomObject obj = new RoomObject();
				// arrayID_ is the object's index within this room's obj_ array.
				obj.arrayID_ = i;
				obj.roomPos_.SetPos(x, y);
				// pos_ must be set before Init, which derives humanPos_ from it; roomPos_ keeps
				// the grid cell, not pixels.
				obj.pos_.SetPos(pos_.x + set[i][3], pos_.y + set[i][4]);
				obj.Init(set[i][0], set[i][1], set[i][2]);
				// 仕事部屋の机と椅子は主人公のもの (アシスタントの雇用で取られないように)
				if ((attribute_ == 3 || attribute_ == 7) && (obj.defType == 3 || obj.defType == 0))
				{
					obj.deskRegistNum_ = int.MaxValue;
				}
				obj_[i] = obj;
			}
		}

		/// <summary>
		/// 右上の壁 (root: 床際だけ、leftHalf: 左右どちらの半分か)
		/// </summary>
		public bool DrawWallTop(Graphics g, bool root, bool leftHalf = false)
		{
			// Returns whatever DrawWall returns: false only when the chosen sprite has zero width,
			// as the index-0 entry does.
			return DrawWall(g, wallTopList[wallTop_], root, leftHalf);
		}

		/// <summary>
		/// 左上の壁 (root: 床際だけ、rightHalf: 左右どちらの半分か)
		/// </summary>
		public bool DrawWallLeft(Graphics g, bool root, bool rightHalf = false)
		{
			// Inverted because DrawWall takes a left-half flag: rightHalf false (the default)
			// draws the left half, true draws the right half.
			return DrawWall(g, wallLeftList[wallLeft_], root, !rightHalf);
		}

		/// <summary>
		/// Draws either the bottom 8-pixel strip of a wall sprite or one vertical half of it, at
		/// pos_ plus the sprite offset. Returns false without drawing when the sprite has no width.
		/// </summary>
		private bool DrawWall(Graphics g, MySprite s, bool root, bool leftHalf)
		{
			if (s.w == 0)
			{
				return false;
			}
			Image img = AppData.GetInstance().getFloorSetImg().GetImg(s.imageID);
			if (root)
			{
				// 壁を隠しても部屋の境目が分かるように床際の 8 ドットは先に描く
				GraphicsEx.DrawImageEx(g, img, pos_.x + s.x, pos_.y + s.y + s.h - 8, s.u, s.v + s.h - 8, s.w, 8);
				return true;
			}
			// For the 94-wide wall sprites half is 47, so the right half starts 47 pixels in, both
			// on screen and in the source image.
			int half = s.w / 2;
			int ofs = leftHalf ? 0 : half;
			GraphicsEx.DrawImageEx(g, img, pos_.x + s.x + ofs, pos_.y + s.y, s.u + ofs, s.v, half, s.h);
			return true;
		}

		/// <summary>
		/// 床を (x, y) に描く
		/// </summary>
		public void Draw(Graphics g, int x, int y)
		{
			if (floorType_ == -1)
			{
				return;
			}
			// Drawn at the caller's coordinates rather than pos_, so a preview can place the floor
			// anywhere; the source is always the 188x94 rectangle at (0, 0).
			GraphicsEx.DrawImageEx(g, AppData.GetInstance().getFloorSetImg().GetImg(floorType_), x, y, 0, 0, 188, 94);
		}
	}
}
