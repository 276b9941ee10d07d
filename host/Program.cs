// Does Unity's part: starts the game's start class and runs it frame by frame on typed commands.
using System;
using System.IO;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using kfw.panel;

public static class Program
{
	private const int FRAME_WAIT = 5;	// フレーム間の待ち (ms)

	private static Thread main_;
	/// <summary>
	/// Guards waiting_ and answer_, which are shared between the console thread and any thread that
	/// raised a dialog. Monitor.Wait and PulseAll on this object hand the typed answer across.
	/// </summary>
	private static readonly object lock_ = new object();
	private static Dialog waiting_;			// 別スレッドから出て答えを待っているダイアログ
	/// <summary>
	/// Set by the "answer" command. The waiting thread reads it only after waiting_ has been
	/// cleared under lock_.
	/// </summary>
	private static int answer_;
	private static form.SubForm subForm_;	// subform で開いたダイアログ

	public static int Main(string[] args)
	{
		// The save folder is the first argument, or "save" under the current directory. It is made
		// absolute and created before Awake, so persistentDataPath already exists when the game
		// reads it.
		string save = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
		Directory.CreateDirectory(save);
		UnityEngine.Application.persistentDataPath = save;
		// Records the console thread so that Answer can tell whether a dialog came from the frame
		// loop, which must read its own answer, or from another thread, which may block.
		main_ = Thread.CurrentThread;
		Dialog.Handler = Answer;

		// Awake and Start run once. After that each input line runs one command, until the game
		// ends, input closes, or "quit" is typed.
		main.Main app = new main.Main();
		app.Awake();
		app.Start();
		string line;
		while (!app.IsEnded() && (line = Console.ReadLine()) != null)
		{
			if (!Run(app, line.Trim()))
			{
				break;
			}
		}
		if (app.IsEnded())
		{
			Console.WriteLine("app ended");
		}
		return 0;
	}

