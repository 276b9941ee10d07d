/*
 * Draws the shared UI pieces: framed windows, white boxes, text commands with a highlight and a
 * pointer, cursor frames, animated fingers and arrows, digits taken from images, and full-screen
 * fills; it also queues popups. DrawWindow moves the global draw offset to the window's top-left
 * corner, so later drawing in that frame uses window coordinates until the caller resets the
 * offset. Both DrawCommand overloads work out the text's left edge and hit rectangle from the
 * anchor bits, pass them to DrawCommandRect, and return the rectangle for touch checks. The finger
 * and arrow helpers share one static counter, arrowAnime_, so every animated call in a frame
 * advances the same phase.
 */
using System;
using bririlin.unity.ui;
using mySystem.ui;
using resource;

namespace main
{
	// 描画、ウィンドウ
	public partial class AppData
	{
		// ウィンドウ枠の色 [mode] { 外枠, タイトル帯, 本体 }
		private static readonly int[][] windowColor_ = new int[][]
		{
			new int[] { Graphics.GetColorOfRGB(60, 100, 200), Graphics.GetColorOfRGB(107, 173, 214), Graphics.GetColorOfRGB(244, 244, 244) },
			new int[] { Graphics.GetColorOfRGB(101, 151, 19), Graphics.GetColorOfRGB(185, 236, 101), Graphics.GetColorOfRGB(249, 249, 249) },
			new int[] { Graphics.GetColorOfRGB(96, 128, 160), Graphics.GetColorOfRGB(160, 160, 160), Graphics.GetColorOfRGB(244, 244, 244) },
		};

		// 矢印・指のアニメカウンタ
		private static int arrowAnime_;

		/// <summary>
		/// ウィンドウの描画
		/// w x h の枠を 240x240 の中央に置き、その左上を描画オフセットにする
		/// （後の描画はウィンドウ内の座標。戻すのは呼び出し側）
		/// </summary>
		/// <param name="type">タイトルのアイコン（-1 なし）</param>
		/// <param name="title">タイトル</param>
		/// <param name="mode">枠の色</param>
		/// <param name="text">本文の行（null なし）</param>
		/// <param name="back">本体を塗る</param>
		/// <param name="close">右上に閉じる印</param>
		public static void DrawWindow(Graphics g, int type, string title, int w, int h, int mode, string[] text, bool back, bool close = false)
		{
			// The offset set here stays in effect after the method returns, and every rectangle
			// below uses (0, 0) as the window's top-left corner.
			int[] pos = GraphicsEx.GetAnchorPos(w, h, 0, 0, 240, 240, 2);
			GraphicsEx.SetOffsetPos(pos[0], pos[1]);

			// mode indexes the three-entry color table, so only 0 to 2 are valid; any other value
			// throws.
			int[] color = windowColor_[mode];
			if (back)
			{
				g.SetColor(color[2]);
				GraphicsEx.FillRectEx(g, 0, 0, w, h);
			}
			// The 20-pixel title band is painted after the body so it stays on top, and the
			// outline comes last so neither fill covers it.
			g.SetColor(color[1]);
			GraphicsEx.FillRectEx(g, 0, 0, w, 20);
			g.SetColor(color[0]);
			// The outline uses w - 1 by h - 1, the same convention DrawBox and DrawCurSor use.
			GraphicsEx.DrawRectEx(g, 0, 0, w - 1, h - 1);
			if (0 <= type)
			{
				// type selects a 19-pixel-wide cell from image 18 and draws it at (4, 2) inside
				// the title band; the 16-pixel height fits the 20-pixel band.
				GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(18), 4, 2, type * 19, 0, 19, 16);
			}
			if (close)
			{
				// Two diagonals form a 9 by 9 cross inset 5 pixels from the top-right corner.
				GraphicsEx.DrawLineEx(g, w - 14, 5, w - 5, 14);
				GraphicsEx.DrawLineEx(g, w - 14, 14, w - 5, 5);
			}

