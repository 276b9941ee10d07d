using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.geom;
using mySystem.resource;
using objects;
using resource;
using script;

namespace main
{
	// 漫画、ランキング
	public partial class AppData
	{
		public Comic GetComic(int createID)
		{
			throw new NotImplementedException();
		}

		public int GetColPopular(Comic com)
		{
			throw new NotImplementedException();
		}

		public int GetColSaleRate(Comic com, Publisher pub)
		{
			throw new NotImplementedException();
		}

		public void UpDataRanking()
		{
			throw new NotImplementedException();
		}

		public void UpdateHighPlayPoint()
		{
			throw new NotImplementedException();
		}

		public long GetLocalHighscore(int road)
		{
			throw new NotImplementedException();
		}

		public long GetLookHighscore(int road)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// 知識ポイントを足す (上限は知識の最大値 stateList[19])
		/// </summary>
		public void AddKnowPoint(int point)
		{
			player.stateList[8] = Math.Min(player.stateList[8] + point, player.stateList[19]);
		}

		public static void IntArrayStartSetData(int[] array, int value)
		{
			throw new NotImplementedException();
		}

		public static void IntArrayEndSetData(int[] array, int value)
		{
			throw new NotImplementedException();
		}
	}
}
