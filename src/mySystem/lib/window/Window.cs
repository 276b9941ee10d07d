namespace mySystem.lib.window {
	/// <summary>Windowクラスです。
	/// </summary>
	public class Window {

		/// <summary>Windowクラスのコンストラクタです。
		/// </summary>
		public Window() {
		}
	}
}
