/*
 * Describes one piece of furniture or fixture in a room: its category (defType), variant, facing,
 * pixel position, and the floor point where a person using it stands. GetSprite picks the sprite
 * from one of three tables depending on the category, and GetImage picks the matching image bank.
 * Draw, HitCheck and the selection cursor all use that sprite's offset and size around pos_.
 * Process advances the frame counter that GetSprite reads for the animated categories.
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
	/// 部屋に置かれた物
	/// defType: 0 机 1 布団 2 機材 3 椅子 4 設備 5 ドア 6 窓の外の景色 7 床の飾り
	/// objType_: 種類 (0 はなし、機材と設備では空いた置き場)
	/// angle_: 向き 0 上 1 下 2 左 3 右
	/// </summary>
	public class RoomObject
	{
		// 寝ている人の絵 [布団の種類][コマ] (2 は病院のベッド)
		public static MySprite[][] bedAnimeList = new MySprite[][]
		{
			new MySprite[] { new MySprite(5, -4, -10, 0, 30, 64, 34), new MySprite(5, -4, -10, 64, 30, 64, 34) },
			new MySprite[] { new MySprite(5, -4, -10, 0, 64, 64, 34), new MySprite(5, -4, -10, 64, 64, 64, 34) },
			new MySprite[] { new MySprite(5, 0, 0, 0, 98, 64, 34), new MySprite(5, 0, 0, 64, 98, 64, 34) },
		};

		// 使う人の足元の位置 (物の位置から) [defType][向き]
		public static Vector2D[][] humanDef = new Vector2D[][]
		{
			HumanDef(6, 43),
			HumanDef(20, 20),
			HumanDef(24, 30),
			HumanDef(12, 27),
			HumanDef(30, 40),
			HumanDef(15, 40),
			HumanDef(0, 0),
			HumanDef(20, 20),
		};

		// 機材の絵 [画像][向き] (BootScene が objImg から作る)
		public static MySprite[][] itemDrawInfo;

		// 物の絵 [defType][種類][コマ] (機材と設備は itemDrawInfo と roomDrawInfo)
		public static MySprite[][][] objList = new MySprite[][][]
		{
			new MySprite[][] { new MySprite[] { new MySprite(4, 0, 0, 0, 0, 40, 30) }, new MySprite[] { new MySprite(4, 0, 0, 40, 0, 40, 30) } },
			new MySprite[][] { new MySprite[] { new MySprite(5, 0, 0, 0, 0, 60, 30) }, new MySprite[] { new MySprite(5, 0, 0, 60, 0, 60, 30) } },
			new MySprite[0][],
			new MySprite[][] { new MySprite[] { new MySprite(4, 0, 0, 0, 30, 24, 24) }, new MySprite[] { new MySprite(4, 0, 0, 24, 30, 24, 24) } },
			new MySprite[0][],
			new MySprite[][] { new MySprite[] { new MySprite(7, 0, -30, 0, 0, 30, 60) }, new MySprite[] { new MySprite(7, 0, -30, 30, 0, 30, 60), new MySprite(7, 0, -30, 60, 0, 30, 60) }, new MySprite[] { new MySprite(7, 0, -30, 90, 0, 30, 60) } },
			new MySprite[][]
			{
				new MySprite[] { new MySprite(15, 200, -40, 0, 0, 40, 40) },
				new MySprite[] { new MySprite(15, -60, 60, 40, 0, 40, 40) },
				new MySprite[] { new MySprite(15, 230, 110, 80, 0, 40, 40) },
				new MySprite[] { new MySprite(15, -120, -100, 0, 40, 480, 300) },
			},
			new MySprite[][] { new MySprite[] { new MySprite(8, 0, 0, 0, 0, 40, 20) }, new MySprite[] { new MySprite(8, 0, 0, 40, 0, 40, 20) } },
		};

		// 設備の絵 [画像] (BootScene が roomImg から作る)
		public static MySprite[] roomDrawInfo;

		// 椅子の重なり順の補正 [向き]
		private static readonly int[][] chairOffset_ = new int[][] { new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 4 }, new int[] { 0, 4 } };

		public int angle_;
		public Counter animCount = new Counter(10);
		public int arrayID_;
		public int defType;
		/// <summary>
		/// Defaults to int.MinValue; Room sets int.MaxValue on the desk and chair of a work room.
		/// </summary>
		public int deskRegistNum_ = int.MinValue;
		public int doorEnableFlag_;
		public Vector2D humanPos_;
		public ObjectBase item_;
		public int objType_;
		public Vector2D pos_ = new Vector2D();
		public Vector2D roomPos_ = new Vector2D();
		public int watchLockFlag_ = 1;
		public int watchPlayerFlag_ = 1;
		public int writingOnDeskFlag_ = 1;
		/// <summary>
		/// int.MinValue means no pages; any other value selects the manuscript sprite drawn on a
		/// desk.
		/// </summary>
		public int writingPaperCount_ = int.MinValue;

		private static Vector2D[] HumanDef(int x, int y)
		{
			// Every facing gets the same offset, so the standing point is the same in all four
			// directions.
			return new Vector2D[] { new Vector2D(x, y), new Vector2D(x, y), new Vector2D(x, y), new Vector2D(x, y) };
		}

		/// <summary>
		/// 種類と向きを決める (pos_ は先に決めておく)
		/// </summary>
		public void Init(int defType, int objType, int angle)
		{
			this.defType = defType;
			objType_ = objType;
			angle_ = angle;
			animCount.Reset();
			// Indexes humanDef by category and facing; e.g. a desk (defType 0) at pos_ (200, 100)
			// gets humanPos_ (206, 143).
			Vector2D def = humanDef[defType][angle];
			humanPos_ = new Vector2D(pos_.x + def.x, pos_.y + def.y);
		}

		/// <summary>
		/// 今のコマの絵
		/// </summary>
		public MySprite GetSprite()
		{
			// Equipment sprites vary by facing and fixture sprites only by variant. Their objList
			// entries are empty, so both categories must return here, before the objList lookup.
			if (defType == 2)
			{
				return itemDrawInfo[objType_][angle_];
			}
			if (defType == 4)
			{
				return roomDrawInfo[objType_];
			}
			MySprite[] anim = objList[defType][objType_];
			// The frame is the counter's pass count modulo the frame count; a two-frame door at
			// pass count 5 shows frame 1.
			return anim[animCount.GetPassCount() % anim.Length];
		}

		private Image GetImage(MySprite spr)
		{
			AppData ap = AppData.GetInstance();
			if (defType == 2)
			{
				return ap.objImg.GetImg(spr.imageID);
			}
			if (defType == 4)
			{
				return ap.roomImg.GetImg(spr.imageID);
			}
			// Every other category draws from the floor set.
			return ap.getFloorSetImg().GetImg(spr.imageID);
		}

		/// <summary>
		/// 選ばれている時はカーソルの上に描く
		/// </summary>
		public void Draw(Graphics g, bool select)
		{
			if (select)
			{
				MySprite spr = GetSprite();
				// The cursor is drawn first, so the object appears on top of it.
				AppData.DrawCurSor(g, pos_.x + spr.x, pos_.y + spr.y, spr.w, spr.h, true, 2);
			}
			Draw(g);
		}

		public void Draw(Graphics g)
		{
			MySprite spr = GetSprite();
			GraphicsEx.DrawImageEx(g, GetImage(spr), spr, pos_.x, pos_.y);
			// 机の上の原稿 (描き始めてから、または描いている間)
			if (defType == 0 && (writingOnDeskFlag_ == 0 || writingPaperCount_ != int.MinValue))
			{
				// A flag of 0 with no count set shows page 0; page n takes the 12x10 cell at
				// source x 80 + 12n, e.g. page 3 at x 116.
				int page = (writingPaperCount_ == int.MinValue) ? 0 : writingPaperCount_;
				GraphicsEx.DrawImageEx(g, AppData.GetInstance().getFloorSetImg().GetImg(4), pos_.x + spr.x + 10, pos_.y + spr.y - 6, 80 + page * 12, 0, 12, 10);
			}
		}

		public int[] GetChairOffset()
		{
			// angle_ must be 0 to 3; the sideways facings (2 and 3) get 4 in the second value.
			return chairOffset_[angle_];
		}

		public bool HitCheck(int x, int y)
		{
			MySprite spr = GetSprite();
			// Tests against the current frame's rectangle, so the hit area follows the same offset
			// as the drawn sprite.
			return AppData.ColRect(x, y, pos_.x + spr.x, pos_.y + spr.y, spr.w, spr.h);
		}

		/// <summary>
		/// アニメを進める
		/// </summary>
		public void Process()
		{
			if (defType != 2 && defType != 4)
			{
				// Loops the counter up to the last frame index; a single-frame variant gets a
				// limit of 0.
				animCount.CountTypePassCountLoop(false, objList[defType][objType_].Length - 1);
			}
		}
	}
}
