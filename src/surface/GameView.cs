/*
 * Reports the game's fixed 240 by 400 size and passes touch-area registration on to TouchManager.
 * The one-argument AddTouch covers the whole screen with the select key value, and the two shorter
 * overloads fill in null for the Graphics, the option or both. CheckFirstTouch looks only at how
 * many fingers touch the screen.
 */
using System;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface
{
	/// <summary>
	/// ゲーム画面のサーフェース
	/// </summary>
	public class GameView
	{
		public const int GAME_WIDTH = 240;
		public const int GAME_HEIGHT = 400;

		private static GameView instance_;

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return GAME_WIDTH;
		}

		public int GetGameHeight()
		{
			return GAME_HEIGHT;
		}

		/// <summary>
		/// 最初の指がタッチ領域 id に触れている最中か (この画面で聞くのは画面全体の領域だけなので、指が 1 本触れているか)
		/// </summary>
		public bool CheckFirstTouch(int id)
		{
			// The id is ignored, and two or more fingers give false just as no finger does.
			return UnityEngine.Input.touchCount == 1;
		}

		/// <summary>
		/// 画面全体のタッチを登録する（どこをタップしても決定キー）
		/// </summary>
		public static void AddTouch(int id)
		{
			AddTouch(null, id, 0, 0, GAME_WIDTH, GAME_HEIGHT, bririlin.unity.ui.Canvas.KEY_SELECT, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		/// <summary>
		/// タッチ領域を登録する
		/// </summary>
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			TouchManager.Add(g, id, x, y, w, h, value, opt, null);
		}
	}
}
