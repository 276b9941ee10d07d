/*
 * A modal choice dialog. MakeDialog builds it from a text and a tab-separated string of button
 * labels. Update moves the highlighted button with wraparound; on the confirm key it stores that
 * index in result_ and pops the form. Draw stacks the text lines and then the buttons below them.
 */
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
			// 上下で選び、決定で閉じる (result_ は選んだボタンの番号)
			int n = selectButtons_.Length;
			// Adding n before the modulo keeps the index non-negative: with 3 buttons, moving back
			// from 0 gives (0-1+3)%3 = 2, and the second pulse key moves forward the same way.
			if (canvas_.CheckKeyPulse(131072)) { select_ = (select_ - 1 + n) % n; }
			if (canvas_.CheckKeyPulse(524288)) { select_ = (select_ + 1) % n; }
			if (canvas_.CheckKeyPulse(1048576)) { result_ = select_; return Pop(); }
			formMan_.DrawAllForms();
			return true;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			// 文とボタンを下のフォームの上に
			string[] lines = StringUtil.Split(text_, "\n");
			g.SetColor(255, 255, 255);
			for (int i = 0; i < lines.Length; i++) {
				g.DrawString(lines[i], x_ + 120, y_ + 100 + i * 16, 2);
			}
			for (int i = 0; i < selectButtons_.Length; i++) {
				// Buttons start 20 pixels below where the next text line would go and are spaced
				// 24 apart; with two text lines the first button sits at y_+152.
				DrawCommand(g, selectButtons_[i], x_ + 120, y_ + 120 + lines.Length * 16 + i * 24, 2, select_ == i, 5, false);
			}
		}

		public override bool Resume() {
			base.Resume();
			return true;
		}

		public override bool Finish() {
			base.Finish();
			return true;
		}

		public void InitDialog(string text, string buttons) {
			x_		= 0;
			y_		= 0;
			select_	= 0;
			text_ = text;
			// An empty label string is replaced by one default label, so the dialog always offers
			// a button to confirm.
			if(buttons.Length == 0) {
				buttons ="了解";
			}
			selectButtons_ = StringUtil.Split(buttons, "\t");
		}

		public static SubForm MakeDialog(string text, string buttons) {
			SubForm f = new SubForm(0);
			f.type_ = 1;
			f.InitDialog(text, buttons);
			return f;
		}
		
		public static SubForm MakeDialog(String text) {
			SubForm f = MakeDialog(text, string.Empty);
			return f;
		}
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect) {
			SubForm f = MakeDialog(text, buttons);
			f.select_ = defaultSelect;
			return f;
		}
	}
}
