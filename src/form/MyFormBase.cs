/*
 * Base class for the game's forms. Init pulls the shared app, data, canvas, form manager, view and
 * pad singletons into fields that later calls use. Update and Draw keep wrapping frame counters.
 * Static helpers format numbers and money and localise text. Touch areas are gathered in
 * touchList_ and handed to GameView by AttachTouchList. Touch values pack a type in the upper 16
 * bits, and GetTouchValue and SetTouchValue read it back with a mask.
 */
namespace form
{
	public class MyFormBase : bririlin.unity.form.FormBase , bririlin.unity.surface.TouchValueAccessor
	{
		/// <summary>
		/// Holds nothing until a subclass sets it; Init fills canvas_, not this field.
		/// </summary>
		internal bririlin.unity.ui.Canvas gc_;
		internal bririlin.unity.ui.IApplication app_;
		internal main.AppData apdat_;
		internal bririlin.unity.ui.Canvas canvas_;
		internal FormManager formMan_;
		internal surface.GameView view_;
		internal surface.GamePad pad_;
		/// <summary>
		/// Counts Update calls; kept below int.MaxValue so the increment never overflows.
		/// </summary>
		internal int update_;
		internal int draw_;
		public resource.EventWindow dialog_;
		/// <summary>
		/// Set to -1 by Init, so -1 means no result has been chosen yet.
		/// </summary>
		public int result_;
		internal int loopCounter_;
		public static int WNDRET_TOP;
		internal int[] drawWindow_tmp;
		private bool InitFlag;
		/// <summary>
		/// Touch areas gathered since the last ResetTouchList, in the order they were added.
		/// </summary>
		private java.util.Vector<MyFormBase.sTouchPoint> touchList_ = new java.util.Vector<MyFormBase.sTouchPoint>();
		private int MyNum = -1;
		internal MyFormBase(int id): base(id)
		{
		}
		internal static int TITLE_HEIGHT = 16;
		/// <summary>
		/// WNDFLAG values are single bits, so they can be combined with | and tested with Check.
		/// </summary>
		public static int WNDFLAG_LEFT_ARW = 1;
		public static int WNDFLAG_RIGHT_ARW = 2;
		public static int WNDFLAG_BOX = 4;
		public static int WNDFLAG_NONE_ARW = 8;
		public static int WNDFLAG_NONE_WND = 16;
		public static int WNDFLAG_NONE = 32;
		public static int WNDRET_RIGHT = 1;
		public static int WNDRET_BOTTOM = 2;
		public static int WNDRET_LEFT = 3;
		public static int WNDRET_WIDTH = 4;
		public static int WNDRET_HEIGHT = 5;
		public static int WNDRET_BOX_TOP = 6;
		public static int WNDRET_BOX_RIGHT = 7;
		public static int WNDRET_BOX_BOTTOM = 8;
		public static int WNDRET_BOX_LEFT = 9;
		public static int WNDRET_BOX_WIDTH = 10;
		public static int WNDRET_BOX_HEIGHT = 11;
		public static int WNDRET_BOX_END = 12;
		/// <summary>
		/// Must run before any member that reads app_, apdat_, canvas_, formMan_, view_ or pad_,
		/// since those fields are filled only here.
		/// </summary>
		public override bool Init()
		{
			this.app_ = bririlin.unity.ui.IApplication.GetCurrentApp();
			this.apdat_ = main.AppData.GetInstance();
			this.canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			this.formMan_ = FormManager.GetInstance();
			this.view_ = surface.SurfaceManager.view_;
			this.pad_ = surface.SurfaceManager.gpad_;
			this.result_ = -1;
			this.canvas_.DecideKeyState();
			// The view is taken off TouchEffectManager here and again in Finish.
			surface.TouchEffectManager.GetInstance().RemoveSurface(this.view_);
			return true;
		}
		public override bool Update()
		{
			// At int.MaxValue - 1 the sum is int.MaxValue, which the modulo turns into 0, so the
			// counter wraps instead of overflowing.
			this.update_ = (this.update_ + 1) % (2147483647);
			return true;
		}
		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			this.draw_ = (this.draw_ + 1) % (2147483647);
		}
		public override bool Resume()
		{
			return true;
		}
		public override bool Finish()
		{
			surface.TouchEffectManager.GetInstance().RemoveSurface(this.view_);
			return true;
		}
		// 数値を '1,000,000' みたいに表示
		public static string Unit(long value, bool cs)
		{
			// check sign
			bool minus = value < 0;
			// cut sign
			string s = java.lang.JString.ValueOf(java.lang.JMath.Abs(value));
			if (cs)
			{
				string tmp = s;
				s = string.Empty;
				// copy commas
				int cnt = 0;
				for (int i = java.lang.StringEx.Length(tmp) - 1; i >= 0; i--)
				{
					// cnt counts digits already copied; a comma goes in after each third digit but
					// never in front of the last digit.
					if (cnt > 0 && cnt % 3 == 0)
					{
						s = ',' + "" + s;
					}
					s = java.lang.StringEx.CharAt(tmp, i) + "" + s;
					cnt++;
				}
			}
			// add sign
			if (minus)
			{
				s = "-" + s;
			}
			return s;
		}
		internal static string Comma(long value)
		{
			return MyFormBase.Unit(value, true);
		}
		internal static string Format(string str, int len)
		{
			return bririlin.unity.util.StringUtil.FormatString(str, len);
		}
		internal static string Format(string str, int len, char padding)
		{
			return bririlin.unity.util.StringUtil.FormatString(str, len, padding);
		}
		internal static string Format(int v, int len)
		{
			return bririlin.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
		}
		internal static string Format(int v, int len, char padding)
		{
			return bririlin.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
		}
		internal static string Format(long v, int len)
		{
			return bririlin.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
		}
		internal static string Format(long v, int len, char padding)
		{
			return bririlin.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
		}
		public static string Replace(string text, string arg)
		{
			return bririlin.unity.util.StringUtil.Replace(text, arg);
		}
		public static string Replace(string text, string oldStr, string newStr)
		{
			return bririlin.unity.util.StringUtil.Replace(text, oldStr, newStr);
		}
		internal bool Active()
		{
			FormManager fmman = FormManager.GetInstance();
			// True only when this form is the top form and the application has focus.
			return this == fmman.GetTopForm() && app_.Focus();
		}
		internal bool Check(int flag, int bit)
		{
			return ((flag & bit) != 0);
		}
		internal static bool Jp()
		{
			return bririlin.unity.util.Language.Japanese();
		}
		internal static bool En()
		{
			return bririlin.unity.util.Language.English();
		}
		public string FixedNumber(int value)
		{
			// Treats value as hundredths, so 1234 gives "12.34" and 5 gives "0.05", with the
			// fraction padded to two digits through Format.
			return (value / 100) + "" + "." + "" + MyFormBase.Format(value % 100, 2, '0');
		}
		public override int GetTouchValue(int type, int index)
		{
			if (type == 0 && index == 0)
			{
				return 0;
			}
			// Keeps only the upper 16 bits, the type part that Tv packs. For example, 0x00010003
			// becomes 0x00010000.
			type = (int)(type & 4294901760L);
			switch (type)
			{
				case 65536:// 0x00010000
					break;

				default:
					// Unknown types throw only when Config.PRINT is set; otherwise they fall
					// through and return 0.
					if (bririlin.common.cfg.Config.PRINT)
					{
						throw new System.ArgumentException("getTouchValue() : not found value type (" + type + ")");
					}
					break;
			}
			return 0;
		}
		public override void SetTouchValue(int type, int value)
		{
			bririlin.unity.ui.SoundPlayer sndPlayer = bririlin.unity.ui.SoundPlayer.GetInstance();
			if (type == 0 && value == 0)
			{
				return;
			}
			type = (int)(type & 4294901760L);
			switch (type)
			{
				case 65536:// 0x00010000
					// The value is a bit index. Value 2 sends the key mask 4 to KeyClick.
					this.canvas_.KeyClick(1 << value);
					break;

				default:
					break;

			}
		}
		public virtual bool OnTouchEvent(bririlin.unity.surface.TouchEvent e)
		{
			return true;
		}
		public virtual void SetSoftLabel(int left, int right, int soft3 = -1, int soft4 = -1)
		{
			// The indices select entries from AppData.softLabels_. The third and fourth labels are
			// passed as null when they are -1.
			this.SetSoftLabel(main.AppData.softLabels_[left], main.AppData.softLabels_[right], soft3 != -1 ? main.AppData.softLabels_[soft3] : null, soft4 != -1 ? main.AppData.softLabels_[soft4] : null);
		}
		public static string YEN(long value)
		{
			return MyFormBase.YEN(value, true);
		}
		public static string YEN(long value, bool comma)
		{
			return MyFormBase.YEN(MyFormBase.LT("币"), value, comma);
		}
		public static string YEN(string text, long value)
		{
			return MyFormBase.YEN(text, value, true);
		}
		public static string YEN(long value, string text)
		{
			return MyFormBase.YEN(text, value, true);
		}
		public static string YEN(long value, string text, bool comma)
		{
			return MyFormBase.YEN(text, value, comma);
		}
		/// <summary>
		/// The text "\\" is put in front of the number; any other text is appended after it. With
		/// the LT("億") unit, value is divided by 10000 before formatting, so 250000000 gives
		/// "25,000" followed by that text.
		/// </summary>
		public static string YEN(string text, long value, bool comma)
		{
			if (text.Equals("\\"))
			{
				return "\\" + (!comma ? java.lang.JString.ValueOf(value) : MyFormBase.Comma(value));
			}
			if (text.Equals(MyFormBase.LT("億")))
			{
				value /= 10000L;
			}
			return (!comma ? string.Empty + "" + java.lang.JString.ValueOf(value) : MyFormBase.Comma(value)) + "" + text;
		}
		public static string YENU(long value)
		{
			return MyFormBase.YENU(value, "币", false);
		}
		public static string YENU(long value, bool omit)
		{
			return MyFormBase.YENU(value, "币", omit);
		}
		public static string YENU(long value, string text)
		{
			return MyFormBase.YENU(value, text, false);
		}
		/// <summary>
		/// Splits value into units of 100000000 and 10000 plus a remainder. Example: 123456789
		/// gives oku 1, man 2345 and remainder 6789. Once a higher part is present and omit is
		/// false, lower parts are padded to four digits even when they are zero. With omit true,
		/// zero lower parts are dropped, so 100000000 yields only the LT("&lt;0&gt;億") part with no
		/// text. A value of 0 still gives "0" followed by the text.
		/// </summary>
		public static string YENU(long value, string text, bool omit)
		{
			long oku = value / 100000000L;
			value %= 100000000L;
			long man = value / 10000L;
			value %= 10000L;
			string s = string.Empty;
			if (oku > 0)
			{
				s += MyFormBase.LT("<0>億", oku);
			}
			if (java.lang.StringEx.Length(s) > 0 && !omit)
			{
				s += MyFormBase.LT("<0>万", MyFormBase.Format(man, 4, '0'));
			}
			else if (man > 0)
			{
				s += MyFormBase.LT("<0>万", man);
			}
			if (java.lang.StringEx.Length(s) > 0 && !omit)
			{
				s = s + MyFormBase.Format(value, 4, '0') + text;
			}
			else if (value > 0 || java.lang.StringEx.Length(s) == 0)
			{
				s = s + value + text;
			}
			return s;
		}
		public static string UNI(string text, long value)
		{
			return MyFormBase.UNI(text, value, true);
		}
		public static string UNI(string text, long value, bool comma)
		{
			return (!comma ? java.lang.JString.ValueOf(value) : MyFormBase.Comma(value)) + text;
		}
		public static string LT(string text)
		{
			return system.BririlinText.LT(text);
		}
		public static string LT(string text, string arg)
		{
			return system.BririlinText.LT(text, arg);
		}
		public static string LT(string text, long arg)
		{
			return system.BririlinText.LT(text, arg);
		}
		public bririlin.unity.ui.TextFormat LF(string format)
		{
			return bririlin.unity.ui.TextFormat.Create(format);
		}
		//ループさせながらだんだんと文字の大きさを下げていき、指定した幅のボックスに収まって表示される文字フォーマットを返します。
		public bririlin.unity.ui.TextFormat LF(string format, bririlin.unity.ui.Graphics g, string text, int width)
		{
			if (bririlin.unity.util.Language.Japanese())
			{
				return null;
			}
			bririlin.unity.ui.Font font = g.GetFont(null);
			// 現在フォントを取得
			int size = font.GetHeight();
			// フォント高さを取得
			string style = string.Empty;
			// format フォーマットが指定されていれば、
			bririlin.unity.ui.TextFormat fmt;
			int idx;
			int end;
			if (format != null)
			{
				fmt = this.LF(format);
				if (font.StringWidth(fmt, text) <= width)
				{
					return fmt;
				}
				// When format names a size, the search starts one below it, since that size is
				// already known not to fit.
				if (fmt.GetFont() != -1)
				{
					size = fmt.GetFont() - 1;
				}
				// The style is whatever lies between the first and second commas of format; with
				// no second comma it runs to the end.
				idx = format.IndexOf(',');
				if (idx != -1)
				{
					idx++;
					end = format.IndexOf(',', idx);
					if (end == -1)
					{
						end = java.lang.StringEx.Length(format);
					}
					if (idx < end)
					{
						style = java.lang.StringEx.SubstringJ(format, idx, end);
					}
				}
			}
			// フォント高さではみ出すなら小さい高さのフォントを選択する
			bririlin.unity.ui.TextFormat tmp = null;
			// Tries sizes from largest to smallest and stops at the first that fits. If none fit,
			// the size-2 format is returned; if the starting size is already 1 or less, the result
			// is null.
			for (; size > 1; size--)
			{
				// The third field grows as the size shrinks: size 10 gives "+1" and size 6 gives
				// "+3".
				tmp = this.LF(size + "," + style + ",+" + (12 - size + 1) / 2);
				if (font.StringWidth(tmp, text) <= width)
				{
					// ちゃんとはみ出さなくなる最も大きいフォントを採用する
					break;
				}
			}
			return tmp;
		}
		public static int GetBoxHeaderY(int boxTop)
		{
			return boxTop - 16;
		}
		public static int GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 4;
		}
		public virtual int[] DrawCommand(bririlin.unity.ui.Graphics g, string str, int x, int y, bool active, bool cursor)
		{
			return this.DrawCommand(g, str, x, y, 0, active, 1, cursor);
		}
		public virtual int[] DrawCommand(bririlin.unity.ui.Graphics g, string str, int x, int y, int anchor, bool active, bool cursor)
		{
			return this.DrawCommand(g, str, x, y, anchor, active, 1, cursor);
		}
		public virtual int[] DrawCommand(bririlin.unity.ui.Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor)
		{
			return this.apdat_.DrawCommand(g, str, (float)(x), (float)(y), anchor, active, margin, cursor, (bririlin.unity.form.FormBase)(this), this.loopCounter_);
		}
		public int[] DrawCommand(bririlin.unity.ui.Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, int color)
		{
			return this.apdat_.DrawCommand(g, str, (float)(x), (float)(y), anchor, active, 0, cursor, (bririlin.unity.form.FormBase)(this), this.loopCounter_);
		}
		public virtual int[] DrawCommand(bririlin.unity.ui.Graphics g, string str, int x, int y, int w, int anchor, bool active, bool cursor)
		{
			return this.apdat_.DrawCommand(g, str, (float)(x), (float)(y), (float)(w), anchor, active, cursor, (bririlin.unity.form.FormBase)(this), this.loopCounter_);
		}
		public int Tv(int type, int value)
		{
			// & binds tighter than |, so this is type | (value & 0xFFFF). Tv(0x10000, 3) gives
			// 0x10003, and -1 gives 0x1FFFF because of the short cast.
			return type | (short)(value) & 65535;
		}
		public void GetLayoutMethod(out int width, out int height, out bririlin.unity.ui.Image.Format format, out bririlin.unity.ui.Image.Filter filterMode)
		{
			width = this.view_.GetGameWidth();
			height = this.view_.GetGameHeight();
			format = bririlin.unity.ui.Image.Format.ARGB32;
			filterMode = bririlin.unity.ui.Image.Filter.Point;
		}
		public int GetMyNum()
		{
			return MyNum;
		}
		public void SetMyNum(int i)
		{
			MyNum = i;
		}
		public bool GetInitFlag()
		{
			return InitFlag;
		}
		public void SetInitFlag(bool b)
		{
			InitFlag = b;
		}
		public struct sTouchPoint
		{
			public int id;
			public int x;
			public int y;
			public int w;
			public int h;
			public int val;
			public bririlin.unity.surface.TouchOption opt;
		}
		public void ResetTouchList()
		{
			touchList_.Clear();
		}
		/// <summary>
		/// Coordinates are stored as given. The Ex variants add the GraphicsEx draw offset, and the
		/// ExScale variant also scales by AppData.scale_.
		/// </summary>
		public void AddTouchList(int id, int x = 0, int y = 0, int w = 0, int h = 0, int val = 0, bririlin.unity.surface.TouchOption opt = null)
		{
			MyFormBase.sTouchPoint st;
			st = default(MyFormBase.sTouchPoint);
			st.id = id;
			st.x = x;
			st.y = y;
			st.w = w;
			st.h = h;
			st.val = val;
			st.opt = opt;
			touchList_.Add(st);
		}
		void _AddTouchListExScale(int id, int x = 0, int y = 0, int w = 0, int h = 0, int val = 0, bririlin.unity.surface.TouchOption opt = null)
		{
			int scale = this.apdat_.scale_;
			MyFormBase.sTouchPoint st;
			st = default(MyFormBase.sTouchPoint);
			st.id = id;
			// scale_ is a percentage, so with scale 150, x 10 becomes 15. Integer division
			// truncates.
			st.x = x * scale / 100;
			st.y = y * scale / 100;
			st.w = w * scale / 100;
			st.h = h * scale / 100;
			st.val = val;
			st.opt = opt;
			touchList_.Add(st);
		}
		public void AddTouchListExScale(int id, int x = 0, int y = 0, int w = 0, int h = 0, int val = 0, bririlin.unity.surface.TouchOption opt = null)
		{
			_AddTouchListExScale(id, x + mySystem.ui.GraphicsEx.getDrawOffsetPosX(), y + mySystem.ui.GraphicsEx.getDrawOffsetPosY(), w, h, val, opt);
		}
		public void AddTouchListEx(int id, int x = 0, int y = 0, int w = 0, int h = 0, int val = 0, bririlin.unity.surface.TouchOption opt = null)
		{
			AddTouchList(id, x + mySystem.ui.GraphicsEx.getDrawOffsetPosX(), y + mySystem.ui.GraphicsEx.getDrawOffsetPosY(), w, h, val, opt);
		}
		/// <summary>
		/// Does not clear touchList_, so unless ResetTouchList runs between calls, earlier entries
		/// are registered again.
		/// </summary>
		public void AttachTouchList(bririlin.unity.ui.Graphics g)
		{
			{
				MyFormBase.sTouchPoint st;
				for (int i = 0; i < touchList_.Size(); i++)
				{
					st = touchList_.ElementAt(i);
					// Entries with id 2 are registered by id alone, and their position, size and
					// value are ignored.
					if (st.id == 2)
					{
						surface.GameView.AddTouch(st.id);
					}
					else if (st.opt != null)
					{
						surface.GameView.AddTouch(g, st.id, st.x, st.y, st.w, st.h, st.val, st.opt);
					}
					else
					{
						surface.GameView.AddTouch(g, st.id, st.x, st.y, st.w, st.h, st.val);
					}
				}
			}
		}
	}
}
