using System;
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
		private const int SELECT = Canvas.KEY_SELECT;

		private static GameDriver NewGame()
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			game.NewGame("花子", true, 4, 1);
			return game;
		}

		// 開いているウィンドウを決定キーで閉じきる
		private static void CloseWindows(GameDriver game)
		{
			for (int i = 0; i < 200 && 0 < game.Data.subEvent.Size(); i++)
			{
				game.Key(SELECT, 3);
			}
			Assert.Equal(0, game.Data.subEvent.Size());
		}

		[Fact]
		public void TheFirstFixedEventShowsOnceAndNotAgainAfterASaveAndRestart()
		{
			GameDriver game = NewGame();
			AppData ap = game.Data;
			Assert.True(ap.CheckExeEvent(0));
			// 1 日目の 10 時に最初の説明
			game.FramesUntil(() => game.Shows("漫画家生活の始"), 600);
			Assert.True(game.Shows("落合川ひつじ"));
			Assert.False(ap.CheckExeEvent(0));
			CloseWindows(game);

			game.Key(Canvas.KEY_SOFT1);
			Assert.True(game.Shows("セーブしました"));
			CloseWindows(game);

			GameDriver again = new GameDriver(game.SaveDir);
			again.ToTitle();
			again.Key(SELECT, 1);
			Assert.False(again.Data.CheckExeEvent(0));
			// 次の日の 10 時を過ぎても出ない
			int day = again.Data.player.stateList[4];
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			again.FramesClosing(() => again.Data.player.stateList[4] != day && 11 <= again.Data.player.stateList[5], 3000, seen);
			Assert.DoesNotContain(seen, t => t.Contains("漫画家生活の始"));
		}
	}
}
