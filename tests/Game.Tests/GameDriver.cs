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
			Key(Canvas.KEY_SELECT, 3);
			Assert.IsType<form.GameScene>(TopForm);
		}

		/// <summary>
		/// Runs frames until the condition holds, closing every window the game queues (subEvent)
		/// with the select key; the strings of each window before it closes go to seen (if given).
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
					Key(Canvas.KEY_SELECT);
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
	}
}
