/*
 * Draws a language toggle button and registers its touch area, then handles the click by flipping
 * between Japanese and English and calling the callback saved by the most recent DrawButton.
 * DrawButton must therefore run before a click can trigger the callback, and each redraw replaces
 * it.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;

namespace system.form
{
	/// <summary>
	/// 言語切り替えボタン (日本語と英語を切り替える)
	/// </summary>
	public static class LanguageForm
	{
		// ボタンのタッチID
		public const int TOUCH_ID = 0x4c41;

		private const int BUTTON_X = 176;
		private const int BUTTON_W = 60;
		private const int BUTTON_H = 22;

		// 切り替えた後に呼ぶ処理
		private static Action onChange_;

		/// <summary>
		/// 高さ y にボタンを描いてタッチ領域を置く。押されたら言語を切り替えて onChange を呼ぶ
		/// </summary>
		public static void DrawButton(Graphics g, Action onChange, int y)
		{
			// Stored statically, so only the last form that drew the button gets the callback.
			onChange_ = onChange;
			g.SetColor(Graphics.GetColorOfRGB(32, 32, 32));
			g.FillRect(BUTTON_X, y, BUTTON_W, BUTTON_H);
			g.SetColor(Graphics.GetColorOfRGB(240, 240, 240));
			// 切り替え先の言語の名前
			g.DrawString(Language.English() ? "日本語" : "English", BUTTON_X + 6, y + BUTTON_H - 4);
			// The value is 0, so the click is recognised by TOUCH_ID in OnTouchEvent and not by a
			// key value.
			surface.GameView.AddTouch(g, TOUCH_ID, BUTTON_X, y, BUTTON_W, BUTTON_H, 0);
		}

		/// <summary>
		/// ボタンのクリックなら言語を切り替えて false (イベントはここで終わり)、ほかは true
		/// </summary>
		public static bool OnTouchEvent(TouchEvent e)
		{
			// A click with no component, or on another area, is passed on untouched.
			if (e.type != TouchEvent.CLICK || e.component == null || e.component.id != TOUCH_ID)
			{
				return true;
			}
			// Any language other than English switches to English, and only English switches to
			// Japanese.
			Language.SetLanguage(Language.English() ? Language.JAPANESE : Language.ENGLISH);
			if (onChange_ != null)
			{
				onChange_();
			}
			return false;
		}
	}
}
