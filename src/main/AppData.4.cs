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
	// イベント、スタッフ、ショップ
	public partial class AppData
	{
		public bool CheckExeEvent(int index)
		{
			throw new NotImplementedException();
		}

		public bool ExeFixedEvent(int index)
		{
			throw new NotImplementedException();
		}

		public bool ExeFixedEvent(Vector list, int index)
		{
			throw new NotImplementedException();
		}

		public bool ExeFixedEvent(Vector list, int index, bool check, string repParam, Comic com, Publisher pub)
		{
			throw new NotImplementedException();
		}

		public static bool isTalkPlayer(string name)
		{
			throw new NotImplementedException();
		}

		public static bool isTalkCharge(string name)
		{
			throw new NotImplementedException();
		}

		public void CheckAddOrDelAssi(bool add, string name)
		{
			throw new NotImplementedException();
		}

		public int[][] GetDataList(int index)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// 買い物リストを作り直す: 今の道の、今のランクまでのランクデータの品を並べる
		/// </summary>
		public void UpDataShopList()
		{
			player.shopPlanList_.RemoveAllElements();
			player.shopThemeList_.RemoveAllElements();
			player.shopStageList_.RemoveAllElements();
			for (int i = 0; i < rankData_.Length; i++)
			{
				if (rankData_[i].mode_ == player.myRoad_ && rankData_[i].rank_ <= player.comicRank_)
				{
					rankData_[i].UpdataShopList();
				}
			}
		}
	}
}
