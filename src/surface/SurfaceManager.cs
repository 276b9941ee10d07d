/*
 * Holds the shared GameView and GamePad instances, fetched once when the class is initialised.
 */
using System;

namespace surface
{
	/// <summary>
	/// サーフェースの管理
	/// </summary>
	public static class SurfaceManager
	{
		public static GameView view_ = GameView.GetInstance();
		public static GamePad gpad_ = GamePad.GetInstance();
	}
}
