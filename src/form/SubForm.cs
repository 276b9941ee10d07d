using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using mySystem.ui;
using form;

namespace form
{
	public class SubForm : MyFormBase {
		public const int TYPE_TALK   = 0;
		public const int TYPE_DIALOG = 1;

		private int cursorPressCnt_;
		public bool untilActiveHide_;


		
		public int select_;
		private int select2_, select3_, select4_;
		public int type_;
		private int x_, y_;
		private string text_;
		private string[] selectButtons_;

		internal SubForm(int id) : base(id) {
		}

		public override bool Init() {
			base.Init();
			return true;
		}

		public override bool Update() {
			base.Update();
			return true;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
		}

		public override bool Resume() {
			base.Resume();
			return true;
		}

		public override bool Finish() {
			base.Finish();
			return true;
		}

		/// <summary>
		/// Sets up a dialog whose button labels come from a tab-separated string. An empty string
		/// gives a single default label, so a dialog always has at least one button. buttons must
		/// not be null, because Length is read before anything else.
		/// </summary>
		public void InitDialog(string text, string buttons) {
			x_		= 0;
			y_		= 0;
			select_	= 0;
			text_ = text;
			if(buttons.Length == 0) {
				buttons ="了解";
			}
			// Each tab-separated field becomes one button, in order. For example "A\tB" gives two
			// buttons, and select_ indexes into them.
			selectButtons_ = StringUtil.Split(buttons, "\t");
		}

		/// <summary>
		/// The form id is always 0 and the type is always TYPE_DIALOG. The defaults set by
		/// InitDialog are applied before the caller's overrides.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons) {
			SubForm f = new SubForm(0);
			f.type_ = TYPE_DIALOG;
			f.InitDialog(text, buttons);
			return f;
		}
		
		public static SubForm MakeDialog(String text) {
			SubForm f = MakeDialog(text, string.Empty);
			return f;
		}
		/// <summary>
		/// defaultSelect is assigned after InitDialog has reset select_ to 0, so the order of these
		/// calls matters. The value is not checked against the button count.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect) {
			SubForm f = MakeDialog(text, buttons);
			f.select_ = defaultSelect;
			return f;
		}
	}
}