			// The color is reset to black so the outline color does not carry over to the title
			// and body text.
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			if (title != null)
			{
				GraphicsEx.DrawAnchorString(g, title, 0, 16, w, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			}
			if (text != null)
			{
				for (int i = 0; i < text.Length; i++)
				{
					// Body lines start 40 pixels down and step 16 pixels, so n lines reach about
					// 40 + 16n in window height.
					GraphicsEx.DrawStringEx(g, text[i], 12, 40 + i * 16, 1);
				}
			}
		}

		/// <summary>
		/// ウィンドウ内の白い枠
		/// </summary>
		public static void DrawBox(Graphics g, int x, int y, int w, int h)
		{
			g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
			GraphicsEx.FillRectEx(g, x, y, w, h);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
			GraphicsEx.DrawRectEx(g, x, y, w - 1, h - 1);
			// Leaves the color black so callers can draw text into the box right away.
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		}

		/// <summary>
		/// コマンド（文字列）の描画
		/// (x, y) は文字の基準点（anchor 1 左, 2 中央, 4 右、y は DrawStringEx と同じ）
		/// active は選択中の塗り、cursor は左の指、margin は枠の余白
		/// </summary>
		/// <returns>コマンドの矩形 { x, y, w, h }（タッチ領域用）</returns>
		public int[] DrawCommand(Graphics g, string str, float x, float y, int anchor, bool active, int margin, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			// The width comes from the current font, so set the font before calling.
			int sw = g.GetFont().StringWidth(str);
			int left = (int)x;
			// Bit 2 centers the text and bit 4 right-aligns it. If both are set, bit 4 wins
			// because it is checked last; with neither, x is the left edge.
			if ((anchor & 2) != 0)
			{
				left = (int)x - sw / 2;
			}
			if ((anchor & 4) != 0)
			{
				left = (int)x - sw;
			}
			// The rect's top is the text y plus the font offset, widened by margin on every side:
			// a string 60 wide and 12 high with margin 2 gives a 64 by 16 rect starting 2 pixels
			// left of the text.
			int[] rect = new int[] { left - margin, (int)y + GraphicsEx.GetFontOffset(g) - margin, sw + margin * 2, g.GetFont().GetHeight() + margin * 2 };
			DrawCommandRect(g, str, left, (int)y, rect, active, cursor, frame);
			return rect;
		}

		/// <summary>
		/// 幅 w の枠に収めるコマンドの描画（anchor は枠の置き方と枠内の文字の置き方）
		/// </summary>
		/// <returns>コマンドの矩形 { x, y, w, h }</returns>
		public int[] DrawCommand(Graphics g, string str, float x, float y, float w, int anchor, bool active, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			int sw = g.GetFont().StringWidth(str);
			// Here the rect always spans the given width w with one pixel of padding above and
			// below, whatever the string width; only its x follows the anchor.
			int[] rect = new int[] { (int)x, (int)y + GraphicsEx.GetFontOffset(g) - 1, (int)w, g.GetFont().GetHeight() + 2 };
			int left = (int)x;
			if ((anchor & 2) != 0)
			{
				// The box and the text are both placed by the anchor, so with anchor 2 the text
				// sits centered inside the centered box.
				rect[0] = (int)(x - w / 2);
				left = (int)x - sw / 2;
			}
			if ((anchor & 4) != 0)
			{
				rect[0] = (int)(x - w);
				left = (int)x - sw;
			}
			DrawCommandRect(g, str, left, (int)y, rect, active, cursor, frame);
			return rect;
		}

		private static void DrawCommandRect(Graphics g, string str, int x, int y, int[] rect, bool active, bool cursor, int frame)
		{
			// The caller's color is saved across the highlight fill so the text is still drawn in
			// that color.
			int color = g.GetColor();
			if (active)
			{
				g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
				GraphicsEx.FillRectEx(g, rect[0], rect[1], rect[2], rect[3]);
			}
			g.SetColor(color);
			GraphicsEx.DrawStringEx(g, str, x, y, 1);
			if (cursor)
			{
				// The finger sits 17 pixels left of the rect, centered on the 10-pixel sprite
				// height, and shifts by one pixel every 6 frames of the caller's frame count:
				// frames 0 to 5 give offset 0, frames 6 to 11 give offset 1.
				GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(1), rect[0] - 17 + frame / 6 % 2, rect[1] + (rect[3] - 10) / 2, 51, 21, 16, 10);
			}
		}

