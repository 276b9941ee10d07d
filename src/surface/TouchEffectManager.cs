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

		public void RemoveSurface(GameView view)
		{
			throw new NotImplementedException();
		}
	}
}
