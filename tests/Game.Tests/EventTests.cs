/*
 * Checks the game's events by driving it frame by frame through GameDriver. The events covered are
 * fixed events, the noon rank-up, the profile, trophy and help windows, serial-event term and move
 * scripts, fan letters, the sixth-year clear and a media event. Most tests start from
 * GameDriver.InGame and take its AppData. They then alternate between setting fields directly and
 * sending keys or advancing frames until a window or state appears. Shown text is checked through
 * Shows or through a list filled while windows are closed, so string assertions depend on the
 * exact wording of the game's resources.
 */
using bririlin.unity.ui;
using main;
using resource;
using script;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// 固定イベント、連載イベント、ファンレター、プロフィール、漫画賞、遊び方
	/// </summary>
	public class EventTests
	{
		/// <summary>
		/// Shorthand for the select key, which these tests send far more often than any other key.
		/// </summary>
		private const int SELECT = Canvas.KEY_SELECT;

		[Fact]
		public void TheFirstFixedEventShowsOnceAndNotAgainAfterASaveAndRestart()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Assert.True(ap.CheckExeEvent(0));
			// 1 日目の 10 時に最初の説明
			game.FramesUntil(() => game.Shows("漫画家生活の始"), 600);
			Assert.True(game.Shows("落合川ひつじ"));
			Assert.False(ap.CheckExeEvent(0));
			game.CloseWindows();

			// Soft key 1 saves here, as the message asserted next shows; the restart below depends
			// on this save.
			game.Key(Canvas.KEY_SOFT1);
			Assert.True(game.Shows("セーブしました"));
			game.CloseWindows();

			// A second driver reads the same save directory, so only what the save wrote carries
			// over; selecting at the title then loads it.
			GameDriver again = new GameDriver(game.SaveDir);
			again.ToTitle();
			again.Key(SELECT, 1);
			Assert.False(again.Data.CheckExeEvent(0));
			// 次の日の 10 時を過ぎても出ない
			int day = again.Data.player.stateList[4];
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			// 3000 is a frame cap; text shown before each window is closed is gathered into seen,
			// so it can be checked after the windows are gone.
			again.FramesClosing(() => again.Data.player.stateList[4] != day && 11 <= again.Data.player.stateList[5], 3000, seen);
			Assert.DoesNotContain(seen, t => t.Contains("漫画家生活の始"));
		}

		[Fact]
		public void TheRankRisesAtNoonOnlyOnceAComicHasSold()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 売れた作品がなければ 12 時を過ぎても上がらない
			game.FramesClosing(() => 13 <= ap.player.stateList[5]);
			Assert.Equal(1, ap.player.comicRank_);
			// A bare Comic with a nonzero total sale count is enough to count as sold; it goes
			// straight into the comic list without being drawn.
			Comic com = new Comic();
			com.comicSaleAllNum_ = 1;
			ap.comicList_.AddElement(com);
			int day = ap.player.stateList[4];
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			// Waiting to the next day's hour 13 gives exactly one more noon check, this time with
			// a sale, so the rank goes from 1 to 2.
			game.FramesClosing(() => ap.player.stateList[4] != day && 13 <= ap.player.stateList[5], 3000, seen);
			Assert.Equal(2, ap.player.comicRank_);
			Assert.Contains(seen, t => t.Contains("漫画家ﾗﾝｸが上がりました"));
			Assert.Equal(150, ap.player.stateList[19]);
		}

		[Fact]
		public void TheProfileShowsTheNameMoneyAndRecords()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// The values are chosen so each shows in its own format: money gets a thousands
			// separator (4,321万円) and the sales record does not (12345冊).
			ap.player.netRank_.maxSaleNum_ = 12345;
			ap.player.haveMoney = 4321;
			// 情報 → プロフィール
			game.Menu(3, 0);
			Assert.Equal(7, game.TopType());
			Assert.True(game.Shows(ap.player.GetFullName()));
			Assert.True(game.Shows("4,321万円"));
			Assert.True(game.Shows("12345冊"));
			// Age 20 and rank 1 are the values a new game starts with.
			Assert.True(game.Shows("20歳"));
			Assert.True(game.Shows("ﾗﾝｸ1"));
			game.Key(Canvas.KEY_SOFT2);
			// Soft key 2 closes the profile; an empty subEvent shows that no other window was left
			// open.
			Assert.Equal(0, ap.subEvent.Size());
		}

		[Fact]
		public void TrophiesOpenAndPageAndShowAWonTrophy()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 受賞した賞 (8 番: 2 ページ目の 3 つ目) は名前と日付が出る
			ap.player.openTrophy_[8] = 0;
			ap.trophyList_[8].getYear_ = 1;
			ap.trophyList_[8].getMonth_ = 4;
			ap.trophyList_[8].getDate_ = 3;
			// 情報 → 漫画賞
			game.Menu(3, 3);
			Assert.Equal(EventWindow.TYPE_TROPHY, game.TopType());
			Assert.True(game.Shows("漫画賞一覧　1/4"));
			// 右へ 3 つで次のページ、その 3 つ目
			for (int i = 0; i < 5; i++)
			{
				game.Key(Canvas.KEY_RIGHT);
			}
			Assert.True(game.Shows("漫画賞一覧　2/4"));
			Assert.True(game.Shows("賞8"));
			Assert.True(game.Shows("1年目4月3日受賞"));
			// 左へ戻って 1 ページ目、最初のページから左で最後のページ
			for (int i = 0; i < 5; i++)
			{
				game.Key(Canvas.KEY_LEFT);
			}
			// The five left presses undo the five right presses; one more left from page 1 wraps
			// around to page 4/4.
			Assert.True(game.Shows("漫画賞一覧　1/4"));
			game.Key(Canvas.KEY_LEFT);
			Assert.True(game.Shows("漫画賞一覧　4/4"));
			game.Key(Canvas.KEY_SOFT2);
			Assert.Equal(0, ap.subEvent.Size());
		}

		[Fact]
		public void HelpOpensItsTopicsAndPages()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// システム → 遊び方: 7 項目ずつ
			game.Menu(4, 2);
			Assert.True(game.Shows("遊び方　1/2"));
			// 連載 lies beyond the first seven topics, so it appears only after paging right.
			Assert.True(game.Shows("増築"));
			Assert.False(game.Shows("連載"));
			game.Key(Canvas.KEY_RIGHT);
			Assert.True(game.Shows("遊び方　2/2"));
			Assert.True(game.Shows("連載"));
			game.Key(Canvas.KEY_LEFT);
			// 2 つ目の項目を開くと本文、右で次の項目
			game.Key(Canvas.KEY_DOWN);
			// Opening a topic clears its look flag: topic 1 reads 1 before select and 0 after.
			Assert.Equal(1, ap.helpData_[1].look);
			game.Key(SELECT);
			Assert.True(game.Shows("まんがを描く 2/9"));
			Assert.True(game.Shows("作品を描きます"));
			Assert.Equal(0, ap.helpData_[1].look);
			game.Key(Canvas.KEY_RIGHT);
			Assert.True(game.Shows("出かける 3/9"));
			Assert.True(game.Shows("知識や体力が手に入ります"));
			// 最初の項目から左で最後の項目 (このゲームについて)
			game.Key(Canvas.KEY_LEFT);
			game.Key(Canvas.KEY_LEFT);
			game.Key(Canvas.KEY_LEFT);
			Assert.True(game.Shows("このゲームについて"));
			// Soft key 2 backs out one level at a time: first to the topic list, still on page 2,
			// then out of help.
			game.Key(Canvas.KEY_SOFT2);
			Assert.True(game.Shows("遊び方　2/2"));
			game.Key(Canvas.KEY_SOFT2);
			Assert.Equal(0, ap.subEvent.Size());
		}

		[Fact]
		public void CompReadsTheLiveValueAgainstTheThreshold()
		{
			// The third argument is compared against the first. OVER_UP means greater than, OVER
			// at least, UNDER at most and LESS less than. For example, 11 against 10 passes
			// OVER_UP but 10 does not.
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_OVER_UP, 11));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_OVER_UP, 10));
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_OVER, 10));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_OVER, 9));
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_UNDER, 10));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_UNDER, 11));
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_LESS, 9));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_LESS, 10));
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_EQUAL, 10));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_EQUAL, 11));
			Assert.True(SerialEvent.Comp(10, SerialEvent.COMPARA_NOT_EQUAL, 11));
			Assert.False(SerialEvent.Comp(10, SerialEvent.COMPARA_NOT_EQUAL, 10));
			// Code 6 matches no operator, and the result is false even though the values are
			// equal.
			Assert.False(SerialEvent.Comp(10, 6, 10));
		}

		[Fact]
		public void TermAnalysisNeedsEveryRowAndQueuesTalksAndDialogs()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic com = new Comic();
			Publisher pub = ap.publishData_[0][0];
			java.util.Vector stock = new java.util.Vector();
			// An empty script passes, because TermAnalysis is true only when every row holds.
			Assert.True(SerialEvent.TermAnalysis(stock, new int[0][], "", com, pub));
			// お金 300 以上、知識 15 と同じ、4 月
			int[][] scr = { new int[] { 5, 300, 1 }, new int[] { 7, 15, 4 }, new int[] { 24, 1, 4, 4 } };
			Assert.True(SerialEvent.TermAnalysis(stock, scr, "", com, pub));
			// Since the same row passes at 300 and fails at 301, the starting money is exactly
			// 300.
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 5, 301, 1 } }, "", com, pub));
			// Changing the 4 to 5 fails, which pins the starting month at 4.
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 24, 1, 5, 4 } }, "", com, pub));
			// A row of kind 0 with no operands is rejected rather than skipped.
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 0 } }, "", com, pub));
			// アシスタントは 0 人
			Assert.True(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 10, 0, 4 } }, "", com, pub));
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 9, 0 } }, "", com, pub));
			// 順位は小さいほど上: 3 位は「5 位以上」で「2 位以上」ではない
			com.rankHistory.AddElement(new int[] { 3 });
			Assert.True(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 3, 5, 1 } }, "", com, pub));
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 3, 2, 1 } }, "", com, pub));
			Assert.True(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 4, 3, 1, 1, 4 } }, "", com, pub));
			// None of the condition rows above add windows to stock.
			Assert.Equal(0, stock.Size());

			// 会話とダイアログは条件を変えずに stock に積む (名前は置き換え: <1> は名字)
			Assert.False(SerialEvent.TermAnalysis(stock, new int[][] { new int[] { 14, 110 }, new int[] { 13, 0 }, new int[] { 5, 301, 1 } }, "", com, pub));
			Assert.Equal(2, stock.Size());
			Assert.Equal(0, ((EventWindow)stock.ElementAt(0)).GetWindowType());
			Assert.Equal(3, ((EventWindow)stock.ElementAt(1)).GetWindowType());
		}

		[Fact]
		public void MoveAnalysisAppliesItsRowsAndQueuesItsWindows()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic com = new Comic();
			Publisher pub = ap.publishData_[0][0];
			java.util.Vector stock = new java.util.Vector();
			long money = ap.player.haveMoney;
			ap.player.physicalPoint_ = 240;
			// お金は後で (eventAfterAddMoney_)、体力は最大 250 まで、知識、イベント文
			SerialEvent.MoveAnalysis(stock, new int[][] { new int[] { 1, 10 }, new int[] { 1, 5 }, new int[] { 2, 3 }, new int[] { 3, 4 }, new int[] { 9, 0 } }, "", com, pub, false);
			Assert.Equal(15, ap.eventAfterAddMoney_);
			Assert.Equal(money, ap.player.haveMoney);
			Assert.Equal(250, ap.player.physicalPoint_);
			Assert.Equal(19, ap.player.stateList[8]);
			Assert.Equal(1, stock.Size());
			Assert.Equal(1, ((EventWindow)stock.ElementAt(0)).GetWindowType());
			// 窓が閉じるとお金が入る
			game.CloseWindows();
			game.Frames(2);
			Assert.Equal(money + 15, ap.player.haveMoney);
			Assert.Equal(0, ap.eventAfterAddMoney_);

			// 機材で上がった体力の最大 (25 + 3) までは増える
			ap.player.equipParam_[0] = 3;
			SerialEvent.MoveAnalysis(stock, new int[][] { new int[] { 2, 2 } }, "", com, pub, false);
			Assert.Equal(270, ap.player.physicalPoint_);
			SerialEvent.MoveAnalysis(stock, new int[][] { new int[] { 2, 2 } }, "", com, pub, false);
			Assert.Equal(280, ap.player.physicalPoint_);
		}

		[Fact]
		public void ASerialEventWhoseEvasionTermsPassTakesTheEvasionMoveAfterItsTalk()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// Open windows are closed first so the serial event pushed below becomes the top
			// window.
			game.CloseWindows();
			Comic com = new Comic();
			Publisher pub = ap.publishData_[0][0];
			// 回避の条件は通り (お金 300 以上)、会話が一つ付く。回避なら +7、ふだんは +3
			SerialEvent ev = new SerialEvent();
			// The evasion terms pass because starting money is 300; their talk row queues a window
			// that must close before any move script runs.
			ev.evasionTermScr_ = new int[][] { new int[] { 5, 300, 1 }, new int[] { 14, 110 } };
			ev.evasionRepParam_ = "";
			ev.evasionMoveScr_ = new int[][] { new int[] { 1, 7 } };
			ev.evasionMoveRepParam_ = "";
			ev.moveScr_ = new int[][] { new int[] { 1, 3 } };
			ev.moveRepParam_ = "";
			long money = ap.player.haveMoney;
			ap.subEvent.AddElement(EventWindow.CreateSerialEvent(-1, ev, com, pub));
			game.CloseWindows();
			game.Frames(2);
			// Only the evasion move is applied once the talk closes, so money rises by 7, not 3 or
			// 10.
			Assert.Equal(money + 7, ap.player.haveMoney);
		}

		[Fact]
		public void AFixedEventWhoseTermFailsQueuesNothingAndStaysDue()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			FixEvent ev = new FixEvent();
			// 条件: お金 1000 以上、効果: 会話
			ev.Load("試し|1|3|5|1000|1|1|2|8|110||");
			// Slot 15 is overwritten so that its due flag can be watched through
			// CheckExeEvent(15).
			ap.fixedEvent_[15] = ev;
			java.util.Vector list = new java.util.Vector();
			// With money at 300 the term fails: nothing is queued and the event stays due.
			Assert.False(ap.ExeFixedEvent(list, 15));
			Assert.Equal(0, list.Size());
			Assert.True(ap.CheckExeEvent(15));
			// 条件を見ない形
			Assert.True(ap.ExeFixedEvent(list, 15, false, "", null, null));
			Assert.Equal(1, list.Size());
			Assert.False(ap.CheckExeEvent(15));
			ap.player.haveMoney = 1000;
			// With money at 1000 the short overload runs and pushes a talk window onto subEvent,
			// even though CheckExeEvent(15) is already false.
			Assert.True(ap.ExeFixedEvent(15));
			Assert.Equal(0, ((EventWindow)ap.subEvent.LastElement()).GetWindowType());
		}

		// ファンレターの表を差し替える (行は FanLetter.Load の形)
		private static void Letters(AppData ap, params string[] rows)
		{
			// The whole table is replaced and the send counts are reset to zero at the same size,
			// so a row's index is its letter id.
			ap.fanLetter_ = new FanLetter[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				ap.fanLetter_[i] = new FanLetter();
				ap.fanLetter_[i].Load(rows[i]);
			}
			ap.player.fanLetterCount_ = new byte[rows.Length];
		}

		[Fact]
		public void AFanLetterGoesOnlyToItsRoadTimingAndCountAndWaitsThreeToSevenDays()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic com = new Comic();
			Publisher pub = ap.publishData_[0][0];
			// 道 1 だけ、時機 1、回数切れ、確率 0、条件 (お金 1000 以上) を満たさない、最後だけ届く
			Letters(ap,
				"別の道|1|0|-1|0|100|1|0|0||0|",
				"別の時機|3|1|-1|0|100|1|0|0||0|",
				"回数切れ|3|0|1|0|100|1|0|0||0|",
				"確率0|3|0|-1|0|0|1|0|0||0|",
				"条件|3|0|-1|0|100|1|0|1|3|5|1000|1||0|",
				"届く|0|0|2|0|100|1|0|0||0|");
			ap.player.fanLetterCount_[2] = 1;
			// Only the last row passes road, timing, count, chance and terms, so a single letter
			// is stacked to arrive later.
			ap.player.PublishFanLetter(0, com, pub);
			Assert.Equal(1, ap.player.fanLetterStack_.Size());
			FanLetterEvent letter = (FanLetterEvent)ap.player.fanLetterStack_.ElementAt(0);
			Assert.Equal(5, letter.fanLetterId_);
			// The wait is counted in hours: 3 to 7 days is 72 to 168.
			Assert.InRange(letter.wait_, 3 * 24, 7 * 24);
			// Only the delivered letter's count rises; letter 2 keeps the 1 it already had.
			Assert.Equal(new byte[] { 0, 0, 1, 0, 0, 1 }, ap.player.fanLetterCount_);
			Assert.Equal(ap.player.GetFullName(), letter.args_[0]);
			// 2 回まで
			ap.player.PublishFanLetter(0, com, pub);
			ap.player.PublishFanLetter(0, com, pub);
			// The last row allows two sends, so the third publish adds nothing: the stack holds
			// two and the count stops at 2.
			Assert.Equal(2, ap.player.fanLetterStack_.Size());
			Assert.Equal(2, ap.player.fanLetterCount_[5]);
		}

		[Fact]
		public void AFanLetterAtOnceShowsItsTextAndItsBonusChangesTheState()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic com = new Comic();
			Publisher pub = ap.publishData_[0][0];
			// 時機 1 はすぐ: 届いた知らせ、文面 (0 と 2、<1> は名字)、おまけ (知識 +5)
			Letters(ap, "読者|3|1|-1|0|100|2|0|2|0||1|2|3|5||");
			int count = ap.subEvent.Size();
			// Timing 1 sends the letter at once, so nothing is stacked; three windows go onto
			// subEvent, the last being the fan letter event.
			ap.player.PublishFanLetter(1, com, pub);
			Assert.Equal(0, ap.player.fanLetterStack_.Size());
			Assert.Equal(count + 3, ap.subEvent.Size());
			Assert.Equal(EventWindow.TYPE_FANLETTER_EVENT, ((EventWindow)ap.subEvent.LastElement()).GetWindowType());
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			game.FramesClosing(() => ap.subEvent.Size() == 0, 100, seen);
			Assert.Contains(seen, t => t.Contains("ﾌｧﾝﾚﾀｰが"));
			Assert.Contains(seen, t => t.Contains("読者"));
			Assert.Contains(seen, t => t.Contains(ap.fanLetterTable_[0].text_));
			Assert.Contains(seen, t => t.Contains(ap.fanLetterTable_[2].text_));
			// Closing all three windows applies the bonus, taking knowledge from 15 to 20.
			Assert.Equal(20, ap.player.stateList[8]);
		}

		[Fact]
		public void ASerialEventAndAFanLetterComeDuringASerialAndChangeWhatTheySay()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 連載の依頼を受けたところ: ストックの原稿と、明日が〆切の出版社
			Publisher pub;
			Comic comic = game.SerialRequest(out pub);
			// 〆切に来た編集者に原稿を渡して連載、次週を描く
			game.FramesUntilWindow(38);
			game.SelectUntil(() => game.Shows("原稿を渡す"), 50);
			game.Key(SELECT);
			game.Key(SELECT);
			// After the handover createType_ is 2, the same value the media test sets by hand
			// together with serialIndex_.
			Assert.Equal(2, ap.player.createType_);
			game.SelectUntil(() => game.Shows("次週を描く"), 50);
			game.Key(SELECT);
			game.Key(Canvas.KEY_DOWN);
			game.Key(SELECT, 5);

			// 翌日の 9 時に連載イベント (ご祝儀 100 万円)、月の 4 日の 12 時にアンケートのファンレター (おまけ 10 万円)
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			long money = ap.player.haveMoney;
			long atEvent = -1;
			int requested = -1;
			// The loop runs until the first fan letter has been sent and no window is open, for at
			// most 20000 frames. Each open window gets 20 frames to draw before its strings are
			// kept and it is advanced.
			for (int i = 0; i < 20000 && (ap.player.fanLetterCount_[0] == 0 || 0 < ap.subEvent.Size()); i++)
			{
				game.Frames(1);
				if (0 < ap.player.requestPlanList_.Size())
				{
					// The request is read every frame while one exists, so the value kept is the
					// plan the editors asked for.
					requested = ((int[])ap.player.requestPlanList_.ElementAt(0))[0];
				}
				if (0 < ap.subEvent.Size())
				{
					game.Frames(20);
					seen.AddRange(game.Strings());
					if (game.TopType() == EventWindow.TYPE_SERIAL_EVENT)
					{
						// Money is read while the serial event is on top; equality with the
						// starting money shows that the 100 is paid only after the window closes.
						atEvent = ap.player.haveMoney;
					}
					game.Advance();
				}
			}
			Assert.Equal(1, comic.serialEventCount_[0]);
			Assert.Equal(0, comic.serialEventFlag_[0]);
			Assert.Contains(seen, t => t.Contains("連載の星の人気が上がっています!"));
			Assert.Contains(seen, t => t.Contains("ご祝儀 100万円"));
			Assert.Equal(money, atEvent);
			// 編集部は次回を巻頭ｶﾗｰ (ﾌﾟﾗﾝ 2) にする
			Assert.Equal(2, requested);
			Assert.Equal(1, ap.player.fanLetterCount_[0]);
			game.Frames(2);
			Assert.Contains(seen, t => t.Contains("ﾌｧﾝﾚﾀｰが"));
			Assert.Contains(seen, t => t.Contains(pub.magazineName + "で「連載の星」の続きが"));
			// Both payments have landed by now: 100 from the serial event and 10 from the fan
			// letter bonus.
			Assert.Equal(money + 100 + 10, ap.player.haveMoney);
			// 作品詳細の 3 ページ目に、連載で起きたイベントが並ぶ
			ap.subEvent.AddElement(EventWindow.CreateDetails(-1, comic));
			game.Frames(2);
			game.Key(Canvas.KEY_DOWN);
			game.Key(Canvas.KEY_DOWN);
			Assert.True(game.Shows("人気上昇"));
		}

		[Fact]
		public void TheBirthdayOfTheSixthYearClearsTheRoadAndTheNextGameStartsAsTheCharacterMadeThen()
		{
			GameDriver game = GameDriver.InGame("花子", true, 4, 1);
			AppData ap = game.Data;
			// 明日で 25 歳、6 年目の誕生日の 9 時にクリア: 記録、キャラの作成 (顔を選ぶ)
			ap.player.stateList[15] = 24;
			// The age is set to 24 and stateList[17] to tomorrow, so the clear comes on the next
			// day instead of years later.
			ap.player.stateList[17] = ap.player.stateList[4] + 1;
			// Every window on the way is answered with select, apart from the play record window,
			// until the title returns or 20000 frames pass.
			for (int i = 0; i < 20000 && game.TopType() != EventWindow.TYPE_TITLE; i++)
			{
				game.Frames(1);
				if (game.TopType() == EventWindow.TYPE_PLAY_POINT)
				{
					// 今回のﾌﾟﾚｲの記録: 下までスクロールしても、タップした行がその項目を選ぶ。戻るで閉じる
					for (int j = 0; j < 7; j++)
					{
						game.Key(Canvas.KEY_DOWN);
					}
					// The tap lands four pixels below where the rank label was last drawn, inside
					// that row, after the list has scrolled down seven times.
					Graphics.Trace rank = Graphics.GetLastFrame().GetTrace().Find(t => t.text == "漫画家ランク");
					game.Tap(rank.x, rank.y + 4);
					Assert.Equal(4, ((EventWindow)ap.subEvent.ElementAt(0)).GetTouchValue(196608, 0));
					game.Key(Canvas.KEY_SOFT2, 5);
				}
				else if (0 < ap.subEvent.Size() && game.TopType() != EventWindow.TYPE_TITLE)
				{
					game.Key(SELECT, 5);
				}
			}
			Assert.True(game.Shows("キャラの作成"));
			// The clear sets the flag for the road just played back to 0.
			Assert.Equal(0, ap.systemGameModeClearFlag_[ap.player.myRoad_]);
			// Right, six downs and select choose a face; the game stays past the title and stores
			// head id 1 for the next game.
			game.Key(Canvas.KEY_RIGHT);
			for (int i = 0; i < 6; i++)
			{
				game.Key(Canvas.KEY_DOWN);
			}
			game.Key(SELECT, 5);
			Assert.NotEqual(EventWindow.TYPE_TITLE, game.TopType());
			Assert.Equal(1, ap.nextGamePlayerHeadID_);
			// 次の起動で「はじめから」は、作ったキャラで始めるかを聞く
			GameDriver next = new GameDriver(game.SaveDir);
			next.ToTitle();
			next.Key(Canvas.KEY_UP);
			next.Key(SELECT, 3);
			Assert.True(next.Shows("既存の漫画家を使用"));
			// Down then select takes the option that keeps the saved character, as the name check
			// below shows.
			next.Key(Canvas.KEY_DOWN);
			next.Key(SELECT);
			next.SelectUntil(() => next.TopForm is form.GameScene, 10);
			Assert.Equal("花子", next.Data.player.name_);
			// The stored head id 1 is turned into an image id through exHeadImgID[1], and
			// stateList[2] comes back as 1.
			Assert.Equal(objects.Human.exHeadImgID[1][1], next.Data.player.headID_);
			Assert.Equal(1, next.Data.player.stateList[2]);
		}

		[Fact]
		public void AMediaEventInASerialSoldPastTheMarkStartsTheMovieAndRecordsItsAudience()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic comic = game.SerialRequest(out Publisher pub);
			pub.deadLine_ = 30;
			game.CloseWindows();
			// Making the comic the current serial with createType_ 2 puts the player in serial
			// mode without going through the handover.
			ap.player.serialIndex_ = comic.createID_;
			ap.player.createType_ = 2;
			// 10 万部を超えた連載は、ﾒﾃﾞｨｱの注目 (巻頭ｶﾗｰ) しだいで映画になり、観客動員数が記録に残る
			comic.comicSaleAllNum_ = 150000;
			comic.serialNum_ = 10;
			ap.player.serialEventUp_[Comic.SERIAL_EVENT_EVENT] = 100;
			game.FramesClosing(() => game.TopType() == EventWindow.TYPE_BIG_EVENT);
			game.Frames(2);
			Assert.True(game.Shows("映画化"));
			// Soft label 1 is empty while the movie event is shown.
			Assert.Equal("", Canvas.GetInstance().GetSoftLabel(1));
			game.FramesClosing(() => 0 < comic.movieGuestNum_);
			Assert.Equal(1, comic.serialEventCount_[14]);
			// The event slot is used up: serialEventCount_[14] becomes 1 and the raised chance
			// returns to 0.
			Assert.Equal(0, ap.player.serialEventUp_[Comic.SERIAL_EVENT_EVENT]);
			Assert.InRange(comic.movieGuestNum_, 18000L, 23000L);
			// The audience is copied into the net rank record as well as kept on the comic.
			Assert.Equal(comic.movieGuestNum_, ap.player.netRank_.movieGuest_);
		}
	}
}