		/// <summary>
		/// カーソル枠（active は塗り、border は枠の太さ）
		/// </summary>
		public static void DrawCurSor(Graphics g, int x, int y, int w, int h, bool active, int border)
		{
			if (active)
			{
				g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
				GraphicsEx.FillRectEx(g, x, y, w, h);
			}
			g.SetColor(active ? GraphicsEx.DEFAULT_COLOR_RED : GraphicsEx.DEFAULT_COLOR_GRAY);
			for (int i = 0; i < border; i++)
			{
				// Each pass draws a rectangle inset one more pixel, so border 3 gives a
				// three-pixel edge growing inward, and border 0 draws no edge.
				GraphicsEx.DrawRectEx(g, x + i, y + i, w - 1 - i * 2, h - 1 - i * 2);
			}
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		}

		/// <summary>
		/// (x, y) を指す指（type 2: 左から右向き、ほかは右から左向き）。active なら動く
		/// </summary>
		public static void DrawFingerSelectArrow(Graphics g, int type, bool active, int x, int y)
		{
			int move = 0;
			if (active)
			{
				// The counter wraps at 100000 to stay bounded. Every animated call advances it, so
				// two animated fingers in one frame each step it.
				arrowAnime_ = (arrowAnime_ + 1) % 100000;
				// Alternates between 0 and 2 pixels every 6 calls: counter values 0 to 5 give 0,
				// values 6 to 11 give 2.
				move = arrowAnime_ / 6 % 2 * 2;
			}
			if (type == 2)
			{
				// Type 2 draws the sprite to the left of x so its tip reaches the point, and it
				// moves further left as it animates. Other types draw from x to the right using
				// the source at y 31.
				GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(1), x - 16 - move, y - 5, 51, 21, 16, 10);
			}
			else
			{
				GraphicsEx.DrawImageEx(g, GetInstance().commonImg.GetImg(1), x + move, y - 5, 51, 31, 16, 10);
			}
		}

		/// <summary>
		/// ページ送りの矢印（dir 2: x と x + space に左右、4: x に下向き）。type 1 は動く
		/// </summary>
		public static void DrawMoveArrow(Graphics g, int type, int dir, int x, int y, int space)
		{
			int move = 0;
			if (type == 1)
			{
				arrowAnime_ = (arrowAnime_ + 1) % 100000;
				// Alternates between 0 and 1 pixel every 8 calls.
				move = arrowAnime_ / 8 % 2;
			}
			Image img = GetInstance().commonImg.GetImg(1);
			if (dir == 2)
			{
				// The left arrow moves left and the right arrow moves right, so on alternate
				// phases the pair spreads apart by 2 pixels.
				GraphicsEx.DrawImageEx(g, img, x - move, y, 12, 34, 11, 18);
				GraphicsEx.DrawImageEx(g, img, x + space + move, y, 23, 34, 11, 18);
			}
			// A dir value other than 2 or 4 draws nothing.
			if (dir == 4)
			{
				GraphicsEx.DrawImageEx(g, img, x, y + move, 1, 34, 11, 18);
			}
		}

		/// <summary>
		/// 矩形 { x, y, w, h } を指す指（type 2: 左側、3: 右側）
		/// </summary>
		public static void DrawRectFinger(Graphics g, bool active, int[] rect, int type)
		{
			// An inactive finger draws nothing and does not advance the shared counter.
			if (!active)
			{
				return;
			}
			if (type == 2)
			{
				// Type 2 points at the rect's left edge. Every other type is passed through and
				// aims at the right edge. Both aim at the vertical center.
				DrawFingerSelectArrow(g, 2, true, rect[0], rect[1] + rect[3] / 2);
			}
			else
			{
				DrawFingerSelectArrow(g, type, true, rect[0] + rect[2], rect[1] + rect[3] / 2);
			}
		}

		/// <summary>
		/// 数字画像の描画。img の高さ v の行に w x h の数字 0-9 と ':'（10 番目）が並ぶ（'-' などは空ける）
		/// </summary>
		/// <param name="type">並べ方（1: 横）</param>
		/// <param name="space">数字の間隔</param>
		/// <param name="anchor">x の基準（1 左, 2 中央, 4 右）</param>
		/// <returns>描画した幅</returns>
		public static int DrawNumImage(Graphics g, Image img, string num, int x, int y, int type, int v, int w, int h, int space, int anchor)
		{
			return DrawNumAnimeImage(g, img, num, x, y, type, v, w, h, space, anchor, null, 0);
		}

		/// <summary>
		/// 跳ねる数字画像の描画。i 桁目は anime[frame - i] だけ上にずれる（範囲外は 0）
		/// </summary>
		/// <returns>描画した幅</returns>
		public static int DrawNumAnimeImage(Graphics g, Image img, string num, int x, int y, int type, int v, int w, int h, int space, int anchor, int[] anime, int frame)
		{
			// The width counts every character, including skipped ones: "-12" with w 8 and space 1
			// gives 3 * 9 - 1 = 26, and the '-' leaves a gap.
			int width = num.Length * (w + space) - space;
			int left = x;
			if ((anchor & 2) != 0)
			{
				left = x - width / 2;
			}
			if ((anchor & 4) != 0)
			{
				left = x - width;
			}
			for (int i = 0; i < num.Length; i++)
			{
				// 数字と ':' のほか (負の数の '-') は描かない
				if (num[i] < '0' || ':' < num[i])
				{
					continue;
				}
				int jump = 0;
				// Digit i bounces with the animation table delayed by i frames. With frame 2,
				// digit 0 uses anime[2], digit 2 uses anime[0], and later digits stay flat.
				if (anime != null && 0 <= frame - i && frame - i < anime.Length)
				{
					jump = anime[frame - i];
				}
				// The source x is (character - '0') * w, so each symbol's cell follows its
				// character code, and ':' comes right after '9'.
				GraphicsEx.DrawImageEx(g, img, left + i * (w + space), y - jump, (num[i] - '0') * w, v, w, h);
			}
			return width;
		}

		/// <summary>
		/// 画面全体を塗る（クリップを外す）。alpha は下の絵の残る明るさ 0-255（255 で塗らない、0 で塗りつぶし）
		/// </summary>
		public void FillScreen(Graphics g, int color, int alpha)
		{
			// Clears the clip first so the whole screen is covered, then inverts alpha because
			// FillScreen2 takes the fill's own opacity: alpha 64 here passes 191.
			GraphicsEx.ClearClipEx(g);
			FillScreen2(g, color, 255 - alpha);
		}

		/// <summary>
		/// 画面全体を塗る（今のクリップの中だけ）。alpha 0-255
		/// </summary>
		public void FillScreen2(Graphics g, int color, int alpha)
		{
			int old = g.GetColor();
			// Puts alpha in the top byte of an ARGB color. The RGB is masked to 24 bits, so any
			// alpha already in color is replaced; values above 255 do not fit the byte.
			g.SetColor((color & 0xffffff) | (alpha << 24));
			// Subtracting the origin starts the fill at the screen's top-left under any
			// translation; the size is the game view's size.
			g.FillRect(-g.GetOriginX(), -g.GetOriginY(), surface.GameView.GetInstance().GetGameWidth(), surface.GameView.GetInstance().GetGameHeight());
			g.SetColor(old);
		}

		/// <summary>
		/// ポップアップメッセージを順番待ちに入れる（GameScene が先頭から出す）
		/// </summary>
		public void AddPopup(EventWindow window)
		{
			// Only appends to the queue. LoadSaveData replaces the queue with a new, empty vector.
			popUpMessasge.AddElement(window);
		}
	}
}
