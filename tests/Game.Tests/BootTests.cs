/*
 * Each test drives the game through its own GameDriver and checks a different start. A plain start
 * should reach the title with its tables loaded. A second start reuses the first one's save
 * folder, so the saved settings carry over. A start from a folder with a broken assistant table
 * should end in one init error. The tests step frames until a screen or condition is reached, then
 * read the game's state through Data.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace Game.Tests
{
	public class BootTests
	{
		[Fact]
		public void StartLoadsTheDataAndReachesTheTitle()
		{
			GameDriver game = new GameDriver();
			game.Frames(1);
			Assert.True(game.Shows("ｱﾌﾟﾘ起動中"));

			game.ToTitle();
			Assert.True(game.Shows("つづきから"));
			Assert.Equal(48, game.Data.assiData_.Length);
			Assert.True(game.Data.objData_[2].Length > 37);
			Assert.True(game.Data.fixedEvent_.Length > 107);
			Assert.Equal(game.Data.objImg.GetImgLength(), objects.RoomObject.itemDrawInfo.Length);
			Assert.Equal(30, game.Data.titleImg.GetImg(6).GetHeight());
		}

		[Fact]
		public void SettingsAreSavedAndTheNextStartCountsDown()
		{
			GameDriver first = new GameDriver();
			first.ToTitle();
			Assert.True(File.Exists(Path.Combine(first.SaveDir, "setting.dat")));
			// Read again after the second start, this value drops from 7 to 6.
			Assert.Equal(7, first.Data.systemSettingInfo_[6]);
			Assert.Equal(1, first.Data.systemSettingInfo_[7]);
			Assert.Equal(1, first.Data.systemLoadDOGEZAFlag_);

			// Changed and saved so the second start, reading the same folder, must show 2.
			first.Data.systemSettingInfo_[1] = 2;
			first.Data.SaveSettingData();

			GameDriver second = new GameDriver(first.SaveDir);
			second.ToTitle();
			Assert.Equal(6, second.Data.systemSettingInfo_[6]);
			Assert.Equal(2, second.Data.systemSettingInfo_[1]);
			Assert.Equal(1, second.Data.systemLoadDOGEZAFlag_);
		}

		[Fact]
		public void AMalformedDataRowEndsTheStartWithInitErr()
		{
			string save = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(save);
			// 保存フォルダのレコードは同梱のものより先に読まれる: 助手の表の 1 行目を壊した xls.jar を置く
			string jar = Path.Combine(save, "xls.jar");
			File.Copy(Path.Combine(AppContext.BaseDirectory, "res", "xls.jar"), jar);
			using (ZipArchive zip = ZipFile.Open(jar, ZipArchiveMode.Update))
			{
				ZipArchiveEntry entry = zip.GetEntry("assistant.txt");
				string text;
				using (StreamReader r = new StreamReader(entry.Open()))
				{
					text = r.ReadToEnd();
				}
				// Deleted and created anew, so the shorter text replaces the old entry whole and
				// leaves none of its tail behind.
				entry.Delete();
				using (StreamWriter w = new StreamWriter(zip.CreateEntry("assistant.txt").Open()))
				{
					// Only the first row is replaced; the text from its first line break on is
					// kept.
					w.Write("ｱｼ|x" + text.Substring(text.IndexOf('\n')));
				}
			}

			GameDriver game = new GameDriver(save);
			game.WaitUntil(() => game.Dialogs.Count > 0);
			Assert.StartsWith("init err|", game.Dialogs[0]);
			Assert.Equal(1, game.Data.systemSettingInfo_[9]);

			// 失敗した読み込みは繰り返さない: 起動のスレッドは終わり、init err は一度だけ
			game.WaitUntil(() => game.Ended);
			// BootScene keeps its boot thread in this private field, and it becomes null once that
			// thread is done.
			System.Reflection.FieldInfo thread = typeof(form.BootScene).GetField("th_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			game.WaitUntil(() => thread.GetValue(game.Data.forms_[main.AppData.FORMID_BOOT]) == null, ignoreEnd: true);
			Assert.Single(game.Dialogs);
		}
	}
}
