// Stand-in for the framework's canvas: key state fed by the host, soft labels and the browser.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Canvas
	{
		// DoJa のキー番号 (ビット位置)
		public const int KEY_LEFT = 16;
		public const int KEY_UP = 17;
		public const int KEY_RIGHT = 18;
		public const int KEY_DOWN = 19;
		public const int KEY_SELECT = 20;
		public const int KEY_SOFT1 = 21;
		public const int KEY_SOFT2 = 22;
		public const int KEY_SOFT3 = 23;
		public const int KEY_SOFT4 = 24;

		private static Canvas instance_;
		private static readonly List<string> urls_ = new List<string>();

		private readonly object lock_ = new object();
		private int held_;			// ホストが押し続けているキー
		private int clicked_;		// 次のフレームで1フレームだけ押すキー
		private int prev_;			// 前のフレームでホストが押していたキー
		private int state_;			// このフレームで押されているキー
		private int pulse_;			// このフレームで押されたキー
		private int repeat_;		// このフレームのリピート
		private readonly int[] holdFrames_ = new int[32];
		private int repeatInterval_ = 10;
		private int doubleInterval_ = 4;
		private readonly string[] softLabels_ = new string[4];
		private readonly List<string> backLabels_ = new List<string>() { "戻る", "Back" };

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		/// <summary>
		/// Held this frame (key bits, e.g. 1 &lt;&lt; 20).
		/// </summary>
		public bool CheckKeyState(int keys)
		{
			return (state_ & keys) != 0;
		}

		/// <summary>
		/// Pressed this frame.
		/// </summary>
		public bool CheckKeyPulse(int keys)
		{
			return (pulse_ & keys) != 0;
		}

		/// <summary>
		/// Pressed this frame, or held long enough to repeat: first after the repeat interval,
		/// then every double interval.
		/// </summary>
		public bool CheckKeyRepeat(int keys)
		{
			return ((pulse_ | repeat_) & keys) != 0;
		}

		public int GetKeypadState()
		{
			return state_;
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		/// <summary>
		/// Presses keys for this frame, as a tap on a key does.
		/// </summary>
		public void KeyClick(int keys)
		{
			state_ |= keys;
			pulse_ |= keys;
		}

		/// <summary>
		/// Takes the keys pressed so far as handled: no pulse or repeat until pressed again.
		/// </summary>
		public void DecideKeyState()
		{
			pulse_ = 0;
			repeat_ = 0;
			for (int k = 0; k < 32; k++)
			{
				if ((state_ & (1 << k)) != 0)
				{
					holdFrames_[k] = int.MinValue / 2;
				}
			}
		}

		public void SetSoftLabel(string left, string right, string soft3 = null, string soft4 = null)
		{
			softLabels_[0] = left;
			softLabels_[1] = right;
			softLabels_[2] = soft3;
			softLabels_[3] = soft4;
		}

		/// <summary>
		/// Soft label i (0 = soft1/left, 1 = soft2/right, 2, 3); null when none.
		/// </summary>
		public string GetSoftLabel(int i)
		{
			return softLabels_[i];
		}

		/// <summary>
		/// A soft key showing this label is pressed by the back key.
		/// </summary>
		public void RegistBackSoftLabel(string label)
		{
			if (!backLabels_.Contains(label))
			{
				backLabels_.Add(label);
			}
		}

		/// <summary>
		/// Presses the soft key that shows a back label; false when none does.
		/// </summary>
		public bool ClickBackSoftKey()
		{
			for (int i = softLabels_.Length - 1; i >= 0; i--)
			{
				if (softLabels_[i] != null && backLabels_.Contains(softLabels_[i]))
				{
					KeyClick(1 << (KEY_SOFT1 + i));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Opens url in the browser: kept for the host to print.
		/// </summary>
		public static void OpenBrowser(string url)
		{
			lock (urls_)
			{
				urls_.Add(url);
			}
		}

		/// <summary>
		/// URLs opened so far, oldest first.
		/// </summary>
		public static string[] GetOpenedUrls()
		{
			lock (urls_)
			{
				return urls_.ToArray();
			}
		}

		// ---- host/test side ----

		/// <summary>
		/// Presses key (bit number, e.g. 20 = select) for the next frame only.
		/// </summary>
		public void Press(int key)
		{
			lock (lock_)
			{
				clicked_ |= 1 << key;
			}
		}

		/// <summary>
		/// Holds key down from the next frame until Release.
		/// </summary>
		public void Hold(int key)
		{
			lock (lock_)
			{
				held_ |= 1 << key;
			}
		}

		public void Release(int key)
		{
			lock (lock_)
			{
				held_ &= ~(1 << key);
			}
		}

		/// <summary>
		/// Called by the frame before the forms update: works out this frame's key state.
		/// </summary>
		internal void BeginFrame()
		{
			int now;
			int clicked;
			lock (lock_)
			{
				now = held_ | clicked_;
				clicked = clicked_;
				clicked_ = 0;
			}
			pulse_ = 0;
			repeat_ = 0;
			for (int k = 0; k < 32; k++)
			{
				int bit = 1 << k;
				if ((now & bit) == 0)
				{
					holdFrames_[k] = 0;
					continue;
				}
				if ((prev_ & bit) == 0 || (clicked & bit) != 0)
				{
					holdFrames_[k] = 0;
					pulse_ |= bit;
					continue;
				}
				int n = ++holdFrames_[k];
				if (n >= repeatInterval_ && (n - repeatInterval_) % System.Math.Max(1, doubleInterval_) == 0)
				{
					repeat_ |= bit;
				}
			}
			prev_ = now;
			state_ = now;
		}
	}
}
