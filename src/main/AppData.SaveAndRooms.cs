/*
 * Holds the house grid and its people, the walk points inside each room type, save and load, room
 * lookup by grid cell, screen point or attribute, wall and camera limits, and depth sorting for
 * drawing. The walk tables are static and built once from Room.roomDef, Room.roomObjSet and
 * RoomObject.humanDef. Save writes one binary record in a fixed order, and LoadSaveData must read
 * it back in exactly that order, including SaveDataTables and LoadDataTables; changing one side
 * alone misreads every later field. Each frame, drawing calls ZSrotListClear, then
 * InsertGameObject for each item, then Zsort, which leaves the order in ZSrotList.
 */
using System;
using bririlin.unity.ui;
using java.io;
using java.util;
using mySystem.io;
using mySystem.lib.geom;
using mySystem.resource;
using mySystem.ui;
using objects;
using resource;
using script;

namespace main
{
	// 部屋と人、セーブ
	public partial class AppData
	{
		// 部屋の名前 (Room.roomNameIndex_)
		public static string[] roomName = { "空き地", "玄関", "寝室", "仕事部屋", "倉庫", "アシスタント部屋", "資料室", "娯楽室", "出版社", "大部屋", "ワンルーム" };

		// 引っ越し (stateList[11]) ごとの間取り [段階][行][列] = 部屋の種類 (0 は空き地、増築できる)
		// 最後の列は最後の増築 (EventWindow.ProAddRoomSelect) のために空けておく
		public static int[][][] roomSet = new int[][][]
		{
			new int[][] { new int[] { 19 } },
			new int[][] { new int[] { 21, 3 } },
			new int[][] { new int[] { 1, 2, 0, 0 }, new int[] { 3, 0, 0, 0 } },
		};

		// 隣の部屋の向き {列, 行} (0 上 1 下 2 左 3 右)
		public static Vector2D[] angleList = { new Vector2D(0, -1), new Vector2D(0, 1), new Vector2D(-1, 0), new Vector2D(1, 0) };

		// 中央と上下左右の出入り口 (部屋の原点から)
		private static readonly int[][] WALK_POS_BASE = { new int[] { 94, 47 }, new int[] { 136, 28 }, new int[] { 56, 64 }, new int[] { 54, 29 }, new int[] { 134, 65 } };

		// 部屋の中の歩く点 (部屋の原点から) [部屋の種類][番号]
		// 0 中央、1-4 上下左右の隣の部屋との出入り口 (walkState 1-4)、5 から物を使う人の足元 (Room.roomObjSet の順)
		public static Vector2D[][] roomWalkPos = MakeRoomWalkPos();

		// 歩く点のつながり [部屋の種類][番号] = {その点, 次に行ける点...} (同じ部屋の点はすべてつながる)
		public static int[][][] roomWalkPosIndex = MakeRoomWalkPosIndex();

		// 奥行き順に並べる前の {種類, 番号, x, y}
		private java.util.Vector<int[]> zSortWork_ = new java.util.Vector<int[]>();

		/// <summary>
		/// The constructor is private, so code outside the class cannot create instances.
		/// </summary>
		private AppData()
		{
			// つづきからは TitleScene が 0 にする
			loadFlag_ = 1;
			// room_ starts with no rows, and Save reads room_[0], so a layout must exist before
			// saving.
			room_ = new Room[0][];
			human_ = new Vector();
			comicList_ = new Vector();
			subEvent = new Vector();
			popUpMessasge = new Vector();
			moveIcon_ = new Vector();
			mainCurPos_ = new Vector2D();
			// int.MinValue in both coordinates marks that there is no sub cursor.
			subCurPos_ = new Vector2D(int.MinValue, int.MinValue);
			mainCamera_ = new Vector2D();
			scale_ = 100;
			lifeRyhthm_ = 1;
			// int.MinValue means no human is locked.
			curLockHumanIndex_ = int.MinValue;
			ZSrotList = new int[0][];
		}

