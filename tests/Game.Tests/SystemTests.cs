/*
 * Runs the system menu, ranking, lineup screen, SubForm dialogs and AppPlugin calls through
 * GameDriver and asserts on shown text, AppData settings and recorded side effects. The side
 * effects come from stubs: SoundPlayer volumes, Canvas opened URLs, RankServer refusal and
 * AndroidJavaClass call logs. Some tests create fresh drivers with or without the first driver's
 * SaveDir to compare saved and default settings.
 */
using System;
using System.Linq;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// システムメニュー (設定・終了)、ネットランキング、README の例 (オススメアプリ画面・SubForm・AppPlugin)
	/// </summary>
	public class SystemTests
	{
		private const int SELECT = Canvas.KEY_SELECT;
		private const int DOWN = Canvas.KEY_DOWN;
		private const int RIGHT = Canvas.KEY_RIGHT;
		private const int MENU = Canvas.KEY_SOFT2;

		[Fact]
		public void AVolumeChangeIsSavedAndTheNextStartPlaysAtIt()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// Volume (systemSettingInfo_[1]) defaults to 3.
			Assert.Equal(3, game.Data.systemSettingInfo_[1]);
			game.Menu(4, 1);
			Assert.True(game.Shows("ｹﾞｰﾑｽﾋﾟｰﾄﾞ"));
			// BGM の右矢印で 4 へ: その場で鳴る音量が変わる
			game.TapArea(0x80000 | 4);
			Assert.Equal(4, game.Data.systemSettingInfo_[1]);
			// The new level reaches the player at once through SoundManager.ToVol.
			Assert.Equal(mySystem.resource.SoundManager.ToVol(4), SoundPlayer.GetInstance().GetAppliedVolume(0));
			// 戻るで保存して閉じる
			game.Key(MENU);
			Assert.Equal(0, game.Data.subEvent.Size());

			// 別の保存先の起動は既定の 3、保存した方の起動は 4 でタイトルの BGM を鳴らす
			new GameDriver().ToTitle();
			Assert.Equal(mySystem.resource.SoundManager.ToVol(3), SoundPlayer.GetInstance().GetAppliedVolume(0));
			// Reusing SaveDir reads the saved 4.
			GameDriver next = new GameDriver(game.SaveDir);
			next.ToTitle();
			Assert.Equal(4, next.Data.systemSettingInfo_[1]);
			Assert.Equal(mySystem.resource.SoundManager.ToVol(4), SoundPlayer.GetInstance().GetAppliedVolume(0));
			Assert.Contains(SoundPlayer.GetInstance().GetPlaying(), s => s.GetSoundType() == 0);
		}

		[Fact]
		public void TheEndEntryEndsTheGameOnYesAndNotOnNo()
		{
			GameDriver game = GameDriver.InGame(female: false);
			game.Menu(4, 3);
			Assert.True(game.Shows("ゲームを終了します"));
			// いいえ
			game.Key(RIGHT);
			game.Key(SELECT);
			Assert.Equal(0, game.Data.subEvent.Size());
			Assert.False(game.Ended);

			game.Menu(4, 3);
			game.Key(SELECT);
			// One frame passes before Ended reflects Yes.
			game.Frames(1);
			Assert.True(game.Ended);
		}

		[Fact]
		public void TheBackKeyOnTheGameScreenEndsTheGameOnYesAndNotOnNo()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// Answer 8 leaves the game running, while answer 4 ends it.
			game.Answers.Enqueue(8);
			game.Back();
			Assert.Equal("確認|ゲームを終了します", game.Dialogs[0]);
			Assert.False(game.Ended);
			Assert.IsType<form.GameScene>(game.TopForm);

			game.Answers.Enqueue(4);
			game.Back();
			Assert.True(game.Ended);
		}

		[Fact]
		public void TheRankingListsThePlayersSentRecords()
		{
			// A random suffix keeps this player's records apart from those of other runs.
			GameDriver game = GameDriver.InGame("ランク" + Guid.NewGuid().ToString("N").Substring(0, 4), false);
			resource.Player player = game.Data.player;
			string name = player.netRank_.name_;
			player.netRank_.hightScore = 900000000;
			game.Menu(3, 5);
			Assert.True(game.Shows("1位 " + name + " 900,000,000P"));
			Assert.True(game.Shows("あなたは1位"));
			game.Key(SELECT);
			Assert.Equal(0, game.Data.subEvent.Size());

			// 記録が変われば送り直し、サーバーの持つ記録から並ぶ
			player.netRank_.hightScore = 900000001;
			game.Menu(3, 5);
			Assert.True(game.Shows("1位 " + name + " 900,000,001P"));
			Assert.False(game.Shows("900,000,000P"));
		}

		[Fact]
		public void ARefusedConnectionShowsTheErrorAndAKeyClearsIt()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// try/finally restores the server even if an assert fails, so later tests can connect.
			RankServer.SetRefuse(true);
			try
			{
				game.Menu(3, 5);
				Assert.True(game.Shows("通信エラーが発生しました"));
				Assert.Equal(1, game.Data.subEvent.Size());
			}
			finally
			{
				RankServer.SetRefuse(false);
			}
			// One key closes the error and empties subEvent.
			game.Key(SELECT);
			Assert.False(game.Shows("通信エラーが発生しました"));
			Assert.Equal(0, game.Data.subEvent.Size());
		}

		// README の例: ゲーム画面の上にオススメアプリ画面を開き、タイトル画面へのボタンで戻る
		[Fact]
		public void TheLineupScreenShowsItsAppAndItsTitleButtonReturns()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// true opens the lineup over the game scene, which is why the title button returns to
			// it.
			form.FormManager.GetInstance().ChangeCurrentForm(new system.form.LineupForm(system.form.LineupForm.TYPE_MAIN), true);
			game.Frames(50);
			Assert.True(game.Shows("オススメアプリ情報"));
			Assert.True(game.Shows("タイトル画面へ"));
			Assert.True(game.Shows("オフィスを経営する"));
			Assert.Contains(Graphics.GetLastFrame().GetTrace(), t => t.kind == "image" && t.text == "app0.png");
			Assert.True(game.Shows("300万円"));

			// アプリの行を選んで決定するとそのページを開く
			game.Key(Canvas.KEY_UP);
			game.Key(SELECT);
			Assert.Contains("http://apps.localhost/app0", Canvas.GetOpenedUrls());
			// DOWN reaches the title button.
			game.Key(DOWN);
			game.Key(SELECT);
			Assert.IsType<form.GameScene>(game.TopForm);
			Assert.False(game.Shows("オススメアプリ情報"));
		}

		// README の例: ゲーム画面の上に SubForm のダイアログ
		[Fact]
		public void ASubFormDialogShowsItsButtons()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// Button labels are separated by tabs.
			form.SubForm dialog = form.SubForm.MakeDialog("保存しますか", "はい\tいいえ");
			form.FormManager.GetInstance().ChangeCurrentForm(dialog, true);
			game.Frames(2);
			Assert.True(game.Shows("保存しますか"));
			Assert.True(game.Shows("はい"));
			Assert.True(game.Shows("いいえ"));
			game.Key(DOWN);
			game.Key(SELECT);
			// result_ is the index of the chosen button, 1 for the second.
			Assert.Equal(1, dialog.result_);
			Assert.IsType<form.GameScene>(game.TopForm);

			// ボタンを書かなければ了解だけ
			form.FormManager.GetInstance().ChangeCurrentForm(form.SubForm.MakeDialog("できました"), true);
			game.Frames(2);
			Assert.True(game.Shows("了解"));
		}

		// README の例: AppPlugin の呼び出しはどれも AndroidJavaClass に届く
		[Fact]
		public void EachAppPluginCallReachesTheJavaClass()
		{
			GameDriver game = GameDriver.InGame(female: false);
			// Only calls made after this point are compared.
			int before = UnityEngine.AndroidJavaClass.GetCalls().Length;
			native.AppPlugin.Init(0, false, "key");
			native.AppPlugin.TrackPageView(false, "id", "http://apps.localhost/");
			native.AppPlugin.DispatchPageView();
			// ShowPurchaseLog returns 0 here.
			Assert.Equal(0, native.AppPlugin.ShowPurchaseLog("購入", 1, "本文", false));
			native.AppPlugin.LaunchMailer("件名", "本文");
			native.AppPlugin.Finish();
			string[] calls = UnityEngine.AndroidJavaClass.GetCalls().Skip(before).Select(c => c.className + "." + c.methodName).ToArray();
			Assert.Equal(new string[]
			{
				"plugin.Config.init", "plugin.Utility.trackPageView", "plugin.Utility.dispatchPageView",
				"plugin.Utility.showPurchaseLog", "plugin.Utility.launchMailer", "plugin.Config.finish",
			}, calls);
		}
	}
}
