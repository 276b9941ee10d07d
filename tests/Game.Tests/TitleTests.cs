/*
 * Walks the title screen through GameDriver: new game setup, name entry with banned words and tap
 * focus, continue without a save, language switch, the site soft key, and the start counter that
 * ends in a registration error. Taps aim at positions taken from the last frame's text trace,
 * offset into the cell, and a first tap focuses while a second one acts.
 */
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class TitleTests
	{
		private const int SELECT = Canvas.KEY_SELECT;
		private const int DOWN = Canvas.KEY_DOWN;

		[Fact]
		public void NewGameTakesTheNameBirthdayAndGenderToTheGameScreen()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			// The player gets gender_ 1 and head 20, with month 2 and day 14 stored in
			// stateList[16] and [17].
			game.NewGame("花子", true, 2, 14);

			Assert.IsType<form.GameScene>(game.TopForm);
			resource.Player player = game.Data.player;
			Assert.Equal("花子", player.name_);
			Assert.Equal(1, player.gender_);
			Assert.Equal(20, player.headID_);
			Assert.Equal(2, player.stateList[16]);
			Assert.Equal(14, player.stateList[17]);
			Assert.True(game.Data.room_.Length > 0);
		}

		[Fact]
		public void ANameWithABannedWordIsNotTaken()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			// Moves from the title into name entry and onto the given-name cell.
			game.Key(SELECT, 3);
			game.Key(SELECT);
			game.Key(DOWN);
			game.Key(DOWN);
			game.Key(SELECT);
			game.Text("ばか太郎");
			// The banned name is dropped and the default given name stays.
			Assert.False(game.Shows("ばか太郎"));
			Assert.True(game.Shows("ふじお"));
		}

		[Fact]
		public void TappingTheOtherNameCellFocusesItAndASecondTapEditsIt()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			game.Key(SELECT, 3);
			game.Key(SELECT);
			game.Key(DOWN);
			game.Key(DOWN);
			// 名前の欄にいるとき、苗字の欄のタップはまずそこを選び、もう一度で苗字を入れる
			Graphics.Trace family = Graphics.GetLastFrame().GetTrace().Find(t => t.text == "藤山");
			game.Tap(family.x + 4, family.y - 4);
			// The first tap only moves the focus, so no input panel is open.
			Assert.Null(kfw.panel.MainPanel.GetOpenPanel());
			game.Tap(family.x + 4, family.y - 4);
			game.Text("佐藤");
			Assert.True(game.Shows("佐藤") && game.Shows("ふじお"));
		}

		[Fact]
		public void ContinueWithoutASaveSaysSoAndStaysOnTheTitle()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			// 行をタップするとその行にフォーカス、もう一度タップすると決定
			Graphics.Trace row = Graphics.GetLastFrame().GetTrace().Find(t => t.text == "つづきから");
			game.Tap(row.x, row.y - 8);
			Assert.False(game.Shows("セーブデータがありません"));
			game.Tap(row.x, row.y - 8);
			Assert.True(game.Shows("セーブデータがありません"));
			game.Key(SELECT);
			Assert.IsType<form.TitleScene>(game.TopForm);
			Assert.True(game.Shows("つづきから"));
		}

		[Fact]
		public void TheLanguageButtonRestartsWithTheTitleInEnglish()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			Assert.True(game.Shows("English"));
			// The tap lands on the English button shown at the top.
			game.Tap(200, 30);
			game.WaitUntil(() => game.TopForm is form.TitleScene && game.Shows("New Game"));
			Assert.True(game.Shows("Continue"));
			Assert.True(game.Shows("日本語"));
			Assert.False(game.Shows("はじめから"));
		}

		[Fact]
		public void TheSiteEntryOpensTheSiteAddress()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			// Soft key 0 is labelled with GameDefines.webName.
			Assert.Equal(GameDefines.webName, Canvas.GetInstance().GetSoftLabel(0));
			game.Key(Canvas.KEY_SOFT1);
			Assert.True(game.Shows("ゲームを終了して"));
			// いいえ はタップで選び、もう一度で決まる
			Graphics.Trace no = Graphics.GetLastFrame().GetTrace().Find(t => t.text == "いいえ");
			game.Tap(no.x, no.y - 4);
			Assert.True(game.Marked("いいえ"));
			game.Tap(no.x, no.y - 4);
			Assert.False(game.Shows("ゲームを終了して"));
			// Choosing No opens nothing.
			Assert.DoesNotContain(GameDefines.URL_SITE, Canvas.GetOpenedUrls());
			game.Key(Canvas.KEY_SOFT1);
			game.Key(SELECT);
			Assert.Contains(GameDefines.URL_SITE, Canvas.GetOpenedUrls());
		}

		[Fact]
		public void TheEighthStartAsksTheRegistrationServerAndEndsInItsError()
		{
			string save = null;
			for (int start = 1; start <= 7; start++)
			{
				GameDriver game = new GameDriver(save);
				save = game.SaveDir;
				game.ToTitle();
				// systemSettingInfo_[6] counts down by one per start: 7 after the first start, 1
				// after the seventh.
				Assert.Equal(8 - start, game.Data.systemSettingInfo_[6]);
			}
			GameDriver eighth = new GameDriver(save);
			// On the eighth start the counter reaches 0, the registration server is asked, and the
			// refusal dialog ends the game.
			eighth.WaitUntil(() => eighth.Ended);
			Assert.Equal("エラー|通信エラーが発生しました\nregistration refused", eighth.Dialogs[0]);
			Assert.Equal(0, eighth.Data.systemSettingInfo_[6]);
		}
	}
}
