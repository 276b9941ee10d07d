using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.geom;
using mySystem.resource;
using objects;
using resource;
using script;

namespace main
{
	// 描画、ウィンドウ
	public partial class AppData
	{
		public static void DrawWindow(Graphics g, int type, string title, int w, int h, int mode, string[] text, bool back, bool close = false)
		{
			throw new NotImplementedException();
		}

		public static void DrawBox(Graphics g, int x, int y, int w, int h)
		{
			throw new NotImplementedException();
		}

		public int[] DrawCommand(Graphics g, string str, float x, float y, int anchor, bool active, int margin, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			throw new NotImplementedException();
		}

		public int[] DrawCommand(Graphics g, string str, float x, float y, float w, int anchor, bool active, bool cursor, bririlin.unity.form.FormBase form, int frame)
		{
			throw new NotImplementedException();
		}

		public static void DrawCurSor(Graphics g, int x, int y, int w, int h, bool active, int frame)
		{
			throw new NotImplementedException();
		}

		public static void DrawFingerSelectArrow(Graphics g, int type, bool active, int x, int y)
		{
			throw new NotImplementedException();
		}

		public static void DrawMoveArrow(Graphics g, int type, int dir, int x, int y, int space)
		{
			throw new NotImplementedException();
		}

		public static void DrawRectFinger(Graphics g, bool active, int[] rect, int type)
		{
			throw new NotImplementedException();
		}

		public static int DrawNumImage(Graphics g, Image img, string num, int x, int y, int anchor, int v, int w, int h, int space, int digits)
		{
			throw new NotImplementedException();
		}

		public static void DrawNumAnimeImage(Graphics g, Image img, string num, int x, int y, int anchor, int v, int w, int h, int space, int digits, int[] anime, int frame)
		{
			throw new NotImplementedException();
		}

		public void FillScreen(Graphics g, int color, int alpha)
		{
			throw new NotImplementedException();
		}

		public void FillScreen2(Graphics g, int color, int alpha)
		{
			throw new NotImplementedException();
		}

		public void AddPopup(EventWindow window)
		{
			throw new NotImplementedException();
		}
	}
}
