// Stand-in for the framework's modal dialog: the host (or a test) chooses the button.
using System;

namespace bririlin.unity.ui
{
	public class Dialog
	{
		// 種類 (DoJa と同じ番号)
		public const int DIALOG_YESNO = 3;
		public const int DIALOG_YESNOCANCEL = 4;
		// ボタンの戻り値
		public const int BUTTON_OK = 1;
		public const int BUTTON_CANCEL = 2;
		public const int BUTTON_YES = 4;
		public const int BUTTON_NO = 8;

		/// <summary>
		/// Chooses the button of a shown dialog and returns its code (one of GetButtonCodes()).
		/// Installed by the host or a test; it may be called from any thread.
		/// </summary>
		public static Func<Dialog, int> Handler;

		private static volatile Dialog open_;

		private readonly int type_;
		private readonly string title_;
		private string text_ = string.Empty;
		private string[] buttons_;

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		/// <summary>
		/// Button labels, in the order of GetButtonCodes().
		/// </summary>
		public void SetButtons(string[] labels)
		{
			buttons_ = labels;
		}

		/// <summary>
		/// Shows the dialog until a button is chosen and returns that button's code: for a yes/no
		/// dialog BUTTON_YES (4) or BUTTON_NO (8), otherwise BUTTON_OK (1). Without a handler
		/// the dialog is printed and answered no/ok.
		/// </summary>
		public int Show()
		{
			open_ = this;
			try
			{
				if (Handler != null)
				{
					return Handler(this);
				}
				Console.WriteLine(ToString());
				return GetButtonCodes()[type_ == DIALOG_YESNO || type_ == DIALOG_YESNOCANCEL ? 1 : 0];
			}
			finally
			{
				open_ = null;
			}
		}

		/// <summary>
		/// The dialog being shown now, or null.
		/// </summary>
		public static Dialog GetOpenDialog()
		{
			return open_;
		}

		public string GetTitle()
		{
			return title_;
		}

		public string GetText()
		{
			return text_;
		}

		public int[] GetButtonCodes()
		{
			switch (type_)
			{
				case DIALOG_YESNO:
					return new int[] { BUTTON_YES, BUTTON_NO };
				case DIALOG_YESNOCANCEL:
					return new int[] { BUTTON_YES, BUTTON_NO, BUTTON_CANCEL };
				default:
					return new int[] { BUTTON_OK };
			}
		}

		public string[] GetButtonLabels()
		{
			int[] codes = GetButtonCodes();
			string[] labels = new string[codes.Length];
			for (int i = 0; i < codes.Length; i++)
			{
				if (buttons_ != null && i < buttons_.Length)
				{
					labels[i] = buttons_[i];
				}
				else
				{
					switch (codes[i])
					{
						case BUTTON_YES: labels[i] = util.Language.English() ? "Yes" : "はい"; break;
						case BUTTON_NO: labels[i] = util.Language.English() ? "No" : "いいえ"; break;
						case BUTTON_CANCEL: labels[i] = util.Language.English() ? "Cancel" : "キャンセル"; break;
						default: labels[i] = "OK"; break;
					}
				}
			}
			return labels;
		}

		/// <summary>
		/// "dialog [title] text" and the buttons with their codes, e.g. "(4)はい (8)いいえ".
		/// </summary>
		public override string ToString()
		{
			int[] codes = GetButtonCodes();
			string[] labels = GetButtonLabels();
			string s = "dialog [" + title_ + "] " + text_ + " ";
			for (int i = 0; i < codes.Length; i++)
			{
				s += " (" + codes[i] + ")" + labels[i];
			}
			return s;
		}
	}
}
