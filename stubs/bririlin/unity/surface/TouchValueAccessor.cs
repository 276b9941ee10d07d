// Stand-in for the framework's interface through which a tapped touch area reads and sets its owner's value.
namespace bririlin.unity.surface
{
	public interface TouchValueAccessor
	{
		int GetTouchValue(int type, int index);

		void SetTouchValue(int type, int value);

		/// <summary>
		/// Every touch on the owner's areas first comes here; false means it was handled.
		/// </summary>
		bool OnTouchEvent(TouchEvent e);
	}
}
