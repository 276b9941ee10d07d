using System;
using System.Collections.Generic;
using System.IO;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using kfw.panel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Does Unity's and the host's part for a test: starts the game's start class on a save folder
	/// and runs it frame by frame with keys, taps, panel text and dialog answers.
	/// </summary>
	public class GameDriver
	{
		public readonly main.Main App;
		public readonly string SaveDir;
		public readonly Queue<int> Answers = new Queue<int>();
		public readonly List<string> Dialogs = new List<string>();

		public GameDriver(string saveDir = null)
		{
			SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(SaveDir);
			UnityEngine.Application.persistentDataPath = SaveDir;
			Dialog.Handler = d =>
			{
				Dialogs.Add(d.GetTitle() + "|" + d.GetText());
				int[] codes = d.GetButtonCodes();
				return Answers.Count > 0 ? Answers.Dequeue() : codes[codes.Length > 1 ? 1 : 0];
			};
			bririlin.unity.util.Language.SetLanguage(bririlin.unity.util.Language.JAPANESE);
			// a start is a new process: the game's data (the AppData singleton) starts over too
			typeof(main.AppData).GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			App = new main.Main();
			App.Awake();
			App.Start();
		}

		public main.AppData Data
		{
			get { return main.AppData.GetInstance(); }
		}

		public FormBase TopForm
		{
			get { return FormManagerBase.GetManager().GetTopForm(); }
		}

		public bool Ended
		{
			get { return App.IsEnded(); }
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n && !App.IsEnded(); i++)
			{
				App.Update();
			}
		}

		/// <summary>Runs frames until the condition holds; fails after max frames.</summary>
		public void FramesUntil(Func<bool> done, int max = 2000)
		{
			for (int i = 0; i < max && !App.IsEnded(); i++)
			{
				if (done())
				{
					return;
				}
				App.Update();
			}
			Assert.True(done(), "condition not reached in " + max + " frames; screen: " + string.Join(" / ", Strings()));
		}

		/// <summary>
		/// Runs frames until the condition holds, letting the game's own threads (the boot loader)
		/// work between frames; fails after timeoutMs of wall-clock time (or once the game ended,
		/// unless ignoreEnd).
		/// </summary>
		public void WaitUntil(Func<bool> done, int timeoutMs = 20000, bool ignoreEnd = false)
		{
			System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
			while (!done() && (ignoreEnd || !App.IsEnded()) && watch.ElapsedMilliseconds < timeoutMs)
			{
				App.Update();
				System.Threading.Thread.Sleep(1);
			}
			Assert.True(done(), "condition not reached in " + timeoutMs + " ms; screen: " + string.Join(" / ", Strings()));
		}

		/// <summary>Runs the boot (loading) until the title menu is drawn.</summary>
		public void ToTitle()
		{
			WaitUntil(() => TopForm is form.TitleScene && Shows("はじめから"));
			Frames(2);
		}

		/// <summary>
		/// From the title: はじめから, gender (right = female), typed name, birth month and day
		/// (select edits, right counts up from 1月1日), next, the first road; ends on the game screen.
		/// </summary>
		public void NewGame(string name, bool female, int month, int day)
		{
			Key(Canvas.KEY_SELECT, 3);
			Key(Canvas.KEY_SELECT);
			Assert.True(Shows("性別"));
			if (female)
			{
				Key(Canvas.KEY_RIGHT);
			}
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_SELECT);
			Text(name);
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_SELECT);
			for (int i = 1; i < month; i++)
			{
				Key(Canvas.KEY_RIGHT);
			}
			Key(Canvas.KEY_SELECT);
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_SELECT);
			for (int i = 1; i < day; i++)
			{
				Key(Canvas.KEY_RIGHT);
			}
			Key(Canvas.KEY_SELECT);
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_DOWN);
			Key(Canvas.KEY_SELECT);
			Assert.True(Shows("目指す道の選択"));
			Key(Canvas.KEY_SELECT, 3);
			Assert.IsType<form.GameScene>(TopForm);
		}

		/// <summary>A new game (NewGame) on a fresh save folder, two frames into the game screen.</summary>
		public static GameDriver InGame(string name = "花子", bool female = true, int month = 4, int day = 1)
		{
			GameDriver game = new GameDriver();
			game.ToTitle();
			game.NewGame(name, female, month, day);
			game.Frames(2);
			return game;
		}

		/// <summary>The type of the top queued window (subEvent); -1 when none.</summary>
		public int TopType()
		{
			return Data.subEvent.Size() == 0 ? -1 : ((resource.EventWindow)Data.subEvent.ElementAt(0)).GetWindowType();
		}

		/// <summary>Presses select until the condition holds; fails after max presses.</summary>
		public void SelectUntil(Func<bool> done, int max = 100)
		{
			for (int i = 0; i < max && !done(); i++)
			{
				Key(Canvas.KEY_SELECT, 12);
			}
			Assert.True(done(), "condition not reached; screen: " + string.Join(" / ", Strings()));
		}

		/// <summary>Closes every queued window with the select key.</summary>
		public void CloseWindows()
		{
			for (int i = 0; i < 200 && 0 < Data.subEvent.Size(); i++)
			{
				Key(Canvas.KEY_SELECT, 5);
			}
			Assert.Equal(0, Data.subEvent.Size());
		}

		/// <summary>Moves the top window on: select (a plan window closes on its last row, 決定).</summary>
		public void Advance()
		{
			if (TopType() == resource.EventWindow.TYPE_PLAN)
			{
				Key(Canvas.KEY_UP);
			}
			Key(Canvas.KEY_SELECT, 5);
		}

		/// <summary>Runs frames, closing the windows on top of it, until a window of that type is on top.</summary>
		public void FramesUntilWindow(int type, int max = 3000)
		{
			for (int i = 0; i < max && TopType() != type; i++)
			{
				Frames(1);
				if (0 < Data.subEvent.Size() && TopType() != type)
				{
					Key(Canvas.KEY_SELECT, 5);
				}
			}
			Assert.Equal(type, TopType());
		}

		/// <summary>
		/// Closes the windows, then opens main menu row (0 draw, 1 go out, 2 act, 3 info, 4 system) by keys
		/// and, unless sub is -1, its submenu's row sub.
		/// </summary>
		public void Menu(int row, int sub = -1)
		{
			CloseWindows();
			resource.EventWindow.menuMainFocus_ = 0;
			Key(Canvas.KEY_SOFT2);
			for (int i = 0; i < row; i++)
			{
				Key(Canvas.KEY_DOWN);
			}
			Key(Canvas.KEY_SELECT);
			if (0 <= sub)
			{
				for (int i = 0; i < sub; i++)
				{
					Key(Canvas.KEY_DOWN);
				}
				Key(Canvas.KEY_SELECT, 5);
			}
		}

		/// <summary>
		/// Opens list sub of the action menu (main menu row 2: 0 training, 1 shop; window 17, after
		/// the first-time talk) and moves down row entries.
		/// </summary>
		public void Action(int sub, int row = 0)
		{
			Menu(2, sub);
			SelectUntil(() => TopType() == 17, 20);
			for (int i = 0; i < row; i++)
			{
				Key(Canvas.KEY_DOWN);
			}
		}

		/// <summary>Taps the middle of the last drawn frame's touch area of that value.</summary>
		public void TapArea(int value)
		{
			string area = Array.Find(TouchManager.GetAreas(), a => a.EndsWith(" " + value));
			Assert.NotNull(area);
			int[] r = Array.ConvertAll(area.Split(' '), int.Parse);
			Tap(r[1] + r[3] / 2, r[2] + r[4] / 2);
		}

		/// <summary>Taps a person on the field (drawn from y 80, under the camera).</summary>
		public void TapHuman(objects.Human human)
		{
			int[] cam = mySystem.ui.GraphicsEx.GetCamera();
			Tap(human.GetPos().x / 4096 + 10 - cam[0], human.GetPos().y / 4096 + 20 - cam[1] + 80);
		}

		/// <summary>
		/// A serial request taken: a stock manuscript (連載の星) and the road's first publisher, whose
		/// deadline is tomorrow.
		/// </summary>
		public resource.Comic SerialRequest(out script.Publisher pub)
		{
			main.AppData ap = Data;
			resource.Comic comic = new resource.Comic();
			comic.name_ = "連載の星";
			comic.createID_ = 1;
			comic.setting_ = new int[] { 0, 0, 0, 5 };
			comic.param_ = new int[] { 4000, 3000, 3000, 2000, 100 };
			comic.comicState_ = resource.Comic.STATE_STOCK;
			ap.comicList_.AddElement(comic);
			ap.player.createAllNum_ = 1;
			pub = ap.publishData_[ap.player.myRoad_][0];
			pub.confidence_ = 4;
			pub.exeSerialNum_ = 1;
			ap.player.requestIndex_ = 0;
			ap.player.requestState_[0] = 2;
			pub.deadLine_ = 1;
			return comic;
		}

		/// <summary>
		/// Runs frames until the condition holds, closing every window the game queues (subEvent)
		/// with the select key (the trophy list with soft key 2); the strings of each window before it
		/// closes go to seen (if given).
		/// </summary>
		public void FramesClosing(Func<bool> done, int max = 3000, List<string> seen = null)
		{
			for (int i = 0; i < max && !done() && !App.IsEnded(); i++)
			{
				if (0 < Data.subEvent.Size())
				{
					Frames(30);
					if (seen != null)
					{
						seen.AddRange(Strings());
					}
					Key(TopType() == resource.EventWindow.TYPE_TROPHY ? Canvas.KEY_SOFT2 : Canvas.KEY_SELECT);
				}
				else
				{
					Frames(1);
				}
			}
			Assert.True(done(), "condition not reached in " + max + " steps; screen: " + string.Join(" / ", Strings()));
		}

		/// <summary>Presses a DoJa key (Canvas.KEY_*) and runs the frames it takes to act.</summary>
		public void Key(int key, int frames = 2)
		{
			Canvas.GetInstance().Press(key);
			Frames(frames);
		}

		public void Back(int frames = 2)
		{
			FormManagerBase.GetManager().PressBackKey();
			Frames(frames);
		}

		public void Tap(int x, int y, int frames = 2)
		{
			TouchManager.Tap(x, y);
			Frames(frames);
		}

		/// <summary>Completes the open text panel with text (null cancels it).</summary>
		public void Text(string text, int frames = 2)
		{
			MainPanel panel = MainPanel.GetOpenPanel();
			Assert.NotNull(panel);
			if (text == null)
			{
				panel.Cancel();
			}
			else
			{
				panel.Complete(text);
			}
			Frames(frames);
		}

		/// <summary>The strings the last frame drew.</summary>
		public List<string> Strings()
		{
			Graphics g = Graphics.GetLastFrame();
			return g == null ? new List<string>() : g.GetStrings();
		}

		public bool Shows(string text)
		{
			return Strings().Exists(s => s.Contains(text));
		}

		/// <summary>Whether the cursor colour is filled under the drawn text (the focused button or row).</summary>
		public bool Marked(string text)
		{
			List<Graphics.Trace> frame = Graphics.GetLastFrame().GetTrace();
			Graphics.Trace s = frame.Find(t => t.text == text);
			return frame.Exists(t => t.kind == "fill" && t.color == mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR && t.x <= s.x && s.x < t.x + t.w);
		}
	}
}
