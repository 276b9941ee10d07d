using System;
using bririlin.unity.ui;

namespace resource
{
	/// <summary>
	/// ネットランキング
	/// </summary>
	public static class NetRank
	{
		/// <summary>
		/// タイトルに入るときに呼ばれる。ランキングはまだ何も持たない (issue 10 で取得状態を持つ)
		/// </summary>
		public static void Init()
		{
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
