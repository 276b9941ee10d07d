// Stand-in for the framework's text-entry panel: the host (or a test) types the text or cancels.
using System;
using bririlin.unity.ui;

namespace kfw.panel
{
	public class MainPanel
	{
		private static volatile MainPanel open_;

		private readonly string title_;
		private readonly string text_;
		private readonly int maxLength_;
		private Action<string> callback_;

		/// <summary>
		/// title asks for the text; text is the text it starts with; maxLength the most
		/// characters it takes.
		/// </summary>
		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text;
			maxLength_ = maxLength;
		}

		/// <summary>
		/// Opens the panel; callback gets the text typed, or null when cancelled, on the frame
		/// thread.
		/// </summary>
		public void Show(Canvas canvas, Action<string> callback)
		{
			callback_ = callback;
			open_ = this;
		}

		/// <summary>
		/// The open panel, or null.
		/// </summary>
		public static MainPanel GetOpenPanel()
		{
			return open_;
		}

		/// <summary>
		/// Host/test: closes the panel with text (cut to the maximum length, counted in half-width
		/// units: a full-width character takes two); the callback runs at the start of the next frame.
		/// </summary>
		public void Complete(string text)
		{
			if (text != null)
			{
				int len = 0;
				int n = 0;
				for (; n < text.Length; n++)
				{
					len += bririlin.unity.ui.Font.CharWidth(text[n], 2);
					if (maxLength_ < len)
					{
						break;
					}
				}
				text = text.Substring(0, n);
			}
			Close(text);
		}

		/// <summary>
		/// Host/test: closes the panel without text (the callback gets null).
		/// </summary>
		public void Cancel()
		{
			Close(null);
		}

		private void Close(string text)
		{
			if (open_ == this)
			{
				open_ = null;
			}
			Action<string> callback = callback_;
			callback_ = null;
			if (callback != null)
			{
				IApplication.Post(delegate()
				{
					callback(text);
				});
			}
		}

		public override string ToString()
		{
			return "panel [" + title_ + "] " + text_ + " (max " + maxLength_ + ")";
		}
	}
}
