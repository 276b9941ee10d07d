// Stand-in for the Java runtime port's java.lang.JThread (java.lang.Thread) on a System.Threading.Thread.
namespace java.lang
{
	using System;
	using System.Threading;

	public class JThread
	{
		private readonly Action run_;
		private readonly Thread thread_;

		public JThread(JRunnable target)
			: this(target.Run)
		{
		}

		public JThread(Action target)
		{
			run_ = target;
			// A Java thread is non-daemon by default and keeps the program alive; this stub's
			// thread never does.
			thread_ = new Thread(Body);
			// アプリ終了時に残ったスレッドで止まらないように
			thread_.IsBackground = true;
		}

		public void Start()
		{
			thread_.Start();
		}

		public static void Sleep(long millis)
		{
			Thread.Sleep(TimeSpan.FromMilliseconds(millis));
		}

		public static void Yield()
		{
			Thread.Yield();
		}

		// 捕まらなかった例外は Java と同じくそのスレッドだけを終わらせて標準エラーに出す
		private void Body()
		{
			try
			{
				run_();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception in thread " + thread_.ManagedThreadId + ": " + e);
			}
		}
	}
}
