/*
 * Counts frames toward an interval and records each time it is passed, with a flag that is true
 * only on the frame of a pass and a blink state that flips on every pass. Count is meant to be
 * called once per frame, and the other counting methods build on it. Save and Load keep only the
 * interval, time and pass count.
 */
using System;
using mySystem.io;

namespace mySystem.lib.counter
{
	/// <summary>
	/// フレームカウンタ
	/// Count() を呼ぶたびに時間が進み、interval を越えると一回経過（pass）する
	/// </summary>
	public class Counter
	{
		private int interval_;	// 経過までのフレーム数
		private int time_;		// 現在のフレーム数
		private int passCount_;	// 経過回数
		private bool flag_;		// 今回のカウントで経過したか
		private bool stop_;		// カウント停止中
		private bool blink_ = true;	// 点滅の表示状態 (経過ごとに切り替わる)

		public Counter(int interval)
		{
			interval_ = interval;
		}

		public void SetInterval(int interval)
		{
			interval_ = interval;
		}

		/// <summary>
		/// 1フレーム進める
		/// </summary>
		public void Count()
		{
			// flag_ is cleared first, so it also reads false on frames while stopped.
			flag_ = false;
			if (stop_)
			{
				return;
			}
			time_++;
			// A pass happens when time_ exceeds interval_, so interval 3 passes on every fourth
			// call: time goes 1, 2, 3, then 4 resets it to 0.
			if (interval_ < time_)
			{
				time_ = 0;
				passCount_++;
				flag_ = true;
			}
		}

		/// <summary>
		/// カウントして、経過回数が max を越えたら 0 に戻す
		/// </summary>
		public void CountTypePassCountLoop(bool reverse, int max)
		{
			Count();
			// With max 2 the pass count runs 0, 1, 2, and the next pass wraps it to 0.
			if (max < passCount_)
			{
				passCount_ = 0;
			}
		}

		/// <summary>
		/// カウントして、点滅の表示状態を返す (GetFlag もその状態になる)
		/// </summary>
		public bool BlinkCount()
		{
			Count();
			if (flag_)
			{
				blink_ = !blink_;
			}
			// After this, GetFlag reports the blink state rather than whether a pass happened.
			flag_ = blink_;
			return blink_;
		}

		public bool GetFlag()
		{
			return flag_;
		}

		public void SetFlag(bool flag)
		{
			flag_ = flag;
			blink_ = flag;
		}

		public int GetPassCount()
		{
			return passCount_;
		}

		public void SetPassCount(int count)
		{
			passCount_ = count;
		}

		public void ResetPassCount()
		{
			passCount_ = 0;
		}

		public void ResetNextTime()
		{
			time_ = 0;
		}

		public void Reset()
		{
			time_ = 0;
			passCount_ = 0;
			flag_ = false;
			blink_ = true;
		}

		public void StartCount()
		{
			stop_ = false;
		}

		public void StopCount()
		{
			stop_ = true;
		}

		public void Copy(Counter c)
		{
			interval_ = c.interval_;
			time_ = c.time_;
			passCount_ = c.passCount_;
			flag_ = c.flag_;
			stop_ = c.stop_;
			blink_ = c.blink_;
		}

		public void Save(java.io.DataOutputStream var_out)
		{
			MyConnection.WriteInt(var_out, interval_);
			MyConnection.WriteInt(var_out, time_);
			MyConnection.WriteInt(var_out, passCount_);
		}

		public static Counter Load(java.io.DataInputStream var_in)
		{
			// A loaded counter starts running with blink on and flag off, since those are not
			// saved.
			Counter c = new Counter(MyConnection.ReadInt(var_in));
			c.time_ = MyConnection.ReadInt(var_in);
			c.passCount_ = MyConnection.ReadInt(var_in);
			return c;
		}
	}
}
