// Stand-in for the framework's text layout: wraps text to its width and types it out frame by frame.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private int width_;
		private int speed_;			// 1フレームに出す文字数の 1000 倍 (0 なら一度に全部)
		private int color_ = Graphics.GetColorOfRGB(0, 0, 0);
		private int anchor_;
		private int lineSpace_;
		private int fontSize_ = Font.DEFAULT_SIZE;
		private bool localizeFont_ = true;
		private string text_ = string.Empty;
		private List<string> lines_ = new List<string>();
		private int total_;			// 全文字数 (改行を除く)
		private int shown_;			// 表示済みの文字数の 1000 倍

		public void SetSize(float width, float height)
		{
			width_ = (int)width;
			Layout();
		}

		/// <summary>
		/// Characters typed per frame, times 1000 (1000 = one a frame); 0 shows the text at once.
		/// </summary>
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetAnchor(int anchor)
		{
			anchor_ = anchor;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetFontSize(int size)
		{
			fontSize_ = size;
			Layout();
		}

		public void SetLocalizeFontEnable(bool enable)
		{
			localizeFont_ = enable;
		}

		public void SetText(string text)
		{
			text_ = text ?? string.Empty;
			shown_ = 0;
			Layout();
		}

		/// <summary>
		/// One frame of typing.
		/// </summary>
		public void Frame()
		{
			if (speed_ <= 0)
			{
				Flush();
				return;
			}
			shown_ = System.Math.Min(total_ * 1000, shown_ + speed_);
		}

		/// <summary>
		/// Shows the whole text at once.
		/// </summary>
		public void Flush()
		{
			shown_ = total_ * 1000;
		}

		public bool IsEnd()
		{
			return speed_ <= 0 || shown_ >= total_ * 1000;
		}

		/// <summary>
		/// Height of the wrapped text.
		/// </summary>
		public int GetHeight()
		{
			return lines_.Count == 0 ? 0 : lines_.Count * fontSize_ + (lines_.Count - 1) * lineSpace_;
		}

		/// <summary>
		/// Draws the part typed so far with its top left at (x, y).
		/// </summary>
		public void Draw(Graphics g, float x, float y)
		{
			int left = IsEnd() ? total_ : shown_ / 1000;
			Draw(g, lines_, left, x, y, color_, fontSize_, lineSpace_, anchor_);
		}

		/// <summary>
		/// Draws text wrapped to (w, h) at once.
		/// </summary>
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int lineSpace, int anchor)
		{
			Draw(null, g, text, (int)x, (int)y, (int)w, (int)h, color, lineSpace, anchor);
		}

		public static void Draw(TextFormat format, Graphics g, string text, int x, int y, int w, int h, int color, int lineSpace, int anchor)
		{
			int size = g.GetFont(format).GetSize();
			List<string> lines = Wrap(text ?? string.Empty, w, size);
			int n = 0;
			foreach (string line in lines)
			{
				n += line.Length;
			}
			Draw(g, lines, n, x, y, color, size, lineSpace, anchor);
		}

		private static void Draw(Graphics g, List<string> lines, int chars, float x, float y, int color, int size, int lineSpace, int anchor)
		{
			int old = g.GetColor();
			Font oldFont = g.GetFont();
			g.SetColor(color);
			g.SetFont(new Font(size));
			for (int i = 0; i < lines.Count && chars > 0; i++)
			{
				string line = lines[i].Length <= chars ? lines[i] : lines[i].Substring(0, chars);
				chars -= line.Length;
				g.DrawString2(line, x, y + i * (size + lineSpace), anchor);
			}
			g.SetColor(old);
			g.SetFont(oldFont);
		}

		private void Layout()
		{
			lines_ = Wrap(text_, width_, fontSize_);
			total_ = 0;
			foreach (string line in lines_)
			{
				total_ += line.Length;
			}
		}

		/// <summary>
		/// Splits text at its line breaks and wherever a line would pass width.
		/// </summary>
		private static List<string> Wrap(string text, int width, int size)
		{
			List<string> lines = new List<string>();
			foreach (string para in text.Replace("\r", string.Empty).Split('\n'))
			{
				string line = string.Empty;
				int w = 0;
				foreach (char c in para)
				{
					int cw = Font.CharWidth(c, size);
					if (width > 0 && w + cw > width && line.Length > 0)
					{
						lines.Add(line);
						line = string.Empty;
						w = 0;
					}
					line += c;
					w += cw;
				}
				lines.Add(line);
			}
			return lines;
		}
	}
}
