/*
 * Keeps comic and ranking state on AppData: it finds a work by its creation ID, scores a work's
 * setting and its sales gain per volume, grows rival assets, and tracks a high score for each
 * road. Both score methods read the player's current road (player.myRoad_) to pick setting levels
 * and affinities, so their results change when the road changes. The high score array is indexed
 * by road and only ever raised. Two static helpers shift an int array by one slot, so it works as
 * a fixed-length history.
 */
using System;
using bririlin.unity.ui;
using java.util;
using mySystem.lib.geom;
using mySystem.resource;
using mySystem.ui;
using objects;
using resource;
using script;

namespace main
{
	// 漫画、ランキング
	public partial class AppData
	{
		// 道ごとの最高プレイポイント (このプレイも含む)。設定に残る
		public long[] localHighscore_ = new long[GAME_MODE_MAX];

		/// <summary>
		/// 製作IDの作品 (無ければ null)
		/// </summary>
		public Comic GetComic(int createID)
		{
			// Scans in list order and returns the first match, so if a createID_ appears twice the
			// earlier-added work is returned.
			for (int i = 0; i < comicList_.Size(); i++)
			{
				Comic com = (Comic)comicList_.ElementAt(i);
				if (com.createID_ == createID)
				{
					return com;
				}
			}
			return null;
		}

		/// <summary>
		/// 設定から生まれる人気: (テーマ + 舞台の人気) に設定のレベルと相性で 1 つにつき 10% 足し、使う知識を足す
		/// </summary>
		public int GetColPopular(Comic com)
		{
			// setting_[1] and setting_[2] index the theme and stage tables, setting_[0] picks the
			// level and affinity column, and setting_[3] is added unchanged at the end.
			ComicData theme = comTheme_[com.setting_[1]];
			ComicData stage = comStage_[com.setting_[2]];
			// Worked example: setting level 2 gives rate 120, and both affinities positive raise
			// it to 140, so theme 30 plus stage 20 gives 50 * 140 / 100 = 70 before setting_[3] is
			// added.
			int rate = 100 + comSetting_[player.myRoad_].settingLv[com.setting_[0]] * 10;
			if (0 < theme.affinity[player.myRoad_][com.setting_[0]])
			{
				rate += 10;
			}
			if (0 < stage.affinity[player.myRoad_][com.setting_[0]])
			{
				rate += 10;
			}
			return (theme.GetPopular(0) + stage.GetPopular(0)) * rate / 100 + com.setting_[3];
		}

		/// <summary>
		/// ｺﾐｯｸｽ 1 巻で増える売れ行き: 発行部数 × 商品率% × (21 - 平均順位) / 10
		/// </summary>
		public int GetColSaleRate(Comic com, Publisher pub)
		{
			// With no rank history the average stays at 20, so the factor (21 - 20) is 1 and the
			// result is one tenth of circulation times ratio.
			int rank = 20;
			if (0 < com.rankHistory.Size())
			{
				int sum = 0;
				for (int i = 0; i < com.rankHistory.Size(); i++)
				{
					// Only element [0] of each history entry is averaged, and integer division
					// floors the mean: ranks 3 and 4 give 3.
					sum += ((int[])com.rankHistory.ElementAt(i))[0];
				}
				rank = sum / com.rankHistory.Size();
			}
			// Evaluated left to right in integers: circulation 10000 at ratio 50 gives 5000, and
			// average rank 1 turns that into 5000 * 20 / 10 = 10000.
			return pub.GetCirculation() * pub.commodityRatio_ / 100 * (21 - rank) / 10;
		}

		/// <summary>
		/// 資産ﾗﾝｷﾝｸﾞ (月初め): ほかの先生の資産が 1～5% 増える
		/// </summary>
		public void UpDataRanking()
		{
			for (int i = 0; i < ranking_.Length; i++)
			{
				// The gain is truncated: 250 at 3% adds 750 / 100 = 7.
				ranking_[i].money_ += ranking_[i].money_ * CanvasEx.GetRand(Canvas.GetInstance(), 1, 5) / 100;
			}
		}

		/// <summary>
		/// このプレイのポイントが道の最高点を越えたら残す
		/// </summary>
		public void UpdateHighPlayPoint()
		{
			// A lower score leaves the stored best unchanged.
			long score = NetRank.GetScore(player.netRank_);
			if (localHighscore_[player.myRoad_] < score)
			{
				localHighscore_[player.myRoad_] = score;
			}
		}

		/// <summary>
		/// 道の最高点 (このプレイも含む)
		/// </summary>
		public long GetLocalHighscore(int road)
		{
			return localHighscore_[road];
		}

		/// <summary>
		/// 見ている点: 今の道ならこのプレイの点、ほかの道は最高点
		/// </summary>
		public long GetLookHighscore(int road)
		{
			if (road == player.myRoad_)
			{
				return NetRank.GetScore(player.netRank_);
			}
			return localHighscore_[road];
		}

		/// <summary>
		/// 知識ポイントを足す (上限は知識の最大値 stateList[19])
		/// </summary>
		public void AddKnowPoint(int point)
		{
			// The cap applies only at the top: 95 + 10 with a maximum of 100 stores 100.
			player.stateList[8] = Math.Min(player.stateList[8] + point, player.stateList[19]);
		}

		/// <summary>
		/// 1 つ後ろへずらし、先頭に value を入れる (最後の値は消える)
		/// </summary>
		public static void IntArrayStartSetData(int[] array, int value)
		{
			// Runs from the end toward the front so that each value is copied before it is
			// overwritten: {1, 2, 3} with 9 becomes {9, 1, 2}. An empty array throws at array[0].
			for (int i = array.Length - 1; 0 < i; i--)
			{
				array[i] = array[i - 1];
			}
			array[0] = value;
		}

		/// <summary>
		/// 1 つ前へずらし、最後に value を入れる (先頭の値は消える)
		/// </summary>
		public static void IntArrayEndSetData(int[] array, int value)
		{
			// Runs front to back for the same reason: {1, 2, 3} with 9 becomes {2, 3, 9}.
			for (int i = 0; i < array.Length - 1; i++)
			{
				array[i] = array[i + 1];
			}
			array[array.Length - 1] = value;
		}
	}
}
