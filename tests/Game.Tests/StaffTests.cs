/*
 * These xUnit tests drive a running game through GameDriver with key presses, menu picks and frame
 * steps, then check the AppData state that each staff, shop, training and outing flow changes.
 * Most tests start from GameDriver.InGame() and set ap.player fields directly before walking a
 * menu path. The money, knowledge and skill assertions depend on that starting state: 300 money,
 * knowledge 15 and skillState[2] of 5. Three helpers count assistants, find the first room's
 * equipment spot and build a layout with an assistant room. The last tests load AssistantData,
 * ObjectData and FindData from text lines and call their methods directly.
 */
using bririlin.unity.ui;
using main;
using objects;
using resource;
using script;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// アシスタントの雇用と解雇、修行、外出、買い物、増築
	/// </summary>
	public class StaffTests
	{
		/// <summary>
		/// Key codes come from Canvas so presses match what the game reads; MENU, the second soft
		/// key, is what the tests use to back out of windows.
		/// </summary>
		private const int SELECT = Canvas.KEY_SELECT;
		private const int UP = Canvas.KEY_UP;
		private const int DOWN = Canvas.KEY_DOWN;
		private const int MENU = Canvas.KEY_SOFT2;

		/// <summary>
		/// Counts humans whose GetDefType() is 1; tests compare this rather than human_.Size(),
		/// which also holds the player and is 1 after the only assistant is dismissed.
		/// </summary>
		private static int Assistants(AppData ap)
		{
			int n = 0;
			for (int i = 0; i < ap.human_.Size(); i++)
			{
				if (((Human)ap.human_.ElementAt(i)).GetDefType() == 1)
				{
					n++;
				}
			}
			return n;
		}

		// 一部屋目の機材の場所
		private static RoomObject EquipmentPlace(AppData ap)
		{
			// Keeps the last object with defType 2 and returns null when there is none; callers
			// dereference the result without a check.
			RoomObject place = null;
			java.util.Vector all = ap.GetRoomAllObj();
			for (int i = 0; i < all.Size(); i++)
			{
				if (((RoomObject)all.ElementAt(i)).defType == 2)
				{
					place = (RoomObject)all.ElementAt(i);
				}
			}
			return place;
		}

		// 増築できる間取り (2) に引っ越して、2 行目 2 列目にアシスタント部屋を置く
		private static void AssistantRoom(GameDriver game)
		{
			AppData ap = game.Data;
			// stateList[11] holds the current house, as the move test waits for it to equal the
			// house number, so it is set to match the layout given to MoveInit.
			ap.player.stateList[11] = 2;
			((form.GameScene)game.TopForm).MoveInit(2);
			// Index [1][1] is the second row and second column; room type 10 is the type the
			// expansion test sees placed as the assistant room, and UpdataWall is called after the
			// room is replaced directly.
			ap.room_[1][1] = new Room(10, 1, 1);
			ap.UpdataWall();
			game.Frames(2);
		}

		[Fact]
		public void BuyingInTheShopPaysThePriceAndTheItemRaisesKnowledge()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 行動 → 買い物 (初めての説明の会話のあと、行動のウィンドウ 17) → 資料を買う (10 万円、知識 +3)
			game.Action(1);
			Assert.True(game.Shows("資料を買う"));
			game.Key(SELECT, 3);
			// Each purchase costs 10, in units of 10,000 yen: 300 → 290 → 280, the amount the
			// screen shows as 280万円. Knowledge in stateList[8] goes 15 → 18 → 21.
			Assert.Equal(290, ap.player.haveMoney);
			Assert.Equal(18, ap.player.stateList[8]);
			game.Key(SELECT, 3);
			Assert.Equal(280, ap.player.haveMoney);
			Assert.Equal(21, ap.player.stateList[8]);
			Assert.True(game.Shows("280万円"));
		}

		[Fact]
		public void TheShopSellsTheExtraRoomObjectsOnce()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			ap.player.haveMoney = 2000;
			// 行動 → 買い物: 温泉 (1000 万円) は特別な部屋の物 4 番目として持ち物に入り、一覧から消える
			game.Action(1);
			// The list is read from the first sub event's problemList_[1] so the row is found by
			// name instead of a fixed index. The same Vector is checked afterwards, so the removal
			// is seen in place.
			java.util.Vector shop = ((EventWindow)ap.subEvent.ElementAt(0)).problemList_[1];
			int row = 0;
			while (((ProblemData)shop.ElementAt(row)).name != "温泉")
			{
				row++;
			}
			for (int i = 0; i < row; i++)
			{
				game.Key(DOWN);
			}
			game.Key(SELECT, 5);
			// 2000 − 1000 = 1000; the item count for that room object is held at
			// itemList[4][3][0].
			Assert.Equal(1000, ap.player.haveMoney);
			Assert.Equal(1, ap.player.itemList[4][3][0]);
			Assert.Equal("温泉", ap.objData_[4][3].name);
			for (int i = 0; i < shop.Size(); i++)
			{
				Assert.NotEqual("温泉", ((ProblemData)shop.ElementAt(i)).name);
			}
		}

		[Fact]
		public void ABoughtPlanOpensAndItsEntryStaysUntilNoPlanIsLeftToBuy()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			ap.player.haveMoney = 1000;
			// 買えるﾌﾟﾗﾝは 読者ｱﾝｹｰﾄ だけ (巻頭ｶﾗｰ は編集部が決めるﾌﾟﾗﾝ)。行動 → 買い物 → ﾌﾟﾗﾝを買う (一覧の 5 番目)
			Assert.Equal(1, ap.player.shopPlanList_.Size());
			// The second argument of Action is a zero-based row: 4 is the fifth entry here, and 2
			// is the third in the move test.
			game.Action(1, 4);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("どのﾌﾟﾗﾝを手に入れ"));
			// 案内の 2 行目も画面の中
			game.Frames(20);
			// The second guidance line is looked up in the last frame's draw trace, and its y must
			// lie between 0 and 399.
			Assert.InRange(Graphics.GetLastFrame().GetTrace().Find(t => t.text == "一つ選んでください。").y, 0, 399);
			// Keeps selecting until money falls from 1000 to 800, a price of 200. The bought plan
			// then opens, and the plan list and its shop entry in problemList[8] both empty.
			game.SelectUntil(() => ap.player.haveMoney == 800, 5);
			Assert.Equal(0, ap.player.openPlan_[1]);
			Assert.Equal(0, ap.player.shopPlanList_.Size());
			Assert.Equal(0, ap.player.problemList[8][0]);
		}

		[Fact]
		public void TheShopRefusesWhenTheMoneyIsShort()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 9 is below the price of 10, so money and knowledge (15) both stay unchanged.
			ap.player.haveMoney = 9;
			game.Action(1);
			game.Key(SELECT, 3);
			Assert.True(game.Shows("お金がたりません"));
			Assert.Equal(9, ap.player.haveMoney);
			Assert.Equal(15, ap.player.stateList[8]);
		}

		[Fact]
		public void TrainingSpendsExperienceAndRaisesTheParameterItsDataNames()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// stateList[13] is experience. With 10 set, the cost of 2 leaves 8, and skillState[2]
			// goes 5 → 8.
			ap.player.stateList[13] = 10;
			// 行動 → 修行する → デッサン修行 (経験値 2、作業量と ﾃﾞｯｻﾝ +3)
			game.Action(0);
			Assert.True(game.Shows("デッサン修行"));
			game.Key(SELECT, 20);
			Assert.Equal(24, game.TopType());
			Assert.True(game.Shows("成長課題に挑戦"));
			// TopType 24 is the growth challenge window. The loop presses select while it stays on
			// top, capped at 20 so a stuck window fails the asserts instead of looping forever.
			for (int i = 0; i < 20 && game.TopType() == 24; i++)
			{
				game.Key(SELECT, 20);
			}
			Assert.Equal(8, ap.player.skillState[2]);
			Assert.Equal(8, ap.player.stateList[13]);
			Assert.Equal(new int[] { 25, 8, 8, 5, 5, 5 }, ap.player.skillState);

			// 経験値が足りなければ断る
			ap.player.stateList[13] = 1;
			game.Key(SELECT, 3);
			Assert.True(game.Shows("経験値がたりません"));
			Assert.Equal(8, ap.player.skillState[2]);

			// 一度きりの修行は使うと一覧から消え、効くのは選んだ修行 (次の行ではない)。付随効果が
			// 最高レベルの舞台を上げても、そのゲージは描ける
			game = GameDriver.InGame();
			ap = game.Data;
			ap.player.stateList[13] = 10;
			// Training 2 is made one-time and given a side effect that, as the asserts show,
			// raises stage 0's createNum from 1 to 2. The stage level is set to the end of
			// LvUpTable.
			ap.problemData_[2].infinity_ = 1;
			ap.problemData_[2].subScript = new int[][] { new int[] { 100, 0, 1, 1, 0 } };
			ap.comStage_[0].Lv = ComicData.LvUpTable.Length;
			ap.comStage_[0].createNum = 1;
			game.Action(0);
			game.Key(SELECT, 20);
			for (int i = 0; i < 20 && game.TopType() == 24; i++)
			{
				game.Key(SELECT, 20);
			}
			// The same skill array as the first run shows that the chosen training applied.
			// problemList[2][0] of 0 shows the entry was removed, and Lv stays at the table
			// length.
			Assert.Equal(new int[] { 25, 8, 8, 5, 5, 5 }, ap.player.skillState);
			Assert.Equal(0, ap.player.problemList[2][0]);
			Assert.Equal(2, ap.comStage_[0].createNum);
			Assert.Equal(ComicData.LvUpTable.Length, ap.comStage_[0].Lv);
		}

		[Fact]
		public void TrainingAnAssistantRaisesItsParametersLevelAndPay()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// Adding a Human built from assiData_[0] straight into human_ is what makes the
			// assistant training entry appear; two DOWN presses reach it.
			Human assistant = new Human();
			assistant.AssistantInit(ap.assiData_[0]);
			ap.human_.AddElement(assistant);
			ap.player.stateList[13] = 10;
			// 行動 → 修行する → ｱｼｽﾀﾝﾄ指導 (アシスタントがいるときだけ並ぶ) → ｱｼ00
			game.Action(0);
			Assert.True(game.Shows("ｱｼｽﾀﾝﾄ指導"));
			game.Key(DOWN);
			game.Key(DOWN);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("アシスタントの成長"));
			game.Key(SELECT, 20);
			Assert.True(game.Shows("アシスタント教育"));
			for (int i = 0; i < 20 && game.TopType() == 24; i++)
			{
				game.Key(SELECT, 20);
			}
			// Experience 10 → 7 means the training cost 3. Pay 5 → 7 at level 1 matches
			// ColLvUpPay(1) in the pay test.
			Assert.Equal(new int[] { 2, 2, 2, 2, 2 }, ap.assiData_[0].param_);
			Assert.Equal(1, ap.assiData_[0].Lv_);
			Assert.Equal(7, ap.assiData_[0].pay_);
			Assert.Equal(7, ap.player.stateList[13]);
		}

		[Fact]
		public void AnItemFoundOnAnObjectIsUsedAndRaisesTheParameter()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 機材に見つかった差し入れ (ﾃﾞｯｻﾝ +3): 機材のコマンドの先頭が「使う」
			RoomObject obj = EquipmentPlace(ap);
			// A select-command window is pushed for this object, so its command list shows 使う
			// first. Using the item raises skillState[2] 5 → 8 and clears item_.
			obj.item_ = ObjectBase.CreateItem(1, 10, 10);
			ap.subEvent.AddElement(EventWindow.CreateSelectCommand(-1, 1, null, obj));
			game.Frames(2);
			Assert.True(game.Shows("使う"));
			game.Key(SELECT, 5);
			Assert.True(game.Shows("差し入れ"));
			Assert.True(game.Shows("主人公のﾊﾟﾗﾒｰﾀｰがｱｯﾌﾟします"));
			game.Key(SELECT, 5);
			Assert.Equal(8, ap.player.skillState[2]);
			Assert.Null(obj.item_);
			game.Frames(2);
			Assert.True(game.Shows("能力アップ"));
		}

		[Fact]
		public void PastTheDeadlineWithNoKnowledgeTheCamerasFindIsOffered()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Publisher pub;
			// A serial that is running, with deadline 0 and knowledge 0, sets up the past-deadline
			// case the test checks.
			game.SerialRequest(out pub).comicState_ = Comic.STATE_SERIAL_NOW;
			ap.player.serialIndex_ = 1;
			ap.player.createType_ = 2;
			pub.deadLine_ = 0;
			ap.player.stateList[8] = 0;
			// 機材の場所にお店で買えるﾋﾞﾃﾞｵｶﾒﾗ (機材 1 番) を置き、それで見つかるアイテム (データのとおり) が出ている
			RoomObject camera = EquipmentPlace(ap);
			camera.Init(2, 1, camera.angle_);
			Assert.Equal("ﾋﾞﾃﾞｵｶﾒﾗ", ap.objData_[2][1].name);
			// The camera's item is the one its object data names at eventScript[0][2], so the test
			// follows the data instead of a fixed item.
			camera.item_ = ObjectBase.CreateItem(ap.objData_[camera.defType][camera.objType_].eventScript[0][2], 10, 10);
			// 18 時に印刷所の話、そのアイテムを使うと知識が入る
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			// Frames advance until the item has been used, up to 3000 frames, with shown texts
			// gathered into seen. Knowledge then ends anywhere from 1 to 3, not at one exact
			// value.
			game.FramesClosing(() => camera.item_ == null, 3000, seen);
			Assert.Equal(18, ap.player.stateList[5]);
			Assert.Contains("印刷所に頼んで", seen);
			Assert.Contains("参考資料", seen);
			Assert.InRange(ap.player.stateList[8], 1, 3);
		}

		[Fact]
		public void GoingOutSpendsTheHoursAndBringsBackWhatThePlaceGives()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 出かける → 公園 (2 時間、知識 +2)
			game.Menu(1);
			game.CloseWindows();
			Assert.True(game.Shows("公園"));
			Assert.True(game.Shows("2時間"));
			// stateList[5] is the hour. The two-hour outing moves it 9 → 11 and knowledge 15 → 17.
			Assert.Equal(9, ap.player.stateList[5]);
			game.Key(SELECT);
			game.FramesClosing(() => ap.player.stateList[8] != 15, 600);
			Assert.Equal(17, ap.player.stateList[8]);
			Assert.Equal(11, ap.player.stateList[5]);
			// 1 時間に体力 1 (10)
			Assert.Equal(230, ap.player.physicalPoint_);
			Assert.Equal(1, ap.goOutData_[0].playNum);
			game.FramesUntil(() => game.Shows("知識が増えた"), 100);
			// 帰宅して、戻る
			game.FramesUntil(() => game.Shows("了解"), 100);
			game.Key(SELECT, 3);
			game.Key(MENU, 3);
			// workWindow_ being null shows the outing list closed after MENU.
			Assert.Null(ap.workWindow_);
		}

		[Fact]
		public void ComingHomeEarlyEndsTheOutingWithItsResultAndBackAtTheList()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			game.CloseWindows();
			game.Menu(1);
			game.CloseWindows();
			game.Key(SELECT, 3);
			// 1 時間たったところで途中帰宅 (まだ何も起きていない)
			game.FramesClosing(() => ap.player.stateList[5] == 10 && ap.subEvent.Size() == 0, 600);
			game.Key(SELECT);
			Assert.True(game.Shows("途中ですが帰宅しますか?"));
			game.Key(SELECT);
			game.FramesUntil(() => game.Shows("了解"), 100);
			Assert.Equal(15, ap.player.stateList[8]);
			Assert.Equal(300, ap.player.haveMoney);
			game.Key(SELECT, 3);
			Assert.True(game.Shows("公園"));
			game.Key(MENU, 3);
			Assert.Null(ap.workWindow_);
		}

		[Fact]
		public void AtHighSpeedTheKeyThatStartsAnOutingDoesNotAskToComeHome()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 高速は 1 ﾌﾚｰﾑに 2 歩進む。出かけた決定キーを 2 歩目が帰宅の合図と取らない
			ap.systemSettingInfo_[0] = 1;
			game.Menu(1);
			game.CloseWindows();
			game.Key(SELECT, 3);
			Assert.False(game.Shows("途中ですが帰宅しますか"));
			game.FramesClosing(() => ap.player.stateList[8] != 15, 600);
			Assert.Equal(17, ap.player.stateList[8]);
			Assert.Equal(11, ap.player.stateList[5]);
		}

		[Fact]
		public void TheMoveIsOfferedOnceMoreAfterTheFirstMoveAndNotAfterTheLastHouse()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			ap.player.haveMoney = 1000;
			// 行動 → 買い物 → 引っ越し (一覧の 3 番目)。最初の引っ越しのあとにもう一度だけ出る
			for (int house = 1; house <= 2; house++)
			{
				game.Action(1, 2);
				game.Key(SELECT, 5);
				// After each move stateList[11] equals the house number, and the move entry goes 1
				// → 0, which is 2 − house.
				game.FramesClosing(() => ap.player.stateList[11] == house && ap.subEvent.Size() == 0, 400);
				Assert.Equal(2 - house, ap.player.problemList[5][0]);
			}
			// 最後の家では、買い物ﾘｽﾄが更新されても出ない
			ap.player.comicRank_ = 10;
			// Rank 10 and a refreshed shop list still leave the entry at 0.
			ap.UpDataShopList();
			Assert.Equal(0, ap.player.problemList[5][0]);
		}

		[Fact]
		public void ARoomIsAddedWhereChosenAndTheMoneyDropsByItsPrice()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			ap.player.stateList[11] = 2;
			((form.GameScene)game.TopForm).MoveInit(2);
			ap.player.haveMoney = 5000;
			// 増築そのものの費用 (経験値 1) は部屋を置いたときに払う
			ap.problemData_[6].termScr_ = new int[][] { new int[] { 1, 0 }, new int[] { 4, 1 } };
			// Experience 3 drops to 2 only when the room is placed.
			ap.player.stateList[13] = 3;
			// 増築は初めは買えず、この間取りで連載したときの固定イベント (24 + 増築の回数) で見つかる
			Assert.Equal(0, ap.player.problemList[6][0]);
			// ExeFixedEvent(24) is the event for zero expansions so far, and it sets
			// problemList[6][0] to 1.
			ap.ExeFixedEvent(24);
			game.FramesClosing(() => ap.subEvent.Size() == 0, 50);
			Assert.Equal(1, ap.player.problemList[6][0]);
			// 行動 → 買い物 → 増築 (一覧の 4 番目)
			game.Action(1, 3);
			game.Key(SELECT, 5);
			// 最初の空き地 (2 行目 2 列目) の候補: アシスタント部屋 3,000 万円
			Assert.True(game.Shows("アシスタント部屋"));
			Assert.True(game.Shows("3,000万円"));
			game.Key(DOWN, 5);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("設置しますか"));
			game.Key(SELECT, 5);
			// 5000 − 3000 = 2000 for the assistant room.
			Assert.Equal(2000, ap.player.haveMoney);
			// 工事の会話を閉じると、使った増築は一覧から消える
			game.FramesClosing(() => ap.player.problemList[6][0] == 0, 200);
			Assert.Equal(1, ap.player.stateList[18]);
			Assert.Equal(10, ap.room_[1][1].roomType_);
			Assert.Equal(4, ap.room_[1][1].attribute_);
			// Room [0][2] staying 0 shows that only the chosen spot changed.
			Assert.Equal(0, ap.room_[0][2].roomType_);
			Assert.Equal(0, ap.player.problemList[6][0]);
			Assert.Equal(2, ap.player.stateList[13]);
		}

		[Fact]
		public void AnAssistantIsHiredAppearsOnTheScreenAndIsDismissed()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			AssistantRoom(game);
			// The clone lets the later asserts check both the added abilities and their removal on
			// dismissal.
			int[] equip = (int[])ap.player.equipParam_.Clone();
			// アシスタント → 雇用する: 応募の数、最初の人 (月給 5 万円) を雇う
			game.Menu(3, 0);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("8名の応募がありました"));
			game.Key(SELECT, 5);
			Assert.True(game.Shows("ｱｼ00"));
			Assert.True(game.Shows("5万円"));
			game.Key(SELECT, 5);
			Assert.True(game.Shows("雇いますか"));
			game.Key(SELECT, 5);
			// Pay of 5 is taken at hiring: 300 − 5 = 295.
			Assert.Equal(295, ap.player.haveMoney);
			Assert.Equal(1, Assistants(ap));
			Assert.True(game.Shows("よろしくお願いします。"));
			// 机と椅子はアシスタント部屋のもの (仕事部屋の主人公の机は取らない)
			java.util.Vector objs = ap.GetRoomAllObj();
			int seats = 0;
			for (int i = 0; i < objs.Size(); i++)
			{
				RoomObject ro = (RoomObject)objs.ElementAt(i);
				// Objects whose deskRegistNum_ is neither int.MinValue nor int.MaxValue are
				// counted. Both must sit in attribute-4 rooms, the type built by AssistantRoom.
				if (ro.deskRegistNum_ != int.MinValue && ro.deskRegistNum_ != int.MaxValue)
				{
					Assert.Equal(4, ap.GetRoom(ro.roomPos_.x, ro.roomPos_.y).attribute_);
					seats++;
				}
			}
			Assert.Equal(2, seats);
			// 能力 (作業量 1、ﾃﾞｯｻﾝ 1 ...) が主人公の能力に足される
			for (int i = 0; i < equip.Length; i++)
			{
				// Index 0 is unchanged and every other index rises by 1.
				Assert.Equal(equip[i] + (i == 0 ? 0 : 1), ap.player.equipParam_[i]);
			}
			// 会話を閉じて雇用の一覧から戻る
			game.SelectUntil(() => game.TopType() == 20, 10);
			game.Key(MENU, 3);
			game.CloseWindows();
			Assert.Equal(1, Assistants(ap));

			// 画面の上のアシスタントをタップすると、その人のウィンドウ
			Human assistant = null;
			for (int i = 0; i < ap.human_.Size(); i++)
			{
				if (((Human)ap.human_.ElementAt(i)).GetDefType() == 1)
				{
					assistant = (Human)ap.human_.ElementAt(i);
				}
			}
			int ax = assistant.pos_.x;
			int ay = assistant.pos_.y;
			// 雇われた人も画面の上を歩く
			game.FramesClosing(() => assistant.pos_.x != ax || assistant.pos_.y != ay, 1500);
			Assert.True(assistant.pos_.x != ax || assistant.pos_.y != ay);
			game.FramesUntil(() => assistant.moveWait_ <= 0 && ap.GetPlayerHuman().moveWait_ <= 0, 200);
			game.TapHuman(assistant);
			Assert.Equal(8, game.TopType());
			Assert.True(game.Shows("ｱｼ00"));
			game.Key(MENU, 3);
			game.CloseWindows();

			// アシスタント → 解雇する
			game.Menu(3, 1);
			Assert.True(game.Shows("ｱｼ00"));
			// The dismiss command is checked in the frame trace for the default red color.
			Assert.Equal(mySystem.ui.GraphicsEx.DEFAULT_COLOR_RED, Graphics.GetLastFrame().GetTrace().Find(t => t.text == "解雇する").color);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("解雇しますか"));
			game.Key(SELECT, 5);
			Assert.Equal(0, Assistants(ap));
			Assert.Equal(1, ap.human_.Size());
			Assert.True(game.Shows("お世話になりました。"));
			// After dismissal only the player remains in human_, and equipParam_ equals the clone
			// taken before hiring.
			Assert.Equal(equip, ap.player.equipParam_);
		}

		[Fact]
		public void HiringWithTooLittleMoneyIsRefused()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			AssistantRoom(game);
			// 4 is below the pay of 5, so money stays 4 and no assistant is added.
			ap.player.haveMoney = 4;
			game.Menu(3, 0);
			game.Key(SELECT, 5);
			game.Key(SELECT, 5);
			Assert.True(game.Shows("ｱｼ00"));
			game.Key(SELECT, 5);
			Assert.True(game.Shows("お金が足りません"));
			Assert.Equal(4, ap.player.haveMoney);
			Assert.Equal(0, Assistants(ap));
		}

		[Fact]
		public void ADataListRunsItsEffectsAndListsTheParameterRows()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// Each row starts with a code followed by its values.
			ap.dataList_ = new int[][][]
			{
				new int[][] { new int[] { 3, 2, 4 }, new int[] { 8, 5, 5 }, new int[] { 3, 4, 1 } },
				new int[][] { new int[] { 7, 30, 30 }, new int[] { 9, 6, 6 }, new int[] { 11, 20, 3 } },
			};
			// List 0 returns growUpParam_ itself. The two parameter rows fill indexes 0 and 2,
			// while the middle row leaves index 1 null and adds 5 to knowledge at once: 15 → 20.
			int[][] grow = ap.GetDataList(0);
			Assert.Same(grow, ap.growUpParam_);
			Assert.Equal(new int[] { 2, 4 }, grow[0]);
			Assert.Null(grow[1]);
			Assert.Equal(new int[] { 4, 1 }, grow[2]);
			// 能力は呼び出し側が足す、知識はすぐ
			Assert.Equal(5, ap.player.skillState[2]);
			Assert.Equal(20, ap.player.stateList[8]);
			// 知識は最大 (stateList[19]) まで
			ap.player.stateList[8] = 48;
			// 48 + 5 = 53 is capped at 50.
			ap.GetDataList(0);
			Assert.Equal(50, ap.player.stateList[8]);

			// 体力は体力の最大 (25 → 250) まで、経験値、創作の速さ
			ap.player.physicalPoint_ = 100;
			grow = ap.GetDataList(1);
			// List 1 has no parameter rows, so all three entries are null. Its rows refill
			// physicalPoint_ from 100 to its cap of 250 and copy 20, 3 into createSpeedBoost_.
			Assert.Equal(new int[3][], grow);
			Assert.Equal(250, ap.player.physicalPoint_);
			Assert.Equal(6, ap.player.stateList[13]);
			Assert.Equal(new int[] { 20, 3 }, ap.player.createSpeedBoost_);
		}

		[Fact]
		public void AnAssistantsPayRisesByHalfForEachLevel()
		{
			AssistantData data = new AssistantData();
			data.Load("ｱｼ|0|0|0|5|0|0|紹介|5|1|1|1|1|1|5|20|20|20|20|20|1|0|1|0");
			Assert.Equal(5, data.pay_);
			// ColLvUpPay leaves pay_ alone: level 1 gives 5 + 2 = 7, level 2 gives 5 + 5 = 10, and
			// level 0 gives 5.
			Assert.Equal(7, data.ColLvUpPay(1));
			Assert.Equal(10, data.ColLvUpPay(2));
			Assert.Equal(5, data.ColLvUpPay(0));
			Assert.Equal(5, data.pay_);
		}

		[Fact]
		public void AnObjectsLevelRaisesOnlyTheParametersItHas()
		{
			ObjectData data = new ObjectData();
			data.Load("2,本棚,o03,ひらめく,6,0,0,0,2,1,0,0,2,3,10,-99,1,3,30,0,2,0,0");
			data.LvUp();
			Assert.Equal(1, data.Lv);
			// Only the nonzero parameters rise, to 3 and 2, while defPram keeps the base values.
			Assert.Equal(new int[] { 0, 0, 0, 3, 2, 0 }, data.param);
			Assert.Equal(new int[] { 0, 0, 0, 2, 1, 0 }, data.defPram);
			// 前のゲームのレベルまで (表の長さで止まる)
			data.NexGameLvUp(5);
			Assert.Equal(2, data.Lv);
			Assert.Equal(new int[] { 0, 0, 0, 5, 4, 0 }, data.param);
		}

		[Fact]
		public void AFindOpensOnlyWhatIsStillClosed()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			FindData find = new FindData();
			find.Load("3,2,10,1,2,9,9,2,3,0");
			Assert.Equal(1, ap.player.openGoOut_[1]);
			Assert.Equal(1, ap.player.openAssi_[9]);
			// A flag of 1 marks an entry as still closed. The run clears both flags and returns
			// the pairs it opened, so a second run returns nothing.
			java.util.Vector found = find.ExeScript();
			Assert.Equal(2, found.Size());
			Assert.Equal(new int[] { 10, 1 }, (int[])found.ElementAt(0));
			Assert.Equal(new int[] { 9, 9 }, (int[])found.ElementAt(1));
			Assert.Equal(0, ap.player.openGoOut_[1]);
			Assert.Equal(0, ap.player.openAssi_[9]);
			Assert.Equal(0, find.ExeScript().Size());
		}
	}
}
