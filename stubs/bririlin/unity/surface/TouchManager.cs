// Stand-in for the framework's touch surface: the areas drawn each frame and the host's taps and drags on them.
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace bririlin.unity.surface
{
	public static class TouchManager
	{
		private class Area
		{
			public int id, x, y, w, h, value;
			public int ox, oy;	// 登録時の原点
			public TouchOption opt;
			public TouchValueAccessor owner;
		}

		private static List<Area> drawing_ = new List<Area>();
		private static List<Area> last_ = new List<Area>();
		private static readonly List<int[]> touches_ = new List<int[]>();	// { x1, y1, x2, y2 }

		/// <summary>
		/// Adds a touch area for this frame: (x, y) is moved by g's origin (g may be null);
		/// value is 0 (no value), a key number (1-31: the tap presses that key) or a packed
		/// type | value handed to the owner's SetTouchValue. owner null = the form being drawn.
		/// </summary>
		public static void Add(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt, TouchValueAccessor owner)
		{
			Area a = new Area();
			a.id = id;
			a.ox = g != null ? g.GetOriginX() : 0;
			a.oy = g != null ? g.GetOriginY() : 0;
			a.x = x + a.ox;
			a.y = y + a.oy;
			a.w = w;
			a.h = h;
			a.value = value;
			a.opt = opt;
			a.owner = owner;
			if (a.owner == null && FormManagerBase.GetManager() != null)
			{
				a.owner = FormManagerBase.GetManager().GetCurrentForm() as TouchValueAccessor;
			}
			if (opt != null)
			{
				int[] m = opt.GetMargin();
				a.x -= m[0];
				a.w += m[0] + m[1];
				a.y -= m[2];
				a.h += m[2] + m[3];
			}
			lock (touches_)
			{
				drawing_.Add(a);
			}
		}

		/// <summary>
		/// Host/test: a tap at (x, y), acted on at the start of the next frame.
		/// </summary>
		public static void Tap(int x, int y)
		{
			Drag(x, y, x, y);
		}

		/// <summary>
		/// Host/test: a drag from (x1, y1) to (x2, y2), acted on at the start of the next frame.
		/// </summary>
		public static void Drag(int x1, int y1, int x2, int y2)
		{
			lock (touches_)
			{
				touches_.Add(new int[] { x1, y1, x2, y2 });
			}
		}

		/// <summary>
		/// Host/test: a two-finger pinch at (x, y) that spreads the fingers by amount (a negative
		/// amount closes them), acted on at the start of the next frame.
		/// </summary>
		public static void Pinch(int x, int y, int amount)
		{
			lock (touches_)
			{
				touches_.Add(new int[] { x, y, x, y, amount });
			}
		}

		/// <summary>
		/// The areas of the last drawn frame as "id x y w h value" lines.
		/// </summary>
		public static string[] GetAreas()
		{
			lock (touches_)
			{
				string[] s = new string[last_.Count];
				for (int i = 0; i < s.Length; i++)
				{
					Area a = last_[i];
					s[i] = a.id + " " + a.x + " " + a.y + " " + a.w + " " + a.h + " " + a.value;
				}
				return s;
			}
		}

		internal static void BeginFrame(FormBase top)
		{
			List<int[]> touches;
			lock (touches_)
			{
				touches = new List<int[]>(touches_);
				touches_.Clear();
			}
			UnityEngine.Input.touchCount = touches.Exists(t => t.Length > 4) ? 2 : (touches.Count > 0 ? 1 : 0);
			foreach (int[] t in touches)
			{
				Act(t, top as TouchValueAccessor);
			}
		}

		/// <summary>
		/// Drops the areas drawn so far, so nothing can be hit until they are drawn again.
		/// </summary>
		public static void Clear()
		{
			lock (touches_)
			{
				last_ = new List<Area>();
				drawing_ = new List<Area>();
			}
		}

		internal static void EndFrame()
		{
			lock (touches_)
			{
				last_ = drawing_;
				drawing_ = new List<Area>();
			}
		}

		/// <summary>
		/// The areas under (x, y), the last added first.
		/// </summary>
		private static List<Area> Under(int x, int y)
		{
			List<Area> under = new List<Area>();
			lock (touches_)
			{
				for (int i = last_.Count - 1; i >= 0; i--)
				{
					Area a = last_[i];
					if (a.w > 0 && a.h > 0 && a.x <= x && x < a.x + a.w && a.y <= y && y < a.y + a.h)
					{
						under.Add(a);
					}
				}
			}
			return under;
		}

		private static bool PassesOn(Area a)
		{
			return a.opt != null && (a.opt.GetFlags() & 8) != 0;
		}

		/// <summary>
		/// An item not selected yet: a plain packed value (not a key) that differs from the owner's.
		/// </summary>
		private static bool Unselected(Area a)
		{
			int type = a.value & ~0xFFFF;
			bool plain = a.opt == null || (a.opt.GetDrag() == null && a.opt.GetScroll() == null && a.opt.GetExtendValues().Length == 0);
			return type != 0 && type != 0x10000 && plain && a.owner != null && a.owner.GetTouchValue(a.value, 0) != (short)(a.value & 0xFFFF);
		}

		private static void Act(int[] t, TouchValueAccessor top)
		{
			// 上の (後から足した) 領域が取る。ただしまだ選ばれていない項目はその上の領域より先に取る
			// (まず選び、もう一度で決める)。フラグ 8 の領域は下の領域に譲り、値があればその値だけ受ける
			List<Area> under = Under(t[0], t[1]);
			Area a = under.Find(u => !PassesOn(u) && Unselected(u)) ?? under.Find(u => !PassesOn(u));
			if (a == null && under.Count > 0)
			{
				a = under[0];
			}
			if (t.Length == 4)
			{
				for (int i = under.Count - 1; i >= 0; i--)
				{
					Area p = under[i];
					if (p != a && PassesOn(p) && (p.value & ~0xFFFF) != 0 && p.owner != null)
					{
						p.owner.SetTouchValue(p.value, (short)(p.value & 0xFFFF));
					}
				}
			}
			TouchEvent.Component c = a != null ? new TouchEvent.Component(a.id, a.value) : new TouchEvent.Component(-1, 0);
			TouchValueAccessor owner = a != null && a.owner != null ? a.owner : top;
			bool drag = t[0] != t[2] || t[1] != t[3];
			if (owner != null)
			{
				if (t.Length > 4)
				{
					TouchEvent p = new TouchEvent(TouchEvent.PINCH, t[0], t[1], c);
					p.pinch = t[4];
					owner.OnTouchEvent(p);
					return;
				}
				if (drag)
				{
					owner.OnTouchEvent(new TouchEvent(TouchEvent.DRAG_START, t[0], t[1], c));
					TouchEvent e = new TouchEvent(TouchEvent.DRAG, t[2], t[3], c);
					e.dx = t[2] - t[0];
					e.dy = t[3] - t[1];
					owner.OnTouchEvent(e);
					if (!owner.OnTouchEvent(new TouchEvent(TouchEvent.DRAG_END, t[2], t[3], c)))
					{
						return;
					}
				}
				else if (!owner.OnTouchEvent(new TouchEvent(TouchEvent.CLICK, t[0], t[1], c)))
				{
					return;
				}
			}
			if (a == null || owner == null)
			{
				return;
			}
			TouchOption opt = a.opt;
			int[] d = opt != null ? opt.GetDrag() : null;
			int[] scroll = opt != null ? opt.GetScroll() : null;
			if (d != null && d.Length == 6)
			{
				// スライダー: 指の位置の段階を値にする
				int steps = d[4] > 0 ? d[4] : d[5];
				int pos = d[4] > 0 ? t[2] - (d[0] + a.ox) : t[3] - (d[1] + a.oy);
				int len = d[4] > 0 ? d[2] : d[3];
				owner.SetTouchValue(a.value, Clamp(pos * steps / System.Math.Max(1, len), 0, steps - 1));
			}
			else if (d != null)
			{
				// ドラッグ領域はイベントだけ
			}
			else if (scroll != null)
			{
				// スクロールバー: 表示中の部分の前後をタップすると1ページ動く (値が分からなければ位置へ)
				bool vertical = a.h >= a.w;
				int pos = vertical ? t[3] - a.y : t[2] - a.x;
				int len = System.Math.Max(1, vertical ? a.h : a.w);
				int max = System.Math.Max(1, scroll[0]);
				int last = System.Math.Max(0, scroll[0] - scroll[1]);
				int value;
				if (opt.GetValueType() != 0)
				{
					value = owner.GetTouchValue(opt.GetValueType(), 0);
					if (pos < value * len / max)
					{
						value -= scroll[1];
					}
					else if (pos >= (value + scroll[1]) * len / max)
					{
						value += scroll[1];
					}
				}
				else
				{
					value = pos * max / len - scroll[1] / 2;
				}
				owner.SetTouchValue(a.value, Clamp(value, 0, last));
			}
			else if ((a.value & ~0xFFFF) == 0)
			{
				// 0 は値なし (タッチイベントだけ)
				if (a.value > 0 && a.value < 32)
				{
					Canvas.GetInstance().KeyClick(1 << a.value);
				}
			}
			else
			{
				int v = (short)(a.value & 0xFFFF);
				bool plain = opt == null || opt.GetExtendValues().Length == 0;
				// 選択中の項目をもう一度タップすると決定キー
				if (plain && (a.value & ~0xFFFF) != 0x10000 && !drag && owner.GetTouchValue(a.value, 0) == v)
				{
					Canvas.GetInstance().KeyClick(TouchType.DECIDE);
				}
				else
				{
					owner.SetTouchValue(a.value, v);
				}
			}
		}

		private static int Clamp(int v, int min, int max)
		{
			return v < min ? min : (v > max ? max : v);
		}
	}
}
