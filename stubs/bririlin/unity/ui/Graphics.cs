// Stand-in for the framework's renderer: draws nothing, keeps the drawing state and a trace of what a frame drew.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Graphics
	{
		/// <summary>
		/// One drawing call of a frame, in screen coordinates (origin applied).
		/// kind: "string", "image", "fill", "rect", "line", "arc", "clear".
		/// </summary>
		public class Trace
		{
			public string kind;
			public string text;		// 文字列、画像なら画像名
			public int x, y, w, h;
			public int color;
			public int anchor;

			public override string ToString()
			{
				if (kind == "string")
				{
					return "string " + x + " " + y + " #" + color.ToString("x8") + " " + text;
				}
				if (kind == "image")
				{
					return "image " + x + " " + y + " " + w + "x" + h + " " + text;
				}
				return kind + " " + x + " " + y + " " + w + "x" + h + " #" + color.ToString("x8");
			}
		}

		private static volatile Graphics last_;
		private static bool autoTextLayout_;

		private readonly List<Trace> trace_;
		private int color_ = GetColorOfRGB(0, 0, 0);
		private Font font_ = new Font(Font.DEFAULT_SIZE);
		private int originX_, originY_;
		private int[] clip_;					// SetClip の矩形 (x, y, w, h)
		private bool clipEnable_;
		private readonly List<int[]> clips_ = new List<int[]>();	// ClipRect の積み重ね
		private int[] imageClip_;
		private readonly List<Matrix> matrices_ = new List<Matrix>();
		private int[] renderMode_ = new int[] { 0, 255, 0 };

		public Graphics()
		{
			trace_ = new List<Trace>();
		}

		/// <summary>
		/// A Graphics that adds its drawing to parent's trace (an offscreen drawn in the frame).
		/// </summary>
		public Graphics(Graphics parent)
		{
			trace_ = parent.trace_;
		}

		// ---- trace (host/test side) ----

		/// <summary>
		/// The Graphics of the last frame drawn (null before the first).
		/// </summary>
		public static Graphics GetLastFrame()
		{
			return last_;
		}

		internal static void SetLastFrame(Graphics g)
		{
			last_ = g;
		}

		public List<Trace> GetTrace()
		{
			return trace_;
		}

		/// <summary>
		/// The strings drawn, in order.
		/// </summary>
		public List<string> GetStrings()
		{
			List<string> s = new List<string>();
			foreach (Trace t in trace_)
			{
				if (t.kind == "string")
				{
					s.Add(t.text);
				}
			}
			return s;
		}

		/// <summary>
		/// Back to the state a form starts drawing with (origin, clips, matrices, render mode).
		/// </summary>
		internal void Reset()
		{
			originX_ = 0;
			originY_ = 0;
			clip_ = null;
			clipEnable_ = false;
			clips_.Clear();
			imageClip_ = null;
			matrices_.Clear();
			renderMode_ = new int[] { 0, 255, 0 };
		}

		// ---- colour, font ----

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return GetColorOfRGB(r, g, b, 255);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public int GetColor()
		{
			return color_;
		}

		public Font GetFont(TextFormat format = null)
		{
			if (format != null && format.GetFont() != -1)
			{
				return new Font(format.GetFont());
			}
			return font_;
		}

		public void SetFont(Font font)
		{
			font_ = font;
		}

		/// <summary>
		/// Whether text drawn from now on is laid out (shrunk to fit) automatically.
		/// </summary>
		public static void SetAutoTextLayout(bool auto)
		{
			autoTextLayout_ = auto;
		}

		/// <summary>
		/// Blending of what is drawn next: operator, source and destination weights.
		/// </summary>
		public void SetRenderMode(int op, int src, int dst)
		{
			renderMode_ = new int[] { op, src, dst };
		}

		public void SetRenderMode()
		{
			renderMode_ = new int[] { 0, 255, 0 };
		}

		// ---- origin, matrix, clip ----

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void PushMatrix(Matrix m)
		{
			matrices_.Add(m);
		}

		public void PopMatrix()
		{
			matrices_.RemoveAt(matrices_.Count - 1);
		}

		public void SetClipEnable(bool enable)
		{
			clipEnable_ = enable;
		}

		public void SetClip(int x, int y, int w, int h)
		{
			clip_ = new int[] { x + originX_, y + originY_, w, h };
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		/// <summary>
		/// Pushes a clip rectangle, cut by the current one when intersect.
		/// </summary>
		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			int[] r = new int[] { (int)x + originX_, (int)y + originY_, (int)w, (int)h };
			if (intersect && clips_.Count > 0)
			{
				r = Intersect(r, clips_[clips_.Count - 1]);
			}
			clips_.Add(r);
		}

		public void PopClip()
		{
			clips_.RemoveAt(clips_.Count - 1);
		}

		public void SetImageClip(int x, int y, int w, int h)
		{
			imageClip_ = new int[] { x + originX_, y + originY_, w, h };
		}

		public void ClearImageClip()
		{
			imageClip_ = null;
		}

		// ---- drawing ----

		public void ClearRect(float x, float y, float w, float h)
		{
			Add("clear", null, x, y, w, h);
		}

		public void FillRect(float x, float y, float w, float h)
		{
			Add("fill", null, x, y, w, h);
		}

		public void DrawRect(float x, float y, float w, float h)
		{
			Add("rect", null, x, y, w, h);
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
			Add("line", null, x1, y1, x2 - x1, y2 - y1);
		}

		public void DrawArc(float x, float y, float w, float h, int start, int angle, float width)
		{
			Add("arc", null, x, y, w, h);
		}

		public void DrawString(string text, float x, float y, int anchor = 0)
		{
			AddString(text, x, y, anchor, font_.GetSize());
		}

		/// <summary>
		/// DrawString for text already laid out (no automatic layout).
		/// </summary>
		public void DrawString2(string text, float x, float y, int anchor = 0)
		{
			AddString(text, x, y, anchor, font_.GetSize());
		}

		/// <summary>
		/// Text in the current colour with a border of borderColor.
		/// </summary>
		public void DrawStringBold(string text, float x, float y, int borderColor, int anchor)
		{
			AddString(text, x, y, anchor, font_.GetSize());
		}

		public void DrawStringBold(TextFormat format, string text, float x, float y, int borderColor, int anchor)
		{
			AddString(text, x, y, anchor, GetFont(format).GetSize());
		}

		public void DrawImage(Image img, float x, float y)
		{
			DrawImage(img, x, y, 0, 0, img.GetWidth(), img.GetHeight());
		}

		/// <summary>
		/// Draws the part (sx, sy, w, h) of img at (x, y).
		/// </summary>
		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h)
		{
			AddImage(img, x, y, w, h);
		}

		/// <summary>
		/// Draws the part (sx, sy, sw, sh) of img stretched to (x, y, w, h).
		/// </summary>
		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh)
		{
			AddImage(img, x, y, w, h);
		}

		private void AddImage(Image img, float x, float y, float w, float h)
		{
			if (img == null)
			{
				return;
			}
			Offscreen.MarkShown(img);
			Trace t = Make("image", img.GetName(), x, y, w, h);
			if (Visible(t, true))
			{
				lock (trace_)
				{
					trace_.Add(t);
				}
			}
		}

		private void AddString(string text, float x, float y, int anchor, int size)
		{
			if (text == null)
			{
				return;
			}
			Trace t = Make("string", text, x, y, Font.StringWidth(text, size), size);
			t.anchor = anchor;
			// 位置が基準点によってずれても見落とさないよう幅の分だけ左にも広げて判定する
			Trace box = Make("string", text, x - t.w, y, t.w * 2, size);
			if (Visible(box, false))
			{
				lock (trace_)
				{
					trace_.Add(t);
				}
			}
		}

		private void Add(string kind, string text, float x, float y, float w, float h)
		{
			Trace t = Make(kind, text, x, y, w, h);
			if (Visible(t, false))
			{
				lock (trace_)
				{
					trace_.Add(t);
				}
			}
		}

		private Trace Make(string kind, string text, float x, float y, float w, float h)
		{
			Trace t = new Trace();
			t.kind = kind;
			t.text = text;
			t.x = (int)x + originX_;
			t.y = (int)y + originY_;
			t.w = (int)w;
			t.h = (int)h;
			t.color = color_;
			return t;
		}

		// クリップの外に出るものは残さない
		private bool Visible(Trace t, bool image)
		{
			int[] r = new int[] { System.Math.Min(t.x, t.x + t.w), System.Math.Min(t.y, t.y + t.h), System.Math.Max(1, System.Math.Abs(t.w)), System.Math.Max(1, System.Math.Abs(t.h)) };
			if (clipEnable_ && clip_ != null && Intersect(r, clip_)[2] <= 0)
			{
				return false;
			}
			if (clips_.Count > 0 && Intersect(r, clips_[clips_.Count - 1])[2] <= 0)
			{
				return false;
			}
			if (image && imageClip_ != null && Intersect(r, imageClip_)[2] <= 0)
			{
				return false;
			}
			return true;
		}

		private static int[] Intersect(int[] a, int[] b)
		{
			int x1 = System.Math.Max(a[0], b[0]);
			int y1 = System.Math.Max(a[1], b[1]);
			int x2 = System.Math.Min(a[0] + a[2], b[0] + b[2]);
			int y2 = System.Math.Min(a[1] + a[3], b[1] + b[3]);
			if (x2 <= x1 || y2 <= y1)
			{
				return new int[] { x1, y1, 0, 0 };
			}
			return new int[] { x1, y1, x2 - x1, y2 - y1 };
		}
	}
}
