/*
 * Drives the running game through GameDriver with key presses, taps and frame steps, then checks
 * what is drawn and the state of AppData's subEvent queue and popup list. One test queues four
 * kinds of event window and checks that each appears only after the one before it is confirmed.
 * Two tests walk the main menu and its submenus, first by keys and then by taps, and one taps
 * people on the field. The last traces number-image drawing positions. Tests that use the menu
 * reset the static EventWindow.menuMainFocus_ first, because a static field outlives a single
 * game.
 */
using System;
using bririlin.unity.ui;
using main;
using resource;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// ゲーム画面の情報バー、順番待ちのウィンドウ、メインメニュー、人のタップ
	/// </summary>
	public class WindowTests
	{
		private const int SELECT = Canvas.KEY_SELECT;
		private const int DOWN = Canvas.KEY_DOWN;
		private const int MENU = Canvas.KEY_SOFT2;

		// ウィンドウは (0, 92) から 240x240 の中
		private const int WINDOW_Y = 92;

		[Fact]
		public void WindowsQueuedInSubEventShowInTurnAndCloseOnSelect()
		{
			GameDriver game = GameDriver.InGame(female: false, month: 5);
			AppData ap = game.Data;
			ap.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, 8, 5, "ひつじ", new string[] { "こんにちは", "次の話" }));
			ap.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 0, "やったー", "\n", -1, -1));
			ap.subEvent.AddElement(EventWindow.CreateNewsWindow(-1, 0, "新聞の見出し", "一行目\t二行目", ""));
			ap.subEvent.AddElement(EventWindow.CreateDialogWindow(-1, "ダイアログの文", 1));

			// The talk window is first in the queue, so its first line must appear before anything
			// else is drawn.
			game.FramesUntil(() => game.Shows("こんにちは"));
			Assert.True(game.Shows("ひつじ"));
			// 画面のどこをタップしても決定
			game.Tap(120, 200);
			game.FramesUntil(() => game.Shows("次の話"));
			game.Key(SELECT);
			game.FramesUntil(() => game.Shows("やったー"));
			Assert.True(game.Shows("イベント"));
			// The queue drops from four to three once the talk window is gone. The event window
			// then gets 40 frames before the select key dismisses it.
			game.FramesUntil(() => ap.subEvent.Size() == 3, 200);
			game.Frames(40);
			game.Key(SELECT);
			Assert.True(game.Shows("新聞の見出し"));
			Assert.True(game.Shows("一行目"));
			Assert.True(game.Shows("二行目"));
			game.Key(SELECT);
			Assert.True(game.Shows("ダイアログの文"));
			Assert.True(game.Shows("はい"));
			game.Key(SELECT);
			// The dialog's confirm empties the queue, so all four windows were removed in the
			// order they were added.
			Assert.Equal(0, ap.subEvent.Size());
			Assert.False(game.Shows("ダイアログの文"));

			// Popups go to popUpMessasge, not subEvent, and close without input: no key is pressed
			// before that list empties.
			ap.AddPopup(EventWindow.CreatePopUpMessage(-1, 8, 5, "ポップアップの文"));
			game.FramesClosing(() => game.Shows("ポップアップの文"));
			game.FramesClosing(() => ap.popUpMessasge.Size() == 0);
		}

		[Fact]
		public void TheMenuKeyOpensTheMainMenuAndItsEntriesTheirSubmenusAndWindows()
		{
			GameDriver game = GameDriver.InGame(female: false, month: 5);
			AppData ap = game.Data;
			// Without this reset, the focus left by another test would shift which entry the DOWN
			// presses reach.
			EventWindow.menuMainFocus_ = 0;
			game.Key(MENU);
			Assert.Equal(4, game.TopType());
			foreach (string label in new string[] { "まんがを描く", "出かける", "行動", "情報", "システム" })
			{
				Assert.True(game.Shows(label), label);
			}

			// 見出しから: サブメニューを持つ項目はその文字を出す
			game.Key(DOWN);
			game.Key(DOWN);
			// Two DOWNs from the top reach the third entry, 行動.
			game.Key(SELECT);
			Assert.True(game.Shows("修行する"));
			Assert.True(game.Shows("買い物"));
			// MENU backs out to the main menu with focus still on 行動, so one DOWN reaches 情報.
			game.Key(MENU);
			game.Key(DOWN);
			game.Key(SELECT);
			foreach (string label in new string[] { "プロフィール", "作品詳細", "出版社", "漫画賞", "資産ﾗﾝｷﾝｸﾞ", "ﾈｯﾄﾗﾝｷﾝｸﾞ" })
			{
				Assert.True(game.Shows(label), label);
			}
			game.Key(SELECT);
			// Window type 7 is also what the tap on the player's command row opens in
			// TappingAPersonOpensTheirWindow.
			Assert.Equal(7, game.TopType());
			Assert.True(game.Shows("プロフィール"));
			game.Key(MENU);

			// Focus is now on 情報, so one DOWN reaches システム, and the second entry of its submenu
			// shows the game-speed setting.
			game.Key(MENU);
			game.Key(DOWN);
			game.Key(SELECT);
			Assert.True(game.Shows("ｾｰﾌﾞ"));
			Assert.True(game.Shows("ゲーム終了"));
			game.Key(DOWN);
			game.Key(SELECT);
			Assert.True(game.Shows("ｹﾞｰﾑｽﾋﾟｰﾄﾞ"));
			game.Key(MENU);
			Assert.Equal(0, ap.subEvent.Size());

			// サブメニューの実行コードはそれぞれのウィンドウになる
			int[][] codes = new int[][]
			{
				new int[] { 0, 25 }, new int[] { 22, 17 }, new int[] { 23, 17 }, new int[] { 9, 20 }, new int[] { 10, 21 },
				new int[] { 13, 7 }, new int[] { 14, EventWindow.TYPE_DETAILS }, new int[] { 24, 23 }, new int[] { EventWindow.CALL_MENU_PRIZE, EventWindow.TYPE_TROPHY },
				new int[] { 25, EventWindow.TYPE_RANKING }, new int[] { EventWindow.CALL_MENU_NETRANK, 5 },
				new int[] { 17, 5 }, new int[] { 18, 5 }, new int[] { 19, 5 }, new int[] { 20, 5 },
			};
			// Each submenu table's second row holds execute codes. Every code must be listed in
			// codes, and GetMenuWindow must build a window of the paired type; for example, code
			// 13 gives type 7.
			foreach (int[][] entry in new int[][][] { EventWindow.menuProblem, EventWindow.menuAssistant, EventWindow.menuInfo, EventWindow.menuSystem })
			{
				foreach (int code in entry[1])
				{
					int[] expected = Array.Find(codes, c => c[0] == code);
					Assert.NotNull(expected);
					Assert.Equal(expected[1], EventWindow.GetMenuWindow(code).GetWindowType());
				}
			}
			// Create and going-out menus hold one entry each, and going-out's first row starts
			// with code 1.
			Assert.Single(EventWindow.menuCreate);
			Assert.Single(EventWindow.menuGoingOut);
			Assert.Equal(1, EventWindow.menuGoingOut[0][0]);
		}

		[Fact]
		public void TappingTheMenuEntriesAndTheDialogButtons()
		{
			GameDriver game = GameDriver.InGame(female: false, month: 5);
			AppData ap = game.Data;
			EventWindow.menuMainFocus_ = 0;
			game.Key(MENU);

			// 5 項目のメニューは y 20 から 40 ずつ、システムは 5 番目。1 回目で選び、2 回目で決定
			game.Tap(50, WINDOW_Y + 20 + 4 * 40 + 20);
			Assert.Equal(4, EventWindow.menuMainFocus_);
			game.Tap(50, WINDOW_Y + 20 + 4 * 40 + 20);
			Assert.True(game.Shows("ゲーム終了"));
			// サブメニューは画面に収まる所 (y 80) から、4 番目がゲーム終了
			game.Tap(130, WINDOW_Y + 80 + 3 * 40 + 20);
			game.Tap(130, WINDOW_Y + 80 + 3 * 40 + 20);
			Assert.True(game.Shows("ゲームを終了します"));
			// いいえ
			game.Tap(170, WINDOW_Y + 54 + 98);
			game.Tap(170, WINDOW_Y + 54 + 98);
			Assert.Equal(0, ap.subEvent.Size());
			// Choosing いいえ closes every window, and the game keeps running.
			Assert.False(game.Ended);
		}

		[Fact]
		public void TappingAPersonOpensTheirWindow()
		{
			GameDriver game = GameDriver.InGame(female: false, month: 5);
			AppData ap = game.Data;
			// 一部屋目（0）はカーソルが無いので、次の間取りで
			ap.player.stateList[11] = 1;
			((form.GameScene)game.TopForm).MoveInit(1);
			objects.Human assistant = new objects.Human();
			assistant.AssistantInit(ap.assiData_[0]);
			// Positions use 4096 units per pixel, as the camera checks in WorldTests also assume.
			assistant.pos_.SetPos(30 * 4096, 100 * 4096);
			ap.human_.AddElement(assistant);
			game.Frames(10);
			assistant.moveWait_ = 0;
			objects.Human player = ap.GetPlayerHuman();
			Assert.True(player.moveWait_ <= 0);

			game.TapHuman(player);
			Assert.Equal(13, game.TopType());
			foreach (string label in new string[] { "過酷", "ふつう", "ゆったり", "プロフィール" })
			{
				Assert.True(game.Shows(label), label);
			}
			// コマンドの行は 1 回目で選び、2 回目で決定
			game.Frames(30);
			// The same area is tapped twice: the first tap selects the row, and the second runs
			// it.
			game.TapArea(0x30000 | 3);
			game.TapArea(0x30000 | 3);
			Assert.Equal(7, game.TopType());
			game.Key(MENU);
			Assert.Equal(0, ap.subEvent.Size());

			game.TapHuman(assistant);
			Assert.Equal(8, game.TopType());
			Assert.True(game.Shows(ap.assiData_[0].name));
			// 戻るボタン
			game.Tap(120, WINDOW_Y + 11 + 218 - 22);
			Assert.Equal(0, ap.subEvent.Size());
		}

		[Fact]
		public void NumberImagesAreAnchoredAndReturnTheirWidth()
		{
			GameDriver game = GameDriver.InGame(female: false, month: 5);
			Image img = game.Data.commonImg.GetImg(1);
			Graphics g = new Graphics();
			// With x 100 and digits 8 wide, "123" is 24 wide and drawn at 76, 84, 92, ending at
			// 100. "12" with 10 in the tenth argument adds a gap: 8 + 10 + 8 = 26 wide, starting
			// at 100 − 13 = 87, digits at 87 and 105. "1" starts at 100.
			Assert.Equal(24, AppData.DrawNumImage(g, img, "123", 100, 10, 1, 80, 8, 12, 0, 4));
			Assert.Equal(26, AppData.DrawNumImage(g, img, "12", 100, 10, 1, 80, 8, 12, 10, 2));
			Assert.Equal(8, AppData.DrawNumImage(g, img, "1", 100, 10, 1, 80, 8, 12, 0, 1));
			// The trace holds every draw call's x in order across all three calls.
			int[] xs = g.GetTrace().ConvertAll(t => t.x).ToArray();
			Assert.Equal(new int[] { 76, 84, 92, 87, 105, 100 }, xs);
		}
	}
}
