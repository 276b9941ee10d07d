/*
 * Runs the game world frame by frame and checks the clock, the player's movement, camera drag and
 * pinch, walking between room rows, month rollover, and saving and loading. Most tests start from
 * GameDriver.InGame and watch player.stateList entries against what is shown. The save test writes
 * into game.SaveDir, then a second GameDriver on the same directory loads from the title screen
 * and compares the two AppData instances.
 */
using System.IO;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class WorldTests
	{
		[Fact]
		public void FramesRunTheClockAndMoveThePlayer()
		{
			GameDriver game = GameDriver.InGame();
			resource.Player player = game.Data.player;
			objects.Human human = game.Data.GetPlayerHuman();
			int x = human.pos_.x;
			int y = human.pos_.y;
			// A default new game starts here on its first frame.
			Assert.True(game.Shows("1年目4月1日"));
			Assert.True(game.Shows("9時"));
			Assert.True(game.Shows("300万円"));

			// haveMoney is shown in 万円 with comma grouping: 12345 is drawn as 12,345万円.
			player.haveMoney = 12345;
			game.FramesUntil(() => player.stateList[5] == 10, 200);
			Assert.True(game.Shows("10時"));
			Assert.True(game.Shows("12,345万円"));
			Assert.True(human.pos_.x != x || human.pos_.y != y);

			// When stateList[4] advances to the next day, stateList[5] returns to 0.
			game.FramesClosing(() => player.stateList[4] == 2, 600);
			Assert.True(game.Shows("1年目4月2日"));
			Assert.Equal(0, player.stateList[5]);
		}

		[Fact]
		public void ADragOnTheFieldMovesTheCameraAndAPinchZoomsIt()
		{
			GameDriver game = GameDriver.InGame();
			main.AppData ap = game.Data;
			// 一部屋目はカメラが動かないので、行動 → 買い物 → 引っ越し (一覧の 3 番目) で次の間取りへ
			game.Action(1, 2);
			game.Key(Canvas.KEY_SELECT, 5);
			// 引っ越し屋の話のあと、暗くなりきってから次の間取りに替わる
			game.FramesClosing(() => game.TopType() == 40 && ((resource.EventWindow)ap.subEvent.ElementAt(0)).moveBlackCount_ < 255, 400);
			bool black = false;
			// black is overwritten each frame, so it reflects the last frame drawn before
			// stateList[11] leaves 0.
			for (int i = 0; i < 40 && ap.player.stateList[11] == 0; i++)
			{
				black = Graphics.GetLastFrame().GetTrace().Exists(t => t.kind == "fill" && t.w >= 240 && (uint)t.color == 0xff000000);
				game.Frames(1);
			}
			Assert.True(black);
			game.FramesClosing(() => ap.player.stateList[11] == 1 && ap.subEvent.Size() == 0, 400);
			// The move leaves 200 of the starting 300.
			Assert.Equal(200, ap.player.haveMoney);
			game.Frames(10);
			game.CloseWindows();
			int x = ap.mainCamera_.x;
			int y = ap.mainCamera_.y;

			// 右下へ 40, 20 ドラッグすると、カメラは左上へ動いてそのまま
			bririlin.unity.surface.TouchManager.Drag(120, 200, 160, 220);
			game.Frames(2);
			// The tolerance is one pixel either side, in 4096-unit steps.
			Assert.InRange(ap.mainCamera_.x, x - 41 * 4096, x - 39 * 4096);
			Assert.InRange(ap.mainCamera_.y, y - 21 * 4096, y - 19 * 4096);
			// After 30 more frames the camera has not drifted back.
			game.Frames(30);
			Assert.InRange(ap.mainCamera_.x, x - 41 * 4096, x - 39 * 4096);

			// 指を広げると拡大し 150 で止まるが、指は 40 先まで動ける: 閉じ始めはその分だけ遅れる
			System.Action<int, int> pinch = (amount, scale) =>
			{
				game.CloseWindows();
				bririlin.unity.surface.TouchManager.Pinch(120, 200, amount);
				game.Frames(1);
				Assert.Equal(scale, ap.scale_);
			};
			// Scale starts at 100. +30 gives 130, and +100 stops at 150 while the fingers reach
			// 190. −60 gives 130, and −100 bottoms out at 100.
			pinch(30, 130);
			pinch(100, 150);
			pinch(-60, 130);
			pinch(-100, 100);
		}

		[Fact]
		public void ThePlayerWalksBetweenTheRowsOfTheHouseAndIsAlwaysInARoom()
		{
			GameDriver game = GameDriver.InGame();
			main.AppData ap = game.Data;
			// 2 行の間取り: 1 行目に部屋が 2 つ、2 行目に仕事部屋
			ap.player.stateList[11] = 2;
			((form.GameScene)game.TopForm).MoveInit(2);
			objects.Human player = ap.GetPlayerHuman();
			bool[] rows = new bool[2];
			// Open windows are dismissed so the player keeps walking. Every frame, the foot
			// position must fall in some room, and its row is recorded, for up to 4000 frames.
			for (int i = 0; i < 4000 && !(rows[0] && rows[1]); i++)
			{
				game.Frames(1);
				if (0 < ap.subEvent.Size())
				{
					game.Key(Canvas.KEY_SELECT);
				}
				mySystem.lib.geom.Vector2D at = ap.GetRoomArrayPos(player.GetFootPos().x, player.GetFootPos().y);
				Assert.NotNull(at);
				rows[at.y] = true;
			}
			Assert.True(rows[0] && rows[1]);
		}

		/// <summary>
		/// Covers April 30, February 28 and December 31, which rolls over to January.
		/// </summary>
		[Theory]
		[InlineData(4, 30, 5)]
		[InlineData(2, 28, 3)]
		[InlineData(12, 31, 1)]
		public void TheLastDayOfAMonthRollsOverToTheFirstOfTheNext(int month, int day, int next)
		{
			// 新しいゲームは誕生日から始まる
			GameDriver game = GameDriver.InGame(month: month, day: day);
			resource.Player player = game.Data.player;
			Assert.Equal(month, player.stateList[3]);
			Assert.Equal(day, player.stateList[4]);

			// Waits until the day changes, then month and day must both have advanced.
			game.FramesClosing(() => player.stateList[4] != day, 600);
			Assert.Equal(next, player.stateList[3]);
			Assert.Equal(1, player.stateList[4]);
			Assert.True(game.Shows("1年目" + next + "月1日"));
		}

		// 部屋の種類と物の種類・机の持ち主
		private static string Rooms(main.AppData ap)
		{
			// Builds one string of room types and each object's types and desk number, so the
			// whole layout can be compared after loading.
			string text = string.Empty;
			foreach (objects.Room[] row in ap.room_)
			{
				foreach (objects.Room room in row)
				{
					text += room.roomType_ + ":";
					foreach (objects.RoomObject obj in room.obj_)
					{
						text += obj.defType + "/" + obj.objType_ + "/" + obj.deskRegistNum_ + " ";
					}
				}
			}
			return text;
		}

		[Fact]
		public void TheSystemMenuSavesAndContinueRestoresThePlayerDateMoneyAndPeople()
		{
			GameDriver game = GameDriver.InGame();
			main.AppData ap = game.Data;
			game.FramesClosing(() => ap.player.stateList[5] == 11, 400);
			// systemSettingInfo_[7] is 1 before saving and must be 0 after it.
			Assert.Equal(1, ap.systemSettingInfo_[7]);
			// プレイで変わるデータ表 (出版社の信頼度、テーマのレベル、連載イベントのその日の抽選)
			ap.publishData_[0][0].confidence_ = 3;
			ap.comTheme_[0].Lv = 2;
			ap.seEvent_[1].dayRandCheck_ = 0;

			// SOFT1 saves, writing save.dat into the driver's save directory.
			game.Key(Canvas.KEY_SOFT1);
			Assert.True(File.Exists(Path.Combine(game.SaveDir, "save.dat")));
			Assert.Equal(0, ap.systemSettingInfo_[7]);
			// Indices 3 to 6 are captured together, because the loaded game must match all of
			// them.
			int[] date = { ap.player.stateList[3], ap.player.stateList[4], ap.player.stateList[5], ap.player.stateList[6] };
			long money = ap.player.haveMoney;
			objects.Human human = ap.GetPlayerHuman();
			int people = ap.human_.Size();
			int x = human.pos_.x;
			int y = human.pos_.y;
			string rooms = Rooms(ap);

			// 起動し直して「つづきから」
			GameDriver again = new GameDriver(game.SaveDir);
			again.ToTitle();
			Assert.True(again.Shows("つづきから"));
			// セーブがあるとカーソルは「つづきから」。読み込んだフレームのうちに比べる (ゲーム画面はその次から動く)
			again.Key(Canvas.KEY_SELECT, 1);
			main.AppData loaded = again.Data;
			Assert.NotSame(ap, loaded);
			Assert.Equal("花子", loaded.player.name_);
			Assert.Equal(date, new int[] { loaded.player.stateList[3], loaded.player.stateList[4], loaded.player.stateList[5], loaded.player.stateList[6] });
			Assert.Equal(money, loaded.player.haveMoney);
			Assert.Equal(people, loaded.human_.Size());
			Assert.Equal(x, loaded.GetPlayerHuman().pos_.x);
			Assert.Equal(y, loaded.GetPlayerHuman().pos_.y);
			Assert.Equal(rooms, Rooms(loaded));
			Assert.Equal(3, loaded.publishData_[0][0].confidence_);
			Assert.Equal(2, loaded.comTheme_[0].Lv);
			Assert.Equal(0, loaded.seEvent_[1].dayRandCheck_);
			// 次のゲームへの引き継ぎは設定に残る
			Assert.Equal(ap.nextGameComicCombiFirstFlag_, loaded.nextGameComicCombiFirstFlag_);
			// Two frames later the game scene is on top, and the saved date is still shown.
			again.Frames(2);
			Assert.IsType<form.GameScene>(again.TopForm);
			Assert.True(again.Shows("1年目4月1日"));
		}
	}
}