		private static Vector2D[][] MakeRoomWalkPos()
		{
			// One entry per room type. Types whose roomDef[0] is -1 get an empty array and have no
			// walk points.
			Vector2D[][] list = new Vector2D[Room.roomDef.Length][];
			for (int t = 0; t < list.Length; t++)
			{
				int[][] set = Room.roomObjSet[t];
				if (Room.roomDef[t][0] == -1)
				{
					list[t] = new Vector2D[0];
					continue;
				}
				// The length is the base points plus one per object slot in roomObjSet, so the
				// point for slot i is at index WALK_POS_BASE.Length + i.
				list[t] = new Vector2D[WALK_POS_BASE.Length + set.Length];
				for (int i = 0; i < WALK_POS_BASE.Length; i++)
				{
					list[t][i] = new Vector2D(WALK_POS_BASE[i][0], WALK_POS_BASE[i][1]);
					list[t][i].walkState = i;
				}
				for (int i = 0; i < set.Length; i++)
				{
					// Each point is the slot's placement (set[i][3], set[i][4]) plus the humanDef
					// offset chosen by set[i][0] and set[i][2]: placement (100, 40) with offset
					// (-10, 12) gives (90, 52).
					Vector2D def = RoomObject.humanDef[set[i][0]][set[i][2]];
					list[t][WALK_POS_BASE.Length + i] = new Vector2D(set[i][3] + def.x, set[i][4] + def.y);
				}
			}
			return list;
		}

