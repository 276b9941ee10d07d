// Stand-in for the framework's touch event handed to a form's OnTouchEvent.
namespace bririlin.unity.surface
{
	public class TouchEvent
	{
		// type の値
		public const int DRAG_START = 0;
		public const int DRAG_END = 1;
		public const int CLICK = 5;
		public const int DRAG = 8;
		public const int PINCH = 12;

		/// <summary>
		/// The touch area the event is on (id -1 when the touch hit none).
		/// </summary>
		public class Component
		{
			public int id;
			public int value;

			public Component(int id, int value)
			{
				this.id = id;
				this.value = value;
			}
		}

		public int type;
		public int x;
		public int y;
		public int dx;
		public int dy;
		public int pinch;
		public Component component;

		public TouchEvent(int type, int x, int y, Component component)
		{
			this.type = type;
			this.x = x;
			this.y = y;
			this.component = component;
		}
	}
}
