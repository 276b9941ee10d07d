using System;
using bririlin.unity.ui;

namespace system.form
{
	public static class LanguageForm
	{
		public static void DrawButton(Graphics a0, Action a1, int a2)
		{
			throw new NotImplementedException();
		}

		public static bool OnTouchEvent(bririlin.unity.surface.TouchEvent a0)
		{
			throw new NotImplementedException();
		}

	}
}