		private static int[][][] MakeRoomWalkPosIndex()
		{
			// Reads roomWalkPos, so it relies on that field being set first; roomWalkPos is
			// declared above it in this file.
			int[][][] list = new int[roomWalkPos.Length][][];
			for (int t = 0; t < list.Length; t++)
			{
				int num = roomWalkPos[t].Length;
				list[t] = new int[num][];
				for (int i = 0; i < num; i++)
				{
					list[t][i] = new int[num];
					list[t][i][0] = i;
					for (int j = 1; j < num; j++)
					{
						// Row i lists i first, then every other index in order, skipping i. For 4
						// points, row 2 is {2, 0, 1, 3}.
						list[t][i][j] = (j <= i) ? j - 1 : j;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// セーブ (システムメニューと毎朝の自動セーブで中身は同じ)
		/// 順に: 主人公, 人数と人, 間取りの行数・列数と部屋ごとの種類と物, 作品数と作品, カメラ, 生活リズムなど, 見た固定イベント,
		/// データ表のうちプレイで変わるもの (SaveDataTables)
		/// </summary>
		public void Save(bool auto)
		{
			// Everything is written to memory first and stored as one record at the end, so an
			// exception before the write leaves the stored record as it was.
			ByteArrayOutputStream buf = new ByteArrayOutputStream();
			DataOutputStream var_out = new DataOutputStream(buf);
			player.Save(var_out);
			MyConnection.WriteInt(var_out, human_.Size());
			for (int i = 0; i < human_.Size(); i++)
			{
				((Human)human_.ElementAt(i)).Save(var_out);
			}
			MyConnection.WriteInt(var_out, room_.Length);
			// The column count comes from row 0 only, so every row must be the same length;
			// loading rebuilds a rectangular grid.
			MyConnection.WriteInt(var_out, room_[0].Length);
			for (int i = 0; i < room_.Length; i++)
			{
				for (int j = 0; j < room_[i].Length; j++)
				{
					MyConnection.WriteInt(var_out, room_[i][j].roomType_);
					// No object count is written. Loading relies on new Room with the same type
					// creating the same number of objects in obj_.
					foreach (RoomObject obj in room_[i][j].obj_)
					{
						MyConnection.WriteInt(var_out, obj.objType_);
						MyConnection.WriteInt(var_out, obj.angle_);
						MyConnection.WriteInt(var_out, obj.deskRegistNum_);
						MyConnection.WriteInt(var_out, obj.watchLockFlag_);
						MyConnection.WriteInt(var_out, obj.watchPlayerFlag_);
						MyConnection.WriteInt(var_out, obj.doorEnableFlag_);
						MyConnection.WriteInt(var_out, obj.writingOnDeskFlag_);
						MyConnection.WriteInt(var_out, obj.writingPaperCount_);
						// 見つけたアイテム (-1 なし)
						MyConnection.WriteInt(var_out, obj.item_ == null ? -1 : obj.item_.itemIndex_);
						if (obj.item_ != null)
						{
							obj.item_.pos_.Save(var_out);
						}
					}
				}
			}
			MyConnection.WriteInt(var_out, comicList_.Size());
			for (int i = 0; i < comicList_.Size(); i++)
			{
				((Comic)comicList_.ElementAt(i)).Save(var_out);
			}
			mainCamera_.Save(var_out);
			mainCurPos_.Save(var_out);
			MyConnection.WriteInt(var_out, scale_);
			MyConnection.WriteInt(var_out, lifeRyhthm_);
			MyConnection.WriteLong(var_out, eventAfterAddMoney_);
			MyConnection.WriteInt(var_out, firstAddRoomFlag_ ? 1 : 0);
			MyConnection.WriteByteArray(var_out, GetFixedEventFlag());
			SaveDataTables(var_out);
			var_out.Close();
			// If setting slot 7 is nonzero it is cleared and the settings are saved as well, after
			// the save record is written.
			RecordStore.WriteRecord(RS_SYSTEM, RSSYS_SAVE, buf.ToByteArray());
			if (systemSettingInfo_[7] != 0)
			{
				systemSettingInfo_[7] = 0;
				SaveSettingData();
			}
		}

		/// <summary>
		/// セーブの読み込み (all が false なら主人公と人だけ: タイトル画面用)
		/// </summary>
		public void LoadSaveData(bool all)
		{
			DataInputStream var_in = new DataInputStream(new ByteArrayInputStream(RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SAVE)));
			player = new Player();
			player.Load(var_in);
			human_ = new Vector();
			int num = MyConnection.ReadInt(var_in);
			for (int i = 0; i < num; i++)
			{
				Human human = new Human();
				human.Load(var_in);
				human_.AddElement(human);
			}
			// A partial load stops after the people and leaves rooms, comics and tables as they
			// were.
			if (!all)
			{
				var_in.Close();
				return;
			}
			int rows = MyConnection.ReadInt(var_in);
			int cols = MyConnection.ReadInt(var_in);
			room_ = new Room[rows][];
			for (int i = 0; i < rows; i++)
			{
				room_[i] = new Room[cols];
				for (int j = 0; j < cols; j++)
				{
					// Each room gets its type, column j and row i; its obj_ entries are then read
					// field by field in the order Save wrote them.
					room_[i][j] = new Room(MyConnection.ReadInt(var_in), j, i);
					foreach (RoomObject obj in room_[i][j].obj_)
					{
						// C# evaluates arguments left to right, so the first read is the object
						// type and the second the angle, as written.
						obj.Init(obj.defType, MyConnection.ReadInt(var_in), MyConnection.ReadInt(var_in));
						obj.deskRegistNum_ = MyConnection.ReadInt(var_in);
						obj.watchLockFlag_ = MyConnection.ReadInt(var_in);
						obj.watchPlayerFlag_ = MyConnection.ReadInt(var_in);
						obj.doorEnableFlag_ = MyConnection.ReadInt(var_in);
						obj.writingOnDeskFlag_ = MyConnection.ReadInt(var_in);
						obj.writingPaperCount_ = MyConnection.ReadInt(var_in);
						int item = MyConnection.ReadInt(var_in);
						if (item != -1)
						{
							Vector2D pos = new Vector2D();
							pos.Load(var_in);
							obj.item_ = ObjectBase.CreateItem(item, pos.x, pos.y);
						}
					}
				}
			}
			comicList_ = new Vector();
			num = MyConnection.ReadInt(var_in);
			for (int i = 0; i < num; i++)
			{
				Comic comic = new Comic();
				comic.Load(var_in);
				comicList_.AddElement(comic);
			}
			mainCamera_.Load(var_in);
			mainCurPos_.Load(var_in);
			scale_ = MyConnection.ReadInt(var_in);
			lifeRyhthm_ = MyConnection.ReadInt(var_in);
			eventAfterAddMoney_ = MyConnection.ReadLong(var_in);
			firstAddRoomFlag_ = MyConnection.ReadInt(var_in) != 0;
			fixedEventFlag_ = MyConnection.ReadByteArray(var_in);
			LoadDataTables(var_in);
			var_in.Close();
			// Queues and the work window are reset, not restored, and UpdataWall rebuilds walls
			// and camera limits from the loaded grid.
			subEvent = new Vector();
			popUpMessasge = new Vector();
			moveIcon_ = new Vector();
			workWindow_ = null;
			UpdataWall();
		}

		/// <summary>
		/// データ表のうちプレイで変わるもの: 出版社, テーマ・舞台・設定のレベルと作成数, 企画のレベルと使った回数,
		/// アシスタントの能力・レベル・給料, 物のレベルと能力・経験, ライバルの資産, トロフィーの受賞日, 初めてのフラグ,
		/// 外出先の回数, 読んだヘルプ, 盗作の待ち
		/// </summary>
		private void SaveDataTables(DataOutputStream var_out)
		{
			// Table lengths are not stored, so the tables must have the same sizes when loading as
			// when saving.
			foreach (Publisher[] pubs in publishData_)
			{
				foreach (Publisher pub in pubs)
				{
					pub.Save(var_out);
				}
			}
			foreach (ComicData[] list in new ComicData[][] { comTheme_, comStage_ })
			{
				foreach (ComicData data in list)
				{
					MyConnection.WriteInt(var_out, data.Lv);
					MyConnection.WriteInt(var_out, data.createNum);
				}
			}
			foreach (ComicData data in comSetting_)
			{
				MyConnection.WriteIntArray(var_out, data.settingLv);
				MyConnection.WriteIntArray(var_out, data.settingCreateNum);
			}
			foreach (PlanData plan in planData_)
			{
				MyConnection.WriteString(var_out, plan.level_);
				MyConnection.WriteInt(var_out, plan.useNum_);
			}
			foreach (AssistantData assi in assiData_)
			{
				MyConnection.WriteIntArray(var_out, assi.param_);
				MyConnection.WriteByte(var_out, assi.Lv_);
				MyConnection.WriteInt(var_out, assi.pay_);
			}
			foreach (ObjectData[] objs in objData_)
			{
				foreach (ObjectData obj in objs)
				{
					MyConnection.WriteInt(var_out, obj.Lv);
					MyConnection.WriteIntArray(var_out, obj.param);
					MyConnection.WriteInt(var_out, obj.materMaxExpCount_);
					MyConnection.WriteIntArray(var_out, obj.meterMaxCount_);
				}
			}
			foreach (Ranking rank in ranking_)
			{
				rank.Save(var_out);
			}
			// Each trophy writes a four-int array: year, month, date, company.
			foreach (ObjectBase trophy in trophyList_)
			{
				MyConnection.WriteIntArray(var_out, new int[] { trophy.getYear_, trophy.getMonth_, trophy.getDate_, trophy.getCompany_ });
			}
			MyConnection.WriteByteArray(var_out, problemFirstFlag_);
			MyConnection.WriteByteArray(var_out, goOutFirstFlag_);
			foreach (GoOutData go in goOutData_)
			{
				MyConnection.WriteInt(var_out, go.playNum);
			}
			foreach (Help help in helpData_)
			{
				MyConnection.WriteInt(var_out, help.look);
			}
			foreach (SerialEvent ev in seEvent_)
			{
				ev.Save(var_out);
			}
			MyConnection.WriteInt(var_out, plagiarismWait_);
		}

		/// <summary>
		/// SaveDataTables と同じ順に、読み込み済みのデータ表へ読む
		/// </summary>
		private void LoadDataTables(DataInputStream var_in)
		{
			// Reads into existing table objects, so those tables must already be built from data
			// before this runs.
			foreach (Publisher[] pubs in publishData_)
			{
				foreach (Publisher pub in pubs)
				{
					pub.Load(var_in);
				}
			}
			foreach (ComicData[] list in new ComicData[][] { comTheme_, comStage_ })
			{
				foreach (ComicData data in list)
				{
					data.Lv = MyConnection.ReadInt(var_in);
					data.createNum = MyConnection.ReadInt(var_in);
				}
			}
			foreach (ComicData data in comSetting_)
			{
				data.settingLv = MyConnection.ReadIntArray(var_in);
				data.settingCreateNum = MyConnection.ReadIntArray(var_in);
			}
			foreach (PlanData plan in planData_)
			{
				plan.level_ = MyConnection.ReadString(var_in);
				plan.useNum_ = MyConnection.ReadInt(var_in);
			}
			foreach (AssistantData assi in assiData_)
			{
				assi.param_ = MyConnection.ReadIntArray(var_in);
				assi.Lv_ = MyConnection.ReadByte(var_in);
				assi.pay_ = MyConnection.ReadInt(var_in);
			}
			foreach (ObjectData[] objs in objData_)
			{
				foreach (ObjectData obj in objs)
				{
					obj.Lv = MyConnection.ReadInt(var_in);
					obj.param = MyConnection.ReadIntArray(var_in);
					obj.materMaxExpCount_ = MyConnection.ReadInt(var_in);
					obj.meterMaxCount_ = MyConnection.ReadIntArray(var_in);
				}
			}
			foreach (Ranking rank in ranking_)
			{
				rank.Load(var_in);
			}
			foreach (ObjectBase trophy in trophyList_)
			{
				int[] date = MyConnection.ReadIntArray(var_in);
				trophy.getYear_ = date[0];
				trophy.getMonth_ = date[1];
				trophy.getDate_ = date[2];
				trophy.getCompany_ = date[3];
			}
			problemFirstFlag_ = MyConnection.ReadByteArray(var_in);
			goOutFirstFlag_ = MyConnection.ReadByteArray(var_in);
			foreach (GoOutData go in goOutData_)
			{
				go.playNum = MyConnection.ReadInt(var_in);
			}
			foreach (Help help in helpData_)
			{
				help.look = MyConnection.ReadInt(var_in);
			}
			foreach (SerialEvent ev in seEvent_)
			{
				ev.Load(var_in);
			}
			plagiarismWait_ = MyConnection.ReadInt(var_in);
		}

		/// <summary>
		/// 主人公 (人のうち種類 0 の人)
		/// </summary>
		public Human GetPlayerHuman()
		{
			// Returns the first human with def type 0, or null if there is none.
			for (int i = 0; i < human_.Size(); i++)
			{
				Human human = (Human)human_.ElementAt(i);
				if (human.GetDefType() == 0)
				{
					return human;
				}
			}
			return null;
		}

		/// <summary>
		/// x 列 y 行の部屋 (間取りの外は null)
		/// </summary>
		public Room GetRoom(int x, int y)
		{
			// Bounds use each row's own length. Cells outside the grid return null, so callers can
			// probe neighbors at -1.
			if (y < 0 || room_.Length <= y || x < 0 || room_[y].Length <= x)
			{
				return null;
			}
			return room_[y][x];
		}

		/// <summary>
		/// 属性 attribute の部屋 (寝室と仕事部屋はワンルームも含む)
		/// </summary>
		public Room GetRoom(int attribute)
		{
			for (int i = 0; i < room_.Length; i++)
			{
				for (int j = 0; j < room_[i].Length; j++)
				{
					int attr = room_[i][j].attribute_;
					// A room with attribute 7 also answers requests for 2 or 3. The scan goes row
					// by row and returns the first match in that order.
					if (attr == attribute || (attr == 7 && (attribute == 2 || attribute == 3)))
					{
						return room_[i][j];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 点 (x, y) のある部屋の {列, 行} (家の外なら null)。上から見ると部屋は 94 四方で列は隙間なく並び、
		/// 行は 126 おき: 行の間の壁の帯 (32) は半分ずつ前後の行に入る (人はそこを通って行を移る)
		/// </summary>
		public Vector2D GetRoomArrayPos(int x, int y)
		{
			// After the top-view transform, column 0 starts at tx 0 and row 0's center line sits
			// at ty 63.
			int tx = TransormTopViewX(x, y) - 47;
			int ty = TransormTopViewY(x, y) + 63;
			// Checked before dividing because integer division truncates toward zero: without this
			// check, tx -50 would give column 0.
			if (tx < 0 || ty < 0)
			{
				return null;
			}
			int col = tx / 94;
			int row = ty / 126;
			// dy is the offset from the row's center line, from -63 to 62. Top-view y 60 gives ty
			// 123, row 0 and dy 60, which lies in the wall band.
			int dy = ty - row * 126 - 63;
			// Outer rows reject points more than 47 from center on their outer side, so outer wall
			// bands belong to no room; inner bands are split between the two rows.
			if (row >= room_.Length || col >= room_[row].Length || (dy < -47 && row == 0) || (47 < dy && row == room_.Length - 1))
			{
				return null;
			}
			return new Vector2D(col, row);
		}

		/// <summary>
		/// x 列 y 行の部屋の index 番目の物 (無ければ null)
		/// </summary>
		public RoomObject GetRoomObj(int x, int y, int index)
		{
			Room room = GetRoom(x, y);
			// Returns null both for a cell outside the grid and for an index outside obj_.
			if (room == null || index < 0 || room.obj_.Length <= index)
			{
				return null;
			}
			return room.obj_[index];
		}

		/// <summary>
		/// すべての部屋の物 (部屋の並び順、部屋の中は obj_ の順)
		/// </summary>
		public Vector GetRoomAllObj()
		{
			Vector list = new Vector();
			for (int i = 0; i < room_.Length; i++)
			{
				for (int j = 0; j < room_[i].Length; j++)
				{
					foreach (RoomObject obj in room_[i][j].obj_)
					{
						list.AddElement(obj);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// イベントで物をもらう: mode 0 は持ち物へ、それ以外は空いた置き場があればそこに置く
		/// 置いた物を返す (持ち物に入れたら null)
		/// </summary>
		public RoomObject GetEventRoomObj(int defType, int objType, int mode)
		{
			// item is the player's entry for this object, changed in place. [1] is reset and [2]
			// counted on every call; [0] rises only on the inventory path.
			int[] item = player.itemList[defType][objType];
			item[1] = 0;
			item[2]++;
			if (mode != 0)
			{
				Vector list = GetRoomAllObj();
				for (int i = 0; i < list.Size(); i++)
				{
					RoomObject obj = (RoomObject)list.ElementAt(i);
					// Fills the first slot, in GetRoomAllObj order, with the same def type and
					// objType_ 0. With no free slot the object goes to the inventory even when
					// mode is not 0.
					if (obj.defType == defType && obj.objType_ == 0)
					{
						obj.Init(defType, objType, obj.angle_);
						// Equipment totals are recomputed only on the placing path.
						player.UpdateEquip();
						return obj;
					}
				}
			}
			item[0]++;
			return null;
		}

		/// <summary>
		/// 壁を隣の部屋に合わせる (隣に部屋があれば出入り口) と、カメラの動ける範囲を決める
		/// </summary>
		public void UpdataWall()
		{
			// Bounds start at the int extremes so the first room with a floor sets them.
			int minX = int.MaxValue;
			int minY = int.MaxValue;
			int maxX = int.MinValue;
			int maxY = int.MinValue;
			for (int i = 0; i < room_.Length; i++)
			{
				for (int j = 0; j < room_[i].Length; j++)
				{
					Room room = room_[i][j];
					// Rooms with floorType_ -1 get no walls and are left out of the camera bounds.
					if (room.floorType_ == -1)
					{
						room.wallTop_ = 0;
						room.wallLeft_ = 0;
						continue;
					}
					Room top = GetRoom(j, i - 1);
					Room left = GetRoom(j - 1, i);
					// Only the top and left sides are set for each room, so the wall between two
					// rooms is handled by the lower or the right one.
					room.wallTop_ = (top != null && top.floorType_ != -1) ? 2 : 1;
					room.wallLeft_ = (left != null && left.floorType_ != -1) ? 2 : 1;
					// Each room extends the bounds 60 above, 220 to the right and 110 below its
					// pos_.
					minX = Math.Min(minX, room.pos_.x);
					minY = Math.Min(minY, room.pos_.y - 60);
					maxX = Math.Max(maxX, room.pos_.x + 220);
					maxY = Math.Max(maxY, room.pos_.y + 110);
				}
			}
			// 画面 (240) より広く、まわりに 60 ドットの余白
			GraphicsEx.SetCameraMinMaxArea(minX - 60, minY - 60, Math.Max(maxX + 60, minX + 180), Math.Max(maxY + 60, minY + 180));
		}

		/// <summary>
		/// 奥行き順に描く物を登録する (type: 0 人 1-4 壁 5 物 6 景色 7 お客さん)
		/// </summary>
		public void InsertGameObject(int type, int index, int x, int y)
		{
			// Only records the entry; nothing is sorted until Zsort.
			zSortWork_.AddElement(new int[] { type, index, x, y });
		}

		public void ZSrotListClear()
		{
			zSortWork_.RemoveAllElements();
			// Clears both the pending entries and the last sorted result.
			ZSrotList = new int[0][];
		}

		/// <summary>
		/// 登録した物を y の小さい順 (同じなら登録順) に ZSrotList へ並べる
		/// </summary>
		public void Zsort()
		{
			int[][] list = new int[zSortWork_.Size()][];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = zSortWork_.ElementAt(i);
			}
			// Insertion sort on element 3. The strict comparison stops at equal keys, which keeps
			// ties in registration order: y values 50, 20, 50 give 20, then the first 50, then the
			// second.
			for (int i = 1; i < list.Length; i++)
			{
				int[] obj = list[i];
				int j = i - 1;
				for (; 0 <= j && obj[3] < list[j][3]; j--)
				{
					list[j + 1] = list[j];
				}
				list[j + 1] = obj;
			}
			ZSrotList = list;
		}

		/// <summary>
		/// 斜めから見た座標を真上から見た座標に直す (部屋の列と行の向きが直交する)
		/// </summary>
		public int TransormTopViewX(int x, int y)
		{
			// Example: screen (100, 10) gives top-view (60, -40); halving truncates toward zero
			// for negative x.
			return x / 2 + y;
		}

		public int TransormTopViewY(int x, int y)
		{
			return y - x / 2;
		}

		/// <summary>
		/// 主人公の性別の部屋の絵
		/// </summary>
		public ImageManager getFloorSetImg()
		{
			return player.gender_ == 1 ? floorWomenSetImg : floorMenSetImg;
		}

		/// <summary>
		/// 部屋 1 つの壁 (withWall のとき) と物を描く (床は Room.Draw)
		/// </summary>
		public void DrawOneRoom(Graphics g, Room room, bool withWall)
		{
			if (withWall)
			{
				// The walls are drawn in this fixed sequence, so later ones cover earlier ones,
				// and objects come last so they appear over all walls.
				room.DrawWallTop(g, true);
				room.DrawWallLeft(g, true);
				room.DrawWallTop(g, false, true);
				room.DrawWallTop(g, false, false);
				room.DrawWallLeft(g, false, false);
				room.DrawWallLeft(g, false, true);
			}
			foreach (RoomObject obj in room.obj_)
			{
				obj.Draw(g);
			}
		}
	}
}
