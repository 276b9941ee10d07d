/*
 * Represents a small moving game object of one of four kinds: a found item, a rising parameter-up
 * marker, a flying growth star, or a walking guest. Each kind is built by its Create method,
 * advanced once per frame by Process until that returns true for removal, and drawn through one
 * switch on kind_. Guests keep their position in units of 1/1024 pixel. Item and trophy templates
 * are parsed from comma-separated lines through the shared MyConnection string stream, and
 * parameter-up markers can be saved and reloaded while still in flight.
 */
using System;
using bririlin.unity.ui;
using java.util;
using main;
using mySystem.io;
using mySystem.lib.counter;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using mySystem.ui;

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
			/// <summary>
			/// MAX counts the real balloon kinds and has to stay last: DrawFukidashi rejects values
			/// at or above it, and the ordinals index balloonList and the English image rows.
			/// </summary>
			MAX,
		}

		/// <summary>
		/// Indexed by BALLOON ordinal; each sprite gives a source rectangle inside commonImg image
		/// 8.
		/// </summary>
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

		// 動く物の種類 (kind_)
		private const int KIND_ITEM = 0;
		private const int KIND_PARAM_UP = 1;
		private const int KIND_GROW_STAR = 2;
		private const int KIND_MINI_HUMAN = 3;

		// 能力アップが上がっていくフレーム数
		private const int PARAM_UP_TIME = 20;
		// 成長の星が飛ぶフレーム数
		private const int GROW_STAR_TIME = 12;
		// お客さんの絵の大きさ
		private const int MINI_W = 24;
		private const int MINI_H = 32;

		public int itemIndex_;		// アイテムの番号 (AppData.itemList_)
		private int kind_;
		private int value_;			// 能力アップの値、お客さんの止まる x
		private int wait_;			// 動き出すまでのフレーム数
		private int count_;
		/// <summary>
		/// Per-frame movement, already multiplied by the speed and, for guests, by 1024.
		/// </summary>
		private Vector2D speed_ = new Vector2D();

		/// <summary>
		/// 成長の星: (x, y) から (dx, dy) の向きに speed ドットずつ飛ぶ
		/// </summary>
		public static objects.ObjectBase CreateGrowStar(int x, int y, int dx, int dy, int speed)
		{
			ObjectBase obj = new ObjectBase();
			obj.kind_ = KIND_GROW_STAR;
			obj.pos_ = new Vector2D(x, y);
			// dx and dy are scaled by speed, so direction (1, -1) at speed 3 moves 3 right and 3
			// up each frame.
			obj.speed_.SetPos(dx * speed, dy * speed);
			return obj;
		}

		/// <summary>
		/// 物の上に見つかったアイテム (AppData.itemList_ の index 番)
		/// </summary>
		public static ObjectBase CreateItem(int index, int x, int y)
		{
			// Copies the display fields from the template in itemList_; the index has to be valid
			// there.
			ObjectBase src = AppData.GetInstance().itemList_[index];
			ObjectBase obj = new ObjectBase();
			obj.kind_ = KIND_ITEM;
			obj.itemIndex_ = index;
			obj.name_ = src.name_;
			obj.u_ = src.u_;
			obj.v_ = src.v_;
			obj.effectNum_ = src.effectNum_;
			obj.pos_ = new Vector2D(x, y);
			return obj;
		}

		/// <summary>
		/// お客さん: guestImage の img 番の絵で左から speed ドットずつ歩いてくる
		/// mode 0 は通り過ぎる、1 は途中で止まり miniHumanGoHomeFlag_ が 0 になると miniHumanGoHomeWait_ 待って帰る
		/// 位置は 1024 倍
		/// </summary>
		public static objects.ObjectBase CreateMiniHuman(int img, int speed, int mode)
		{
			ObjectBase obj = new ObjectBase();
			obj.kind_ = KIND_MINI_HUMAN;
			obj.imgID_ = img;
			obj.mode_ = mode;
			// Starts one guest width left of 0 so it walks in from off screen, at a random height
			// of 0 to 30 pixels in 1024ths.
			obj.pos_ = new Vector2D(-MINI_W * 1024, AppData.Random(0, 30) * 1024);
			obj.speed_.SetPos(speed * 1024, 0);
			// The stop point is a random 40 to 180 pixels; only mode 1 uses it.
			obj.value_ = AppData.Random(40, 180);
			// Starts non-zero, so a mode 1 guest waits at its stop point until other code sets the
			// flag to 0.
			obj.miniHumanGoHomeFlag_ = 1;
			return obj;
		}

		/// <summary>
		/// 能力アップ: wait フレーム後に (x, y) から上がっていき、上がりきると値を足す
		/// type 2 は知識 (value そのまま)、3-6 は描いている作品の評価 0-3 (value は 100 倍)
		/// </summary>
		public static objects.ObjectBase CreateParamUpObj(int type, int value, int x, int y, int wait)
		{
			ObjectBase obj = new ObjectBase();
			obj.kind_ = KIND_PARAM_UP;
			obj.mode_ = type;
			obj.value_ = value;
			obj.pos_ = new Vector2D(x, y);
			obj.wait_ = wait;
			return obj;
		}

		public void Draw(Graphics g, int offY)
		{
			DrawAt(g, pos_.x, pos_.y + offY);
		}

		public void Draw(Graphics g)
		{
			DrawAt(g, pos_.x, pos_.y);
		}

		private void DrawAt(Graphics g, int x, int y)
		{
			AppData ap = AppData.GetInstance();
			switch (kind_)
			{
				case KIND_ITEM:
					// Items bob: the y offset is 0 or 1 and switches every 8 frames of count_.
					GraphicsEx.DrawImageEx(g, ap.commonImg.GetImg(20), x, y - (count_ / 8) % 2, u_, v_, 16, 16);
					break;
				case KIND_PARAM_UP:
					// Nothing is drawn during the start delay.
					if (wait_ <= 0)
					{
						// The icon column is (type - 2) * 16, so type 2 uses u 0 and type 6 uses u
						// 64.
						GraphicsEx.DrawImageEx(g, ap.commonImg.GetImg(5), x, y, (mode_ - 2) * 16, 0, 16, 16);
						// Type 2 shows the value as is; other types show value_ / 100, so 250
						// appears as 2.
						AppData.DrawNumImage(g, ap.commonImg.GetImg(1), "" + (mode_ == 2 ? value_ : value_ / 100), x + 17, y + 4, 1, 137, 7, 9, 0, 1);
					}
					break;
				case KIND_GROW_STAR:
					// The star alternates between two 16-pixel frames on every frame.
					GraphicsEx.DrawImageEx(g, ap.commonImg.GetImg(4), x, y, (count_ % 2) * 16, 0, 16, 16);
					break;
				case KIND_MINI_HUMAN:
					// Converts from 1024ths to pixels; the guest's feet sit at y 84 and the walk
					// frame swaps between u 0 and 24 every 4 frames.
					GraphicsEx.DrawImageEx(g, ap.guestImage.GetImg(imgID_), x / 1024, y / 1024 + 84 - MINI_H, (count_ / 4) % 2 * MINI_W, 0, MINI_W, MINI_H);
					break;
			}
		}

		/// <summary>
		/// 吹き出しを描く (x, y は画面そのままの座標で、吹き出しの左下)
		/// </summary>
		public static void DrawFukidashi(Graphics g, int x, int y, objects.ObjectBase.BALLOON type)
		{
			// Out-of-range values, including negative casts, draw nothing.
			if (type < 0 || BALLOON.MAX <= type)
			{
				return;
			}
			MySprite s = balloonList[(int)type];
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			// The origin is cleared so x and y are screen coordinates, then restored so later
			// drawing is unaffected.
			g.SetOrigin(0, 0);
			// Subtracting the sprite height makes (x, y) the bottom-left corner.
			g.DrawImage(AppData.GetInstance().commonImg.GetImg(8), x, y - s.h, s.u, s.v, s.w, s.h);
			g.SetOrigin(ox, oy);
		}

		/// <summary>
		/// 英語版の吹き出し画像で何段目か (英語版の画像は吹き出しの種類の順に 1 段ずつ並ぶ)
		/// </summary>
		public static int GetConvFukidashiOrderEN(objects.ObjectBase.BALLOON balloon)
		{
			// Returns the ordinal directly, so reordering the BALLOON members shifts every row
			// used in the English image.
			return (int)balloon;
		}

		/// <summary>
		/// アイテム: ',' 区切りの 1 行 [名前, アイコンの u, v, 使ったときの効果 (dataList_ の番号)]
		/// </summary>
		public static objects.ObjectBase LoadItem(string txt)
		{
			ObjectBase item = new ObjectBase();
			// Fields are consumed in order, so the line must list name, u, v and effect.
			mySystem.io.MyConnection.SetStrStream(txt, ",");
			item.name_ = mySystem.io.MyConnection.GetStrStreamStr();
			item.u_ = mySystem.io.MyConnection.GetStrStreamInt();
			item.v_ = mySystem.io.MyConnection.GetStrStreamInt();
			item.effectNum_ = mySystem.io.MyConnection.GetStrStreamInt();
			return item;
		}

		public static objects.ObjectBase LoadParamUp(java.io.DataInputStream var_in)
		{
			// C# evaluates arguments left to right, so the reads take type, value, x, y and wait
			// in the order SaveParamUp writes them; count_ comes last.
			ObjectBase obj = CreateParamUpObj(MyConnection.ReadInt(var_in), MyConnection.ReadInt(var_in), MyConnection.ReadInt(var_in), MyConnection.ReadInt(var_in), MyConnection.ReadInt(var_in));
			obj.count_ = MyConnection.ReadInt(var_in);
			return obj;
		}

		/// <summary>
		/// トロフィー: ',' 区切りの 1 行 [名前, 画像番号, 出版社の番号 (-1 なし), 受賞時の新発見 (finadata_ の番号, -1 なし)]
		/// </summary>
		public static objects.ObjectBase LoadTrophy(string txt)
		{
			ObjectBase trophy = new ObjectBase();
			// Here mode_ holds the publisher number and effectScr_ the discovery number, reusing
			// fields that other kinds use differently.
			mySystem.io.MyConnection.SetStrStream(txt, ",");
			trophy.name_ = mySystem.io.MyConnection.GetStrStreamStr();
			trophy.imgID_ = mySystem.io.MyConnection.GetStrStreamInt();
			trophy.mode_ = mySystem.io.MyConnection.GetStrStreamInt();
			trophy.effectScr_ = mySystem.io.MyConnection.GetStrStreamInt();
			return trophy;
		}

		/// <summary>
		/// 1 フレーム動かす (終わって消す時に真)
		/// </summary>
		public bool Process()
		{
			switch (kind_)
			{
				case KIND_PARAM_UP:
					// Stays still until the delay runs out.
					if (0 < wait_)
					{
						wait_--;
						return false;
					}
					pos_.y--;
					// After the delay the marker rises one pixel per frame; on the 20th rising
					// frame the value is applied and the object reports that it is finished.
					if (++count_ < PARAM_UP_TIME)
					{
						return false;
					}
					AddParam();
					return true;
				case KIND_GROW_STAR:
					pos_.x += speed_.x;
					pos_.y += speed_.y;
					// Finished after 12 frames of flight.
					return GROW_STAR_TIME <= ++count_;
				case KIND_MINI_HUMAN:
					// Mode 1 guests halt once x reaches the stop point; they stay while the
					// go-home flag is non-zero, then count down miniHumanGoHomeWait_ before
					// walking on.
					if (mode_ == 1 && value_ * 1024 <= pos_.x)
					{
						if (miniHumanGoHomeFlag_ != 0)
						{
							return false;
						}
						if (0 < miniHumanGoHomeWait_)
						{
							miniHumanGoHomeWait_--;
							return false;
						}
					}
					pos_.x += speed_.x;
					count_++;
					// Finished once fully past the right edge: (240 + 24) * 1024 = 270336.
					return (240 + MINI_W) * 1024 <= pos_.x;
			}
			// Items reach here: count_ advances only for the bob animation, and Process never
			// reports them finished.
			count_++;
			return false;
		}

		/// <summary>
		/// 上がりきった能力アップの値を足す
		/// </summary>
		private void AddParam()
		{
			AppData ap = AppData.GetInstance();
			if (mode_ == 2)
			{
				// Type 2 goes to the player's knowledge points.
				ap.AddKnowPoint(value_);
				return;
			}
			resource.Comic comic = null;
			// With createType_ 2 the value goes to the comic from GetComic at serialIndex_;
			// otherwise the last comic in comicList_ receives it.
			if (ap.player.createType_ == 2)
			{
				comic = ap.GetComic(ap.player.serialIndex_);
			}
			else
			{
				comic = (resource.Comic)ap.comicList_.LastElement();
			}
			// Types 3 to 6 map to parameters 0 to 3 of the comic.
			comic.AddParam(mode_ - 3, value_);
		}

		public void SaveParamUp(java.io.DataOutputStream var_out)
		{
			// Field order must match LoadParamUp; kind_ is not written because only parameter-up
			// objects use this pair.
			MyConnection.WriteInt(var_out, mode_);
			MyConnection.WriteInt(var_out, value_);
			MyConnection.WriteInt(var_out, pos_.x);
			MyConnection.WriteInt(var_out, pos_.y);
			MyConnection.WriteInt(var_out, wait_);
			MyConnection.WriteInt(var_out, count_);
		}

	}
}
