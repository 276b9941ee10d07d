// Stand-in for the framework's options of a touch area (flags, margins, slider/scroll ranges, drag).
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		private int flags_;
		private int[] margin_ = new int[4];	// left, right, top, bottom
		private int[] scroll_;				// { maximum, largeChange }
		private int valueType_;				// 値を GetTouchValue で読む種類 (0 なら無し)
		private int[] drag_;				// { x, y, w, h, stepsX, stepsY } または { dx, dy }
		private int[] extendValues_ = new int[0];

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int flags)
		{
			TouchOption opt = new TouchOption();
			opt.flags_ = flags;
			return opt;
		}

		/// <summary>
		/// A scroll bar: { maximum, largeChange[, valueType] }: maximum items, largeChange of them
		/// shown from the value the owner gives for valueType (GetTouchValue(valueType, 0)); a tap
		/// before or after the shown part moves it by a page.
		/// </summary>
		public static TouchOption Create(int[] scroll)
		{
			return Create(scroll[0], scroll[1], scroll.Length > 2 ? scroll[2] : 0);
		}

		/// <summary>
		/// A scroll bar whose value the owner gives: GetTouchValue(valueType, 0).
		/// </summary>
		public static TouchOption Create(int maximum, int largeChange, int valueType)
		{
			TouchOption opt = new TouchOption();
			opt.scroll_ = new int[] { maximum, largeChange };
			opt.valueType_ = valueType;
			return opt;
		}

		/// <summary>
		/// A scroll bar ({ maximum, largeChange[, valueType] }) with flags.
		/// </summary>
		public static TouchOption Create(int[] scroll, int flags)
		{
			TouchOption opt = Create(scroll);
			opt.flags_ = flags;
			return opt;
		}

		/// <summary>
		/// A drag area: moves of at least (dx, dy) pixels go to the owner's OnTouchEvent.
		/// </summary>
		public static TouchOption Drag(int dx, int dy)
		{
			TouchOption opt = new TouchOption();
			opt.drag_ = new int[] { dx, dy };
			return opt;
		}

		/// <summary>
		/// A slider: the track starts at (x, y) and is w by h pixels in stepsX by stepsY steps;
		/// a touch sets the step under it as the value.
		/// </summary>
		public static TouchOption Drag(int x, int y, int w, int h, int stepsX, int stepsY)
		{
			TouchOption opt = new TouchOption();
			opt.drag_ = new int[] { x, y, w, h, stepsX, stepsY };
			return opt;
		}

		public TouchOption Flag(int flags)
		{
			flags_ |= flags;
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin_ = new int[] { left, right, top, bottom };
			return this;
		}

		/// <summary>
		/// Further values the area sends while it stays held after the first.
		/// </summary>
		public TouchOption ExtendValues(int value)
		{
			int[] v = new int[extendValues_.Length + 1];
			extendValues_.CopyTo(v, 0);
			v[extendValues_.Length] = value;
			extendValues_ = v;
			return this;
		}

		public int GetFlags()
		{
			return flags_;
		}

		public int[] GetMargin()
		{
			return margin_;
		}

		public int[] GetScroll()
		{
			return scroll_;
		}

		public int GetValueType()
		{
			return valueType_;
		}

		public int[] GetDrag()
		{
			return drag_;
		}

		public int[] GetExtendValues()
		{
			return extendValues_;
		}
	}
}
