// Stand-in for the framework's application: the MonoBehaviour whose Update runs one frame of the forms.
using System;
using System.Collections.Generic;
using System.Threading;
using bririlin.unity.form;

namespace bririlin.unity.ui
{
	public class IApplication : UnityEngine.MonoBehaviour
	{
		private static IApplication current_;
		private static Thread frameThread_;
		private static readonly Queue<Action> queue_ = new Queue<Action>();

		private bool focus_ = true;

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		/// <summary>
		/// Unity calls this first; the thread calling it is the frame (UI) thread.
		/// </summary>
		public virtual void Awake()
		{
			current_ = this;
			frameThread_ = Thread.CurrentThread;
			if (FormManagerBase.GetManager() != null)
			{
				FormManagerBase.GetManager().Restart();
			}
		}

		public virtual void Start()
		{
		}

		/// <summary>
		/// Unity calls this once a frame: the work posted to the frame thread runs, then one
		/// frame of the forms.
		/// </summary>
		public virtual void Update()
		{
			frameThread_ = Thread.CurrentThread;
			RunQueued();
			FormManagerBase manager = FormManagerBase.GetManager();
			if (manager != null)
			{
				manager.RunFrame();
			}
		}

		public bool Focus()
		{
			return focus_;
		}

		/// <summary>
		/// True once the forms are all removed (the app has ended).
		/// </summary>
		public bool IsEnded()
		{
			FormManagerBase manager = FormManagerBase.GetManager();
			return manager != null && manager.IsEnded();
		}

		/// <summary>
		/// Runs f on the frame thread: at once when called there, otherwise at the start of the
		/// next frame. With wait the caller blocks until it ran and gets its result.
		/// </summary>
		public object RunOnUiThread(Func<object> f, bool wait)
		{
			if (Thread.CurrentThread == frameThread_)
			{
				return f();
			}
			object result = null;
			Exception error = null;
			ManualResetEventSlim done = wait ? new ManualResetEventSlim(false) : null;
			Post(delegate()
			{
				try
				{
					result = f();
				}
				catch (Exception e)
				{
					if (!wait)
					{
						throw;
					}
					error = e;
				}
				finally
				{
					if (done != null)
					{
						done.Set();
					}
				}
			});
			if (!wait)
			{
				return null;
			}
			done.Wait();
			if (error != null)
			{
				throw error;
			}
			return result;
		}

		public void RunOnUiThread(Action a, bool wait)
		{
			RunOnUiThread(delegate()
			{
				a();
				return null;
			}, wait);
		}

		/// <summary>
		/// Queues work for the start of the next frame.
		/// </summary>
		public static void Post(Action a)
		{
			lock (queue_)
			{
				queue_.Enqueue(a);
			}
		}

		internal static void RunQueued()
		{
			while (true)
			{
				Action a;
				lock (queue_)
				{
					if (queue_.Count == 0)
					{
						return;
					}
					a = queue_.Dequeue();
				}
				a();
			}
		}
	}
}
