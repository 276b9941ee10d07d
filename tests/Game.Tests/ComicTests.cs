/*
 * Tests of comic creation, judging, serialisation, plans, rankings and knowledge effects, each run
 * on a fresh game from GameDriver.InGame. Some tests drive the screens with keys, taps and panel
 * text; others set fields on AppData, Comic or Publisher directly and call the game's methods.
 * OpenCreate, StartComic and DrawToEnd build on each other: open the create window, start a comic,
 * then run frames until the finished window. Expected values are mostly recomputed with the game's
 * own formulas (GetColPopular, ColComicPoint, GetPointJudgment, GetColSaleRate) and compared with
 * what the game stored or drew.
 */
using System;
using bririlin.unity.ui;
using main;
using resource;
using script;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// 漫画: 創作の設定と作品名、描いて上がる評価、持ち込みと判定、連載の〆切・順位・売上と、その数字の決まり
	/// </summary>
	public class ComicTests
	{
		/// <summary>
		/// Short names for the Canvas key codes passed to game.Key.
		/// </summary>
		private const int SELECT = Canvas.KEY_SELECT;
		private const int UP = Canvas.KEY_UP;
		private const int DOWN = Canvas.KEY_DOWN;

		// メニューの「まんがを描く」(初めは案内の会話のあと) から創作の窓
		private static void OpenCreate(GameDriver game)
		{
			// Menu closes every queued window before opening row 0. SelectUntil then presses
			// select, at most 100 times by default, until window type 25 is on top, passing any
			// talk shown first.
			game.Menu(0);
			game.SelectUntil(() => game.TopType() == 25);
		}

		// 決定 (下 4 つ) で描き始める。作業が多いときの確認は「はい」
		private static Comic StartComic(GameDriver game)
		{
			OpenCreate(game);
			// The count of DOWN presses assumes the focus OpenCreate leaves on the window.
			for (int i = 0; i < 4; i++)
			{
				game.Key(DOWN);
			}
			// Five frames let a confirmation be drawn before Shows checks for it. That
			// confirmation appears only for some workloads, hence the branch.
			game.Key(SELECT, 5);
			if (game.Shows("創作しますか"))
			{
				game.Key(SELECT, 5);
			}
			// The comic is read back as the last element of comicList_, so callers hold the game's
			// own object and see its fields change.
			return (Comic)game.Data.comicList_.LastElement();
		}

		// 出てくる窓を送りながら、完成の窓まで描く
		private static void DrawToEnd(GameDriver game, Comic comic, Action<Comic> check = null)
		{
			// At most 5000 passes of 10 frames each (50,000 frames). check sees the same Comic
			// every 10 frames.
			for (int i = 0; i < 5000 && game.TopType() != 22; i++)
			{
				game.Frames(10);
				if (check != null)
				{
					check(comic);
				}
				// && binds tighter than ||, so this advances when windows are queued and the top
				// one is not the finished window, or whenever a work window is open.
				if (game.Data.subEvent.Size() > 0 && game.TopType() != 22 || game.Data.workWindow_ != null)
				{
					game.Advance();
				}
			}
			// Fails here if the loop cap ran out before window type 22 reached the top.
			Assert.Equal(22, game.TopType());
		}

		private static int[] Params(Comic comic)
		{
			// The int array is copied, so a snapshot can be compared with the live param_ the game
			// keeps changing.
			return (int[])comic.param_.Clone();
		}

		[Fact]
		public void AComicStartsWithTheChosenSettingThemeStageAndTypedTitle()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			OpenCreate(game);
			Assert.True(game.Shows("作品名をつける"));
			// The default choices are on screen before anything is picked.
			Assert.True(game.Shows("ｷﾞｬｸﾞ") && game.Shows("恋愛") && game.Shows("学校"));

			// 設定 ｼﾘｱｽ、テーマ 友情、舞台 宇宙 (どれも一覧の 2 番目)
			for (int row = 1; row <= 3; row++)
			{
				// For each of the three rows: select opens the choices, DOWN moves to the second
				// one, select confirms it, and DOWN moves on to the next row.
				game.Key(SELECT);
				game.Key(DOWN);
				game.Key(SELECT);
				game.Key(DOWN);
			}
			// 作品名は一番上の行 (上へ 4 つ)
			for (int i = 0; i < 4; i++)
			{
				// From the row below the stage row, four UP presses reach the title row.
				game.Key(UP);
			}
			game.Key(SELECT);
			game.Text("星の歌");
			Assert.True(game.Shows("星の歌"));
			Assert.True(game.Shows("ｼﾘｱｽ") && game.Shows("友情") && game.Shows("宇宙"));

			// Knowledge is read before the comic starts, so the drop of 5 checked below matches
			// setting_[3].
			int know = ap.player.stateList[8];
			ap.player.stateList[9] = 0;
			// Marked tests for the cursor fill under the text. One UP from the top row puts the
			// focus on 決定, so the focus wraps from the top to the bottom.
			Assert.False(game.Marked("決定"));
			game.Key(UP);
			Assert.True(game.Marked("決定"));
			game.Key(SELECT, 5);
			Assert.True(game.Shows("作業量が多いですが"));
			game.Key(SELECT, 5);
			// 見込みは過酷ﾘｽﾞﾑの 1 日 19 時間で数える (ふつうの 15 時間なら 30 日)
			game.FramesClosing(() => game.Shows("日くらいで"), 600);
			Assert.True(game.Shows("過酷ﾘｽﾞﾑで 20日くらいで"));

			Comic comic = (Comic)ap.comicList_.LastElement();
			Assert.Equal("星の歌", comic.name_);
			// Index 1 in each of the first three slots is the second entry of each list. The last
			// slot is the 5 knowledge points spent.
			Assert.Equal(new int[] { 1, 1, 1, 5 }, comic.setting_);
			Assert.Equal(Comic.STATE_CREATE_NOW, comic.comicState_);
			// 量は (テーマ 40 + 舞台 60) × 10 × 2
			Assert.Equal(2000, comic.createEndPeriod_);
			// param_[4] starts as the computed popularity. It changes at completion when the
			// combination bonus applies.
			Assert.Equal(ap.GetColPopular(comic), comic.param_[4]);
			Assert.Equal(know - 5, ap.player.stateList[8]);
			Assert.Equal(0, ap.player.actionState[1]);
		}

		[Fact]
		public void CancellingTheTitlePanelKeepsTheTitle()
		{
			GameDriver game = GameDriver.InGame();
			OpenCreate(game);
			game.Key(UP);
			game.Key(SELECT);
			// Text(null) cancels the open panel.
			game.Text(null);
			// 付けていなければ最初の名前のまま
			Assert.True(game.Shows("藤沢作品1"));
			game.Key(SELECT);
			// The title is set here. The next cancelled panel must leave it in place and not bring
			// back the default.
			game.Text("星の歌");
			game.Key(SELECT);
			game.Text(null);
			Assert.True(game.Shows("星の歌"));
			game.Key(UP);
			game.Key(SELECT, 5);
			game.Key(SELECT, 5);
			Assert.Equal("星の歌", ((Comic)game.Data.comicList_.LastElement()).name_);
		}

		[Fact]
		public void TappingTheDecideButtonStartsTheComicWhereverTheFocusIs()
		{
			GameDriver game = GameDriver.InGame();
			OpenCreate(game);
			int count = game.Data.comicList_.Size();
			// 下のボタン (決定キーの値 65556) は、その行にフォーカスしてから決定する
			game.TapArea(65556);
			game.Frames(3);
			if (game.Shows("創作しますか"))
			{
				game.Key(SELECT, 5);
			}
			// Exactly one comic is added, whatever row had the focus.
			Assert.Equal(count + 1, game.Data.comicList_.Size());
		}

		[Fact]
		public void TheKnowledgeButtonsUseAllOrNoKnowledge()
		{
			GameDriver game = GameDriver.InGame();
			int[] state = game.Data.player.stateList;
			OpenCreate(game);
			// The create window holds the settings being edited in createComic, before any Comic
			// is added to comicList_.
			EventWindow create = (EventWindow)game.Data.subEvent.LastElement();
			// 右 (25) は持っている分 (上限まで) 全部、左 (26) は 0
			game.TapArea(25);
			// For example, 12 points with a maximum of 10 gives 10.
			Assert.Equal(Math.Min(state[AppData.STATE_KNOW_POINT], state[AppData.STATE_KNOW_POINT_MAX]), create.createComic.setting_[3]);
			game.TapArea(26);
			Assert.Equal(0, create.createComic.setting_[3]);
		}

		[Fact]
		public void TheRatingsRiseWhileThePlayerDrawsUntilTheComicIsDone()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic comic = StartComic(game);
			int[] last = Params(comic);
			int rises = 0;
			DrawToEnd(game, comic, c =>
			{
				// Parameters 0 to 3 may never drop between checks. Each check where one of them
				// grew adds to rises.
				for (int i = 0; i < 4; i++)
				{
					Assert.True(last[i] <= c.param_[i]);
					if (last[i] < c.param_[i])
					{
						rises++;
					}
				}
				last = Params(c);
			});
			// At least ten growth steps across the whole drawing, and each of the four ends at 100
			// or more.
			Assert.True(10 <= rises);
			for (int i = 0; i < 4; i++)
			{
				Assert.True(100 <= comic.param_[i]);
			}
			Assert.Equal(comic.createEndPeriod_, comic.createNowPeriod_);
			Assert.Equal(100, comic.coledRate_);
			// 恋愛 × 学校 は傑作の組み合わせ: 人気が 4 割増し
			Assert.Equal(2, ComicData.combiList[0][0]);
			// Integer maths: a popularity of 25 gives 25 × 140 / 100 = 35.
			Assert.Equal(ap.GetColPopular(comic) * 140 / 100, comic.param_[4]);
			// Finishing the comic counts one creation for theme 0.
			Assert.Equal(1, ap.comTheme_[0].createNum);
			Assert.True(game.Shows("まんが原稿が完成しました"));
		}

		[Fact]
		public void TheLightestComicOfANewGameIsDoneWithinAnEpisodesDeadline()
		{
			GameDriver game = GameDriver.InGame();
			int[] state = game.Data.player.stateList;
			// 最初に選ばれている一番軽い組み合わせ (恋愛 × 学校) を、始めの速さで描く
			Assert.Equal(6, game.Data.player.GetCreateSpeed());
			Comic comic = StartComic(game);
			int days = 0;
			int day = state[4];
			DrawToEnd(game, comic, c =>
			{
				// A change in stateList[4] between checks counts as one day passing.
				if (state[4] != day)
				{
					day = state[4];
					days++;
				}
			});
			// 連載の 1 話に与えられる 7 日のうちに描き終わる
			Assert.InRange(days, 1, 6);
		}

		[Fact]
		public void TheFinishedComicIsTakenToAPublisherAndJudged()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic comic = StartComic(game);
			DrawToEnd(game, comic);
			// 完成の窓のボタンは描かれたところで押せる (次へ の左端)
			game.Key(SELECT, 5);
			// The trace of the last frame gives the drawn positions. The button is the c110.png
			// image at or left of the last 次へ text.
			System.Collections.Generic.List<Graphics.Trace> frame = Graphics.GetLastFrame().GetTrace();
			Graphics.Trace next = frame.FindLast(t => t.text == "次へ");
			Graphics.Trace button = frame.FindLast(t => t.text == "c110.png" && t.x <= next.x);
			// Taps 2 px inside the image's left edge and 5 px below the text's y.
			game.Tap(button.x + 2, next.y + 5, 5);
			// A tap on this button must not open the rename screen.
			Assert.False(game.Shows("作品名変更"));
			// 完成 → 評価 → 持ち込み → 週刊少年
			game.SelectUntil(() => game.Shows("持ち込み") && game.Shows("賞に応募"));
			// DOWN then select takes the row below the first focus, which leads to the list of
			// publishers.
			game.Key(DOWN);
			game.Key(SELECT);
			Assert.True(game.Shows("原稿の送付先"));
			// Publishers are grouped by the player's road, and the first one of that road is used.
			Publisher pub = ap.publishData_[ap.player.myRoad_][0];
			Assert.True(game.Shows(pub.name));
			Assert.True(game.Shows(pub.GetCirculation() + "万部発行"));
			game.Key(SELECT);
			// Point and judgment come from the same methods before judging. The false flag scores
			// param_ rather than the serial averages.
			int point = pub.ColComicPoint(comic, false);
			int judge = pub.GetPointJudgment(0, point, comic)[0];
			Assert.True(game.Shows("週刊少年に持ち込みにきました"));

			game.SelectUntil(() => game.TopType() == EventWindow.TYPE_EVALUATION);
			Assert.True(game.Shows(comic.name_ + "の評価"));
			// Indexed by judge, 1 to 4. Index 0 is never used. Only the first line is checked
			// because the window breaks the text.
			string[] words = { "", "ウチの雑誌での掲載は難しい\nです", "まあまあ面白かったです", "なかなか読み応えのある作品\nでした", "素晴らしい内容でした!!" };
			Assert.True(game.Shows(words[judge].Split('\n')[0]));
			// For example, point 75 with a passing point of 50 gives 150 / 50 = 3, capped at 5.
			Assert.Equal((sbyte)Math.Min(5, point * 2 / pub.passingDefPoint_), comic.gradePoint_[0]);
			Assert.Equal(judge == 1 ? Comic.STATE_CARRY_NG : Comic.STATE_CARRY_CONTRIBUTION, comic.comicState_);
			// A failed comic gets no prize, so the test ends here.
			if (judge == 1)
			{
				return;
			}

			// 初めての作品のボーナスで、まだ無いテーマ (冒険) を一つもらう。同じ日の 15 時に新人賞の結果
			game.Key(SELECT);
			long money = ap.player.haveMoney;
			Assert.Equal(1, ap.player.comicTheme_[2]);
			game.FramesClosing(() => comic.comicState_ != Comic.STATE_CARRY_CONTRIBUTION, 3000);
			// This flag reads 1 before the state leaves contribution and 0 after it.
			Assert.Equal(0, ap.player.comicTheme_[2]);
			// For example, payDef_ 5 and judge 3 give 5 × 20 = 100 (万円).
			int prize = pub.payDef_ * new int[] { 0, 0, 10, 20, 50 }[judge];
			Assert.Equal(new int[] { 0, 0, Comic.STATE_PRIZE_LOW_RANK, Comic.STATE_PRIZE_FINE, Comic.STATE_PRIZE_GRAND }[judge], comic.comicState_);
			// Confidence is judge − 1, so judge 2 gives 1 and judge 4 gives 3.
			Assert.Equal(judge - 1, pub.confidence_);
			game.SelectUntil(() => game.Shows("賞金" + prize + "万円を入手"));
			game.SelectUntil(() => ap.subEvent.Size() == 0);
			game.Frames(2);
			// Once every window is closed and two frames have run, money has grown by exactly the
			// prize.
			Assert.Equal(money + prize, ap.player.haveMoney);
		}

		/// <summary>
		/// Checks that a first serial rank lies in the band given by the publisher's four
		/// thresholds.
		/// </summary>
		private static void ExpectRankBand(Publisher pub, int point, int rank)
		{
			int[] low = { 1, 2, 6, 10, 15 };
			int[] high = { 3, 7, 12, 15, 20 };
			int band = 4;
			// Going from index 3 down to 0, the lowest index whose threshold is at or below the
			// point wins. If none matches, band 4 (ranks 15 to 20) stays. For example, if only
			// rankingList_[2] and [3] are at or below the point, band 2 allows ranks 6 to 12.
			for (int i = 3; 0 <= i; i--)
			{
				if (pub.rankingList_[i] <= point)
				{
					band = i;
				}
			}
			Assert.InRange(rank, band == 0 ? 1 : low[band], high[band]);
		}

		[Fact]
		public void ASerialisedComicMeetsItsDeadlinesAndShowsItsRankingAndSales()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Publisher pub;
			// SerialRequest adds one stock comic with a deadline of tomorrow.
			Comic comic = game.SerialRequest(out pub);
			int point = pub.ColComicPoint(comic, false);
			long money = ap.player.haveMoney;

			// 〆切の日の 20 時に編集者が来る: 原稿を渡す → ストックの作品
			game.FramesUntilWindow(38);
			game.SelectUntil(() => game.Shows("原稿を渡す"));
			game.Key(SELECT);
			Assert.True(game.Shows("どの作品を渡しますか") && game.Shows("連載の星"));
			// The single stock comic is the first row, so select hands it over.
			game.Key(SELECT);
			Assert.Equal(Comic.STATE_SERIAL_NOW, comic.comicState_);
			// serialIndex_ equals the comic's createID_ of 1. The other serial tests set
			// createType_ to 2 for a running serial.
			Assert.Equal(1, ap.player.serialIndex_);
			Assert.Equal(2, ap.player.createType_);
			// 1 話目の原稿料と順位 (採点の帯の中)
			Assert.Equal(money + pub.GetPayDefault(), ap.player.haveMoney);
			Assert.Equal(1, comic.rankHistory.Size());
			ExpectRankBand(pub, point, ((int[])comic.rankHistory.ElementAt(0))[0]);
			// The serial sums start from the episode's param_ values.
			Assert.Equal(new int[] { 4000, 3000, 3000, 2000, 100 }, comic.serialAveParam_);
			game.SelectUntil(() => game.Shows("次週を描く"));
			Assert.True(game.Shows(pub.GetCirculation() + "万部"));
			Assert.True(game.Shows("まだ人気情報はありません。"));

			// 次週を描く: 速く描けるように
			ap.player.skillState[1] = 200;
			for (int i = 2; i < 6; i++)
			{
				ap.player.skillState[i] = 60;
			}
			game.Key(SELECT);
			game.Key(DOWN);
			game.Key(SELECT, 5);
			Assert.Equal(2, comic.serialNum_);
			Assert.Equal(7, pub.deadLine_);
			Assert.Equal(0, ap.player.actionState[1]);

			// 描き上げて 7 日後の〆切で受け取り → 2 話の順位
			for (int i = 0; i < 8000 && comic.rankHistory.Size() < 2; i++)
			{
				game.Frames(10);
				if (ap.subEvent.Size() > 0 && comic.rankHistory.Size() < 2 || ap.workWindow_ != null)
				{
					game.Advance();
				}
			}
			Assert.Equal(2, comic.rankHistory.Size());
			Assert.Equal(0, pub.deadLine_);
			// restCount_ stays 0 because no episode was rested.
			Assert.Equal(0, comic.restCount_);
			// 受け取った話の評価の窓、次に順位の窓
			Assert.Equal(EventWindow.TYPE_RECIEVE_SERIAL, game.TopType());
			Assert.True(game.Shows("連載の星 連載2話目"));
			game.SelectUntil(() => game.Shows("次週を描く"));
			int rank = ((int[])comic.rankHistory.LastElement())[0];
			// Ranks are shown out of 20.
			Assert.True(game.Shows(rank + "") && game.Shows("/20位"));
			Assert.True(game.Shows(((int[])comic.rankHistory.ElementAt(0))[0] + "位"));

			// 3 話を描き始め、7 話たまったことにすると単行本: 売れ行きは発行部数と順位から
			game.Key(SELECT);
			game.Key(DOWN);
			game.Key(SELECT, 5);
			// Forcing the episode count to 7 brings on the volume release.
			comic.serialNum_ = 7;
			// Runs one frame at a time until a sale rate is set, answering the sale window with a
			// one-frame select.
			for (int i = 0; i < 3000 && comic.comicSaleRate_ == 0; i++)
			{
				game.Frames(1);
				if ((ap.subEvent.Size() > 0 || ap.workWindow_ != null) && game.TopType() != EventWindow.TYPE_SALE_COMIC)
				{
					game.Advance();
				}
				else if (game.TopType() == EventWindow.TYPE_SALE_COMIC)
				{
					game.Key(SELECT, 1);
				}
			}
			Assert.Equal(1, comic.comicSaleNum_);
			// A first rank scales the rate by 12/10. For example, a rate of 90 becomes 108.
			Assert.Equal(ap.GetColSaleRate(comic, pub) * (rank == 1 ? 12 : 10) / 10, comic.comicSaleRate_);
			game.SelectUntil(() => ap.subEvent.Size() == 0);
			game.FramesUntil(() => 0 < comic.comicSaleAllNum_, 600);
			// CommaSeparate writes the number with thousands commas, as in the "4,000万" of the
			// ranking test.
			Assert.True(game.Shows(mySystem.ui.CanvasEx.CommaSeparate(comic.comicSaleAllNum_) + "部"));
			// 賞レース: 発表の月まで、まだ候補作品はない
			ap.subEvent.AddElement(EventWindow.CreateAwardRace(-1, pub, comic));
			game.Frames(2);
			Assert.True(game.Shows("次の大賞発表"));
			Assert.False(game.Shows("候補作品"));
		}

		[Fact]
		public void PopularityComesFromThemeStageSettingAndKnowledge()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Comic comic = new Comic();
			comic.setting_ = new int[] { 0, 0, 0, 5 };
			// 恋愛 10 + 学校 10、ｷﾞｬｸﾞ とはどちらも相性が良い (+10% ずつ)、知識 5
			Assert.Equal(10, ap.comTheme_[0].GetPopular(0));
			// 20 × 120 / 100 + 5 = 29.
			Assert.Equal(20 * 120 / 100 + 5, ap.GetColPopular(comic));
			// Theme level 2 raises its popularity from 10 to 30, and setting level 1 raises the
			// match bonus to 30%: 40 × 130 / 100 + 5 = 57.
			ap.comTheme_[0].Lv = 2;
			ap.comSetting_[ap.player.myRoad_].settingLv[0] = 1;
			Assert.Equal(30, ap.comTheme_[0].GetPopular(0));
			Assert.Equal(40 * 130 / 100 + 5, ap.GetColPopular(comic));
			// 冒険 60 + 宇宙 60、ｼﾘｱｽ とは相性なし
			comic.setting_ = new int[] { 1, 2, 1, 20 };
			// With no match bonus the sum is plain: 60 + 60 + 20.
			Assert.Equal(120 + 20, ap.GetColPopular(comic));
		}

		[Fact]
		public void CirculationAndSaleRateComeFromFansAndRanks()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Publisher pub = ap.publishData_[ap.player.myRoad_][0];
			Assert.Equal(500, pub.GetFanAllNum());
			// 連載していなければ一般ファンは数えない
			ap.player.playerFan_ = 1000;
			// Without a serial only the 500 magazine fans count: 500 / 2 = 250. In a serial, 1000
			// player fans add 100, giving 600 / 2 = 300.
			Assert.Equal(250, pub.GetCirculation());
			ap.player.createType_ = 2;
			Assert.Equal((500 + 100) / 2, pub.GetCirculation());

			Comic comic = new Comic();
			// 順位がまだなければ 20 位あつかい
			Assert.Equal(300 * 30 / 100 * 1 / 10, ap.GetColSaleRate(comic, pub));
			comic.rankHistory.AddElement(new int[] { 2 });
			comic.rankHistory.AddElement(new int[] { 6 });
			// With ranks 2 and 6 recorded: 90 × 17 / 10 = 153.
			Assert.Equal(300 * 30 / 100 * 17 / 10, ap.GetColSaleRate(comic, pub));

			// ファンレターが持つ写しは書いて読み戻したもの
			java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream();
			// The fan value is changed before saving, so the copy's circulation must carry it
			// over.
			pub.fanLayer_[0][1] = 400;
			pub.Save(new java.io.DataOutputStream(buf));
			Publisher copy = new Publisher();
			// Load reads the bytes written by Save into a new Publisher.
			copy.Load(new java.io.DataInputStream(new java.io.ByteArrayInputStream(buf.ToByteArray())));
			Assert.Equal("週刊少年編集者", copy.GetName());
			Assert.Equal(pub.GetCirculation(), copy.GetCirculation());
			Assert.Equal(pub.rankingList_, copy.rankingList_);
		}

		[Fact]
		public void TheScoreWeighsThePolicyAndTheJudgmentCountsPassingLines()
		{
			GameDriver game = GameDriver.InGame();
			Publisher pub = game.Data.publishData_[0][0];
			Comic comic = new Comic();
			comic.param_ = new int[] { 9000, 3000, 6000, 1500, 120 };
			// 画力重視: 90/2 + 30/3 + 60/3 + 15/3 + 120/3
			Assert.Equal(0, pub.policy_);
			// The parameters in hundreds are 90, 30, 60, 15 and 120, so the total is 120.
			Assert.Equal(45 + 10 + 20 + 5 + 40, pub.ColComicPoint(comic, false));
			pub.policy_ = 4;
			// Policy 4 halves the last parameter and takes a third of the first: 30 + 10 + 20 + 5
			// + 60 = 125.
			Assert.Equal(30 + 10 + 20 + 5 + 60, pub.ColComicPoint(comic, false));
			// 連載の平均: 3 話分の合計を 3 で
			comic.rankHistory.AddElement(new int[] { 5 });
			comic.rankHistory.AddElement(new int[] { 5 });
			comic.serialAveParam_ = new int[] { 27000, 9000, 18000, 4500, 360 };
			// The serial averages are three times param_. Divided by 3 they give the same 125.
			Assert.Equal(30 + 10 + 20 + 5 + 60, pub.ColComicPoint(comic, true));

			// 合格点 50: 50 から 2、100 から 3、150 から 4。新人大賞の前は投稿も持ち込みも賞金、その後は原稿料
			Assert.Equal(new int[] { 1, 0 }, pub.GetPointJudgment(1, 49, comic));
			Assert.Equal(new int[] { 2, 50 }, pub.GetPointJudgment(1, 50, comic));
			Assert.Equal(new int[] { 3, 10 }, pub.GetPointJudgment(3, 110, comic));
			pub.getTrophyFlag_[0] = 0;
			// Once trophy flag 0 is cleared, a submission at 100 gets the pay of 10 rather than a
			// prize.
			Assert.Equal(new int[] { 3, 10 }, pub.GetPointJudgment(1, 100, comic));
			pub.getTrophyFlag_[0] = 1;
			Assert.Equal(new int[] { 4, 250 }, pub.GetPointJudgment(0, 150, comic));
			// Each call above also records a grade in gradePoint_.
			Assert.Equal(new sbyte[] { 5, 5, 4, 2, 1 }, comic.gradePoint_);
			// 読切の依頼は親密度ごとに 1 割きびしい (親密度 3 で 60)
			Assert.Equal(1, pub.GetPointJudgment(4, 59, comic)[0]);
			Assert.Equal(2, pub.GetPointJudgment(4, 60, comic)[0]);
			// 漫画賞の後は原稿料が 8 倍
			Assert.Equal(5, pub.GetPayDefault());
			pub.getTrophyFlag_[2] = 0;
			// Clearing trophy flag 2 multiplies the pay: 5 × 8 = 40.
			Assert.Equal(40, pub.GetPayDefault());
		}

		// 奇数月 15 日に候補が決まり、偶数月 15 日に選考 (その前の日の夜から時を進める)
		private static System.Collections.Generic.List<string> ToDay15(GameDriver game, int month)
		{
			AppData ap = game.Data;
			// Sets month, day 14 and hour 22, then runs until day 15 at 13 o'clock or later,
			// keeping the strings of every window it closes.
			ap.player.stateList[3] = month;
			ap.player.stateList[4] = 14;
			ap.player.stateList[5] = 22;
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			game.FramesClosing(() => ap.player.stateList[4] == 15 && 13 <= ap.player.stateList[5], 3000, seen);
			return seen;
		}

		[Fact]
		public void ASerialRankedFirstTwiceWinsTheMagazinesPrizeAndOtherNomineesLose()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Publisher pub;
			Comic comic = game.SerialRequest(out pub);
			comic.comicState_ = Comic.STATE_SERIAL_NOW;
			ap.player.serialIndex_ = 1;
			ap.player.createType_ = 2;
			// A 30-day deadline lies beyond the day jumps below.
			pub.deadLine_ = 30;
			// 5 位以内が一度でもあれば候補、1 位が 2 回で大賞
			comic.rankHistory.AddElement(new int[] { 1 });
			comic.rankHistory.AddElement(new int[] { 4 });
			// Month 5 names the nominee, and month 6 is the selection.
			Assert.Contains(ToDay15(game, 5), t => t.Contains("連載の星が賞の候補になりました"));
			Assert.Equal(0, comic.nominationFlag_);
			System.Collections.Generic.List<string> seen = ToDay15(game, 6);
			Assert.Contains(seen, t => t.Contains("今回の受賞者は"));
			Assert.DoesNotContain(seen, t => t.Contains(ap.player.GetFullName() + "さんです"));
			// Trophy flag 2 stays 1 when another author wins.
			Assert.Equal(1, pub.getTrophyFlag_[2]);

			// A second first place makes two.
			comic.rankHistory.AddElement(new int[] { 1 });
			ToDay15(game, 7);
			seen = ToDay15(game, 8);
			Assert.Contains(seen, t => t.Contains(ap.player.GetFullName() + "さんです"));
			Assert.Equal(0, pub.getTrophyFlag_[2]);
			// Trophies are stored three per publisher, at ID × 3 + the trophy index.
			Assert.Equal(0, ap.player.openTrophy_[pub.ID * 3 + 2]);
			// 初めての経験値の後は経験値の案内 (企画の評価ではない)
			Assert.Contains(seen, t => t.Contains("経験値を手に入れました"));
			Assert.DoesNotContain(seen, t => t.Contains("企画が"));
			// After winning, the pay is eight times payDef_.
			Assert.Equal(pub.GetPayDefault(), pub.payDef_ * 8);
		}

		[Fact]
		public void AFullSerialEndsWithAReprintRaisedByTheEventsThatHappened()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			Publisher pub;
			Comic comic = game.SerialRequest(out pub);
			ap.player.serialIndex_ = comic.createID_;
			ap.player.createType_ = 3;
			comic.serialState_ = 2;
			comic.serialNum_ = pub.maxSerialNum_;
			comic.comicSaleAllNum_ = 3000000;
			comic.serialEventFlag_[0] = 0;
			long money = ap.player.haveMoney;
			// 売上の 3 分の 1 (100 万冊) が、起きた人気上昇で 1 割増え、その半分が増刷される
			ap.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
			Assert.Equal(3000000 + 550000, comic.comicSaleAllNum_);
			// 550,000 / 220 = 2,500 (万円) is paid for the reprint.
			Assert.Equal(money + 550000 / 220, ap.player.haveMoney);
		}

		[Fact]
		public void AMissedDeadlineIsPutOffOnceThenTheSerialRestsOrEnds()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// The top form is cast to GameScene so DeadLineExe can be called directly.
			form.GameScene scene = (form.GameScene)game.TopForm;
			Publisher pub;
			Comic comic = game.SerialRequest(out pub);
			comic.comicState_ = Comic.STATE_SERIAL_NOW;
			comic.serialNum_ = 3;
			comic.rankHistory.AddElement(new int[] { 8 });
			ap.player.serialIndex_ = 1;
			ap.player.createType_ = 2;
			pub.deadLine_ = 0;

			// 描き終わっていない: 1 日だけ延びる
			Assert.False(scene.DeadLineExe(false));
			Assert.Equal(1, pub.deadLine_);
			Assert.Equal(1, pub.deadLinePlus_);
			// また間に合わない: 休載 (その話は描き直し)
			pub.deadLine_ = 0;
			// The second miss returns true. The serial rests, createType_ becomes 3 and the
			// episode count goes back from 3 to 2.
			Assert.True(scene.DeadLineExe(false));
			Assert.Equal(3, ap.player.createType_);
			Assert.Equal(2, comic.serialNum_);
			Assert.Equal(1, comic.restCount_);
			// 休載は使ったので、次に間に合わなければ連載は終わる
			ap.subEvent.RemoveAllElements();
			// Fixed event 74 is set before the third call.
			ap.GetFixedEventFlag()[74] = 1;
			ap.player.createType_ = 2;
			pub.deadLinePlus_ = 1;
			pub.deadLine_ = 0;
			Assert.False(scene.DeadLineExe(false));
			Assert.Equal(Comic.STATE_SERIAL_END, comic.comicState_);
			Assert.Equal(0, ap.player.createType_);
			// Ending the serial clears the index to int.MinValue and sets createType_ to 0.
			Assert.Equal(int.MinValue, ap.player.serialIndex_);
			Assert.Equal(1, pub.confidence_);

			// 描き終えていれば受け取り、順位が付く
			comic.comicState_ = Comic.STATE_SERIAL_NOW;
			ap.player.serialIndex_ = 1;
			ap.player.createType_ = 2;
			ap.player.requestState_[0] = 2;
			// requestState_ 2 and createEndFlag_ 0 make this deadline a delivery that returns
			// true.
			comic.createEndFlag_ = 0;
			pub.deadLine_ = 0;
			ap.subEvent.RemoveAllElements();
			int ranks = comic.rankHistory.Size();
			Assert.True(scene.DeadLineExe(false));
			Assert.Equal(EventWindow.TYPE_RECIEVE_SERIAL, game.TopType());
			Assert.Equal(ranks + 1, comic.rankHistory.Size());
		}

		[Fact]
		public void AJudgedPublisherVisitsWithARequestOnItsReleaseDay()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			// 最初の作品を持ち込み、新人賞で賞を取ると (親密度 1 以上)、後の発売日の 13 時に編集者が読切を頼みに来る
			Comic comic = StartComic(game);
			DrawToEnd(game, comic);
			game.SelectUntil(() => game.Shows("持ち込み") && game.Shows("賞に応募"));
			game.Key(DOWN);
			game.Key(SELECT);
			game.Key(SELECT);
			Publisher pub = ap.publishData_[ap.player.myRoad_][0];
			game.FramesClosing(() => 0 < pub.confidence_, 3000);
			// Up to 20,000 steps, closing windows, until a request window is on top.
			game.FramesClosing(() => game.TopType() == EventWindow.TYPE_REQUEST, 20000);
			// It arrives on the publisher's first release day (stateList[10]) at 13 o'clock.
			Assert.Equal(pub.releaseDate_[0], ap.player.stateList[10]);
			Assert.Equal(13, ap.player.stateList[5]);
			// 編集者の話は依頼の〆切を伝える
			game.Frames(3);
			// The deadline days are read from the first queued window.
			int days = ((EventWindow)ap.subEvent.ElementAt(0)).deadLineDay_;
			Assert.True(game.Shows("〆切は" + days + "日後です。"));
		}

		[Fact]
		public void PlansRunAsTheComicProgressesAndLevelUpWithUse()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			PlanData color = ap.planData_[2];
			Comic comic = game.SerialRequest(out Publisher pub);
			// 企画は時間の進む作業の窓で実行され、送ると閉じる (ノーマルの製作は企画なしを実行する)
			game.CloseWindows();
			ap.planData_[0].ExeScript(comic);
			Assert.Equal(EventWindow.TYPE_EXE_PLAN, ap.workWindow_.GetWindowType());
			// Select with 10 frames, up to 100 times, until the work window closes.
			for (int i = 0; i < 100 && ap.workWindow_ != null; i++)
			{
				game.Key(Canvas.KEY_SELECT, 10);
			}
			Assert.Null(ap.workWindow_);
			ap.player.serialIndex_ = comic.createID_;
			ap.player.createType_ = 2;
			color.ExeScript(comic);
			Assert.Equal(EventWindow.TYPE_EXE_PLAN, ap.workWindow_.GetWindowType());
			// 連載では巻頭ｶﾗｰはﾒﾃﾞｨｱの注目を、読者ｱﾝｹｰﾄはｷｬﾗｸﾀｰの評価を上げる
			game.SelectUntil(() => ap.workWindow_ == null);
			// Range 5 to 10, inclusive.
			Assert.InRange(ap.player.serialEventUp_[Comic.SERIAL_EVENT_EVENT], 5, 10);
			ap.planData_[1].ExeScript(comic);
			game.SelectUntil(() => ap.workWindow_ == null);
			// The character rating rises from 3000 into the range 3100 to 3300.
			Assert.InRange(comic.param_[1], 3100, 3300);
			// 3 回使うとレベルが上がる。レベルの無い企画は上がらない
			Assert.Equal("2", color.level_);
			// addUseNum returns true only when the use makes the level rise. Here the second call
			// takes level "2" to "3".
			Assert.False(color.addUseNum(1));
			Assert.True(color.addUseNum(1));
			Assert.Equal("3", color.level_);
			Assert.False(ap.planData_[0].addUseNum(5));
		}

		[Fact]
		public void TheAssetRankingGrowsEachMonthAndPlacesThePlayerByMoney()
		{
			GameDriver game = GameDriver.InGame();
			AppData ap = game.Data;
			long[] before = Array.ConvertAll(ap.ranking_, r => r.money_);
			ap.UpDataRanking();
			for (int i = 0; i < before.Length; i++)
			{
				// Each entry rises by 1% to 5% inclusive, in integer maths. For example, 10,000
				// ends between 10,100 and 10,500.
				Assert.InRange(ap.ranking_[i].money_, before[i] + before[i] / 100, before[i] + before[i] * 5 / 100);
			}
			// 4000 万円の上に 6 人
			ap.player.maxHaveMoney_ = 4000;
			ap.subEvent.AddElement(EventWindow.CreateRanking(-1));
			game.Frames(2);
			Assert.True(game.Shows("大先生") && game.Shows("7位") && game.Shows("4,000万"));
			// 9 行が枠 (高さ 151) の中に並ぶ
			System.Collections.Generic.List<Graphics.Trace> trace = Graphics.GetLastFrame().GetTrace();
			// Rows are 17 px apart, so rows 1 and 9 are 8 × 17 = 136 px apart.
			Assert.Equal(8 * 17, trace.Find(t => t.text == "9位").y - trace.Find(t => t.text == "1位").y);
			// 10 人を 9 人ずつ: スクロールバーの下の端 (表示中より下) をタップすると 2 位から 10 位
			Assert.False(game.Shows("10位"));
			// An area string splits into numbers. As TapArea reads it, [1] and [2] are x and y,
			// [3] and [4] are width and height, and the last is the value.
			string bar = Array.Find(bririlin.unity.surface.TouchManager.GetAreas(), a => a.EndsWith(" 262144"));
			int[] r = Array.ConvertAll(bar.Split(' '), int.Parse);
			// Taps 2 px above the bar's bottom edge.
			game.Tap(r[1] + 1, r[2] + r[4] - 2);
			Assert.True(game.Shows("10位"));
			Assert.False(game.Shows("大先生"));
			// 上の端 (表示中より上) で前のページへ
			game.Tap(r[1] + 1, r[2] + 1);
			Assert.True(game.Shows("大先生"));
			// 下キーは 1 行ずつ送り、10 位が見えたら先頭へ戻る
			game.Key(DOWN);
			Assert.True(game.Shows("10位"));
			game.Key(DOWN);
			Assert.True(game.Shows("大先生"));
		}

		[Fact]
		public void KnowledgeEffectsFollowTheKnowledgeUsedAndTheHistory()
		{
			GameDriver game = GameDriver.InGame();
			KnowEffect[] know = game.Data.knowEffect_;
			Comic comic = new Comic();
			comic.setting_ = new int[] { 0, 0, 0, 0 };
			// 知識なしは 0 番 (なし)、使えば 王道
			Assert.True(know[0].CheckUseKnowCheck(comic, 0));
			Assert.False(know[1].CheckUseKnowCheck(comic, 0));
			Assert.True(know[1].CheckUseKnowCheck(comic, 1));
			Assert.False(know[2].CheckUseKnowCheck(comic, 1));
			// 王道が 3 回続くと ﾏﾝﾈﾘ
			Assert.False(know[2].CheckExEffect(comic));
			for (int i = 0; i < 3; i++)
			{
				AppData.IntArrayEndSetData(comic.knowEffectHistory_, 1);
			}
			Assert.True(know[2].CheckExEffect(comic));
			Assert.False(know[1].CheckExEffect(comic));
			AppData.IntArrayStartSetData(comic.knowEffectHistory_, 1);
			// Empty slots hold int.MinValue. The three end-sets put 1s at the tail, and the
			// start-set puts 1 at index 0 while the contents shift toward the end, so one of the
			// three tail 1s drops out of the seven slots.
			Assert.Equal(new int[] { 1, int.MinValue, int.MinValue, int.MinValue, int.MinValue, 1, 1 }, comic.knowEffectHistory_);
		}
	}
}