	// 1行のコマンドを実行する。quit なら false
	private static bool Run(main.Main app, string line)
	{
		// The line splits into a command word and the rest. For "drag 1 2 3 4", a[0] is "drag",
		// arg is "1 2 3 4" and n holds four numbers. The "text" command uses arg whole, so its
		// spaces are kept.
		string[] a = line.Split(new char[] { ' ' }, 2);
		string arg = a.Length > 1 ? a[1] : string.Empty;
		string[] n = arg.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (a[0])
		{
			case "":
				break;
			case "frames":
				// Runs at most N updates and stops early if the game ends. A missing or
				// non-numeric count makes int.Parse throw.
				for (int i = int.Parse(n[0]); i > 0 && !app.IsEnded(); i--)
				{
					app.Update();
					// 別スレッドの読み込みなどが進むよう、フレームの間を少し空ける
					Thread.Sleep(FRAME_WAIT);
				}
				break;
			case "key":
				// "back" goes to the form manager's back handling rather than to a Canvas key.
				if (arg == "back")
				{
					FormManagerBase.GetManager().PressBackKey();
				}
				else
				{
					Canvas.GetInstance().Press(Key(arg));
				}
				break;
			case "hold":
				Canvas.GetInstance().Hold(Key(arg));
				break;
			case "release":
				Canvas.GetInstance().Release(Key(arg));
				break;
			case "tap":
				TouchManager.Tap(int.Parse(n[0]), int.Parse(n[1]));
				break;
			case "drag":
				TouchManager.Drag(int.Parse(n[0]), int.Parse(n[1]), int.Parse(n[2]), int.Parse(n[3]));
				break;
			case "pinch":
				TouchManager.Pinch(int.Parse(n[0]), int.Parse(n[1]), int.Parse(n[2]));
				break;
			case "text":
			case "cancel":
				// "text" and "cancel" both act on the open panel. "text" passes everything after
				// the command word, spaces included.
				MainPanel panel = MainPanel.GetOpenPanel();
				if (panel == null)
				{
					Console.WriteLine("no panel is open");
				}
				else if (a[0] == "text")
				{
					panel.Complete(arg);
				}
				else
				{
					panel.Cancel();
				}
				break;
			case "answer":
				// Used only for a dialog raised on another thread. It stores the code, clears
				// waiting_ and wakes the waiting thread; the break leaves the switch when nothing
				// is waiting.
				lock (lock_)
				{
					if (waiting_ == null)
					{
						Console.WriteLine("no dialog is open");
						break;
					}
					answer_ = int.Parse(n[0]);
					waiting_ = null;
					Monitor.PulseAll(lock_);
				}
				break;
			case "print":
				Print();
				break;
			// README の「呼び出し側に出す部品」の例を、ゲームの上で動かす
			case "lineup":
				form.FormManager.GetInstance().ChangeCurrentForm(new system.form.LineupForm(system.form.LineupForm.TYPE_MAIN), true);
				break;
			case "subform":
				// The first word is the dialog name and the remaining words are joined with tabs,
				// so "subform a b c" calls MakeDialog("a", "b\tc"). The form is kept so that
				// "print" can show its result_.
				subForm_ = form.SubForm.MakeDialog(n[0], string.Join("\t", n, 1, n.Length - 1));
				form.FormManager.GetInstance().ChangeCurrentForm(subForm_, true);
				break;
			case "plugin":
				// Only the recorded Java calls made after this count are printed, so calls from
				// earlier commands are left out.
				int before = UnityEngine.AndroidJavaClass.GetCalls().Length;
				native.AppPlugin.Init(0, false, "key");
				native.AppPlugin.TrackPageView(false, "id", "http://apps.localhost/");
				native.AppPlugin.DispatchPageView();
				Console.WriteLine("purchase " + native.AppPlugin.ShowPurchaseLog("title", 1, "text", false));
				native.AppPlugin.LaunchMailer("subject", "text");
				native.AppPlugin.Finish();
				UnityEngine.AndroidJavaClass.Call[] calls = UnityEngine.AndroidJavaClass.GetCalls();
				for (int i = before; i < calls.Length; i++)
				{
					Console.WriteLine("java " + calls[i].className + "." + calls[i].methodName);
				}
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return true;
	}

	// キー名から DoJa のキー番号へ
	private static int Key(string name)
	{
		switch (name)
		{
			case "left": return Canvas.KEY_LEFT;
			case "up": return Canvas.KEY_UP;
			case "right": return Canvas.KEY_RIGHT;
			case "down": return Canvas.KEY_DOWN;
			case "select": return Canvas.KEY_SELECT;
			case "soft1": return Canvas.KEY_SOFT1;
			case "soft2": return Canvas.KEY_SOFT2;
			case "soft3": return Canvas.KEY_SOFT3;
			case "soft4": return Canvas.KEY_SOFT4;
			// Any name not listed is read as a key number, and a non-numeric name throws.
			default: return int.Parse(name);
		}
	}

	// ダイアログを表示して答えを待つ。フレームのスレッドなら次の answer 行を自分で読む
	private static int Answer(Dialog d)
	{
		Console.WriteLine(d);
		// On the frame thread nothing else reads input, so Answer reads it here. It accepts
		// "answer N", allows "print", and rejects everything else. If input ends, it returns the
		// second button code when there are two or more, otherwise the first.
		if (Thread.CurrentThread == main_)
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.StartsWith("answer "))
				{
					return int.Parse(line.Substring(7).Trim());
				}
				if (line == "print")
				{
					Print();
				}
				else if (line.Length > 0)
				{
					Console.WriteLine("a dialog is open: answer it first");
				}
			}
			return d.GetButtonCodes()[d.GetButtonCodes().Length > 1 ? 1 : 0];
		}
		// A dialog from another thread is published as waiting_, and the thread waits until an
		// "answer" line clears it. The loop re-checks waiting_, so a wake-up meant for a different
		// dialog does not end the wait.
		lock (lock_)
		{
			waiting_ = d;
			while (waiting_ == d)
			{
				Monitor.Wait(lock_);
			}
			return answer_;
		}
	}

	private static void Print()
	{
		// Prints the string draws traced in the last frame, both soft key labels, any open dialog
		// and panel, URLs opened through both routes, and the subform result.
		Graphics g = Graphics.GetLastFrame();
		if (g != null)
		{
			foreach (Graphics.Trace t in g.GetTrace())
			{
				if (t.kind == "string")
				{
					Console.WriteLine(t);
				}
			}
		}
		Canvas c = Canvas.GetInstance();
		Console.WriteLine("soft [" + c.GetSoftLabel(0) + "] [" + c.GetSoftLabel(1) + "]");
		Dialog d = Dialog.GetOpenDialog();
		if (d != null)
		{
			Console.WriteLine(d);
		}
		MainPanel p = MainPanel.GetOpenPanel();
		if (p != null)
		{
			Console.WriteLine(p);
		}
		foreach (string url in Canvas.GetOpenedUrls())
		{
			Console.WriteLine("url " + url);
		}
		foreach (string url in UnityEngine.Application.GetOpenedURLs())
		{
			Console.WriteLine("url " + url);
		}
		if (subForm_ != null)
		{
			Console.WriteLine("subform result " + subForm_.result_);
		}
	}
}
