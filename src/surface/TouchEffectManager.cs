/*
 * Lazily creates one shared instance whose RemoveSurface clears every registered touch area
 * through TouchManager, whatever view is passed.
 */
using System;

namespace surface
{
	/// <summary>
	/// タッチエフェクトの管理
	/// </summary>
	public class TouchEffectManager
	{
		private static TouchEffectManager instance_;

		public static TouchEffectManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new TouchEffectManager();
			}
			return instance_;
		}

		/// <summary>
		/// 画面のタッチ領域を取り除く（フォームの切り替え時）
		/// </summary>
		public void RemoveSurface(GameView view)
		{
			bririlin.unity.surface.TouchManager.Clear();
		}
	}
}
