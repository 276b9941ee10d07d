/*
 * Lazily creates one shared instance whose only state is the public hide_ flag, which starts true.
 */
using System;

namespace surface
{
	/// <summary>
	/// 画面上のゲームパッド（デバッグ表示用）
	/// </summary>
	public class GamePad
	{
		public bool hide_ = true;

		private static GamePad instance_;

		public static GamePad GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GamePad();
			}
			return instance_;
		}
	}
}
