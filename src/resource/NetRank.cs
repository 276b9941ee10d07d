using System;
using bririlin.unity.ui;

namespace resource
{
	/// <summary>
	/// ネットランキング
	/// </summary>
	public static class NetRank
	{
		public static void Init()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// ランキングの表示
		/// </summary>
		public class RankSample
		{
			public int errState;
			public EventWindow window_;

			public void Init()
			{
				throw new NotImplementedException();
			}

			public bool Update()
			{
				throw new NotImplementedException();
			}

			public int GetTouchValue(int type, int index)
			{
				throw new NotImplementedException();
			}

			public void SetTouchValue(int type, int value)
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// 記録の登録
		/// </summary>
		public class RegistSample
		{
			public int GetState()
			{
				throw new NotImplementedException();
			}

			public void Draw(Graphics g)
			{
				throw new NotImplementedException();
			}
		}
	}
}
