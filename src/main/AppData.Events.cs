/*
 * Runs scripted fixed events and data-driven effect lists, and keeps the state they touch: which
 * fixed events have been seen, notices when assistants are hired or leave, and the shop lists.
 * ExeFixedEvent picks a default comic and publisher and can check the event's condition script
 * through SerialEvent.TermAnalysis. It then runs the effect script with SerialEvent.MoveAnalysis
 * and marks the event seen. Both scripts receive the caller's replacement strings placed in front
 * of the event's own. The seen-flag array is created on first use, so read it through
 * GetFixedEventFlag whenever it may not exist yet. GetDataList applies resource effects to the
 * player at once and returns only the stat-growth rows.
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
	// イベント、スタッフ、ショップ
	public partial class AppData
	{
		// 固定イベントを見たか [番号] (0 まだ 1 見た)。セーブに入る
		public byte[] fixedEventFlag_;

		/// <summary>
		/// 見たかの表 (新しいゲームでは全部まだ)
		/// </summary>
		public byte[] GetFixedEventFlag()
		{
			// Built on first use with one byte per fixed event. Loading a save replaces it with
			// the saved array.
			if (fixedEventFlag_ == null)
			{
				fixedEventFlag_ = new byte[fixedEvent_.Length];
			}
			return fixedEventFlag_;
		}

		/// <summary>
		/// 固定イベント index がまだ出ていないか
		/// </summary>
		public bool CheckExeEvent(int index)
		{
			// Any nonzero flag counts as seen, and an index outside the table throws.
			return GetFixedEventFlag()[index] == 0;
		}

		public bool ExeFixedEvent(int index)
		{
			// Effects go to the shared subEvent list, with the condition checked and default comic
			// and publisher.
			return ExeFixedEvent(subEvent, index);
		}

		public bool ExeFixedEvent(Vector list, int index)
		{
			return ExeFixedEvent(list, index, true, string.Empty, null, null);
		}

		/// <summary>
		/// 固定イベント index を実行: check なら条件を見て、満たせば効果のウィンドウを list に積み、見たことにする。
		/// repParam は置き換え文字列 (<4> から、データの置き換え文字列はその後)。
		/// 作品・出版社が無ければ連載中の作品と依頼中の出版社 (無ければ白紙の作品と道の最初の出版社)
		/// </summary>
		public bool ExeFixedEvent(Vector list, int index, bool check, string repParam, Comic com, Publisher pub)
		{
			FixEvent ev = fixedEvent_[index];
			if (com == null)
			{
				// int.MinValue marks no serial. GetComic still returns null if the ID is not in
				// the list.
				com = (player.serialIndex_ != int.MinValue) ? GetComic(player.serialIndex_) : new Comic();
			}
			if (pub == null)
			{
				// When no request is pending, the first publisher of the current road is used.
				pub = publishData_[player.myRoad_][(player.requestIndex_ != int.MinValue) ? player.requestIndex_ : 0];
			}
			// If the condition fails, nothing runs and the flag stays unset, so the event can fire
			// later.
			if (check && !SerialEvent.TermAnalysis(list, ev.termScr_, JoinParam(repParam, ev.termRepParam_), com, pub))
			{
				return false;
			}
			// The flag is set only after the effects are queued. With check false the event runs
			// even if it was already seen.
			SerialEvent.MoveAnalysis(list, ev.moveScr_, JoinParam(repParam, ev.moveRepParam_), com, pub, false);
			GetFixedEventFlag()[index] = 1;
			return true;
		}

		private static string JoinParam(string param, string data)
		{
			// Empty parts are dropped so no stray tab is added: "A" and "B" give "A\tB", while ""
			// and "B" give "B". Both arguments must be non-null.
			if (param.Length == 0)
			{
				return data;
			}
			if (data.Length == 0)
			{
				return param;
			}
			return param + "\t" + data;
		}

		/// <summary>
		/// 会話データの名前が主人公を指すか
		/// </summary>
		public static bool isTalkPlayer(string name)
		{
			// Accepts either the raw name or the text LT returns for it, so both forms in the data
			// match.
			return name.Equals("主人公") || name.Equals(system.BririlinText.LT("主人公"));
		}

		/// <summary>
		/// 会話データの名前が担当編集 (出版社の人) を指すか
		/// </summary>
		public static bool isTalkCharge(string name)
		{
			return name.Equals("担当") || name.Equals(system.BririlinText.LT("担当"));
		}

		/// <summary>
		/// アシスタントを雇った・辞めさせた後: 能力の合計を計算し直し、知らせを出す
		/// </summary>
		public void CheckAddOrDelAssi(bool add, string name)
		{
			// Totals are recomputed before the popup is queued.
			player.UpdateEquip();
			string text = add ? system.BririlinText.LT("<0>さんが\nｱｼｽﾀﾝﾄになりました。", name) : system.BririlinText.LT("<0>さんが\n辞めました。", name);
			AddPopup(EventWindow.CreatePopUpMessage(-1, player.headID_, player.bodyID_, text, 0, 1));
		}

		/// <summary>
		/// 効果リスト index (dataList_) を実行する。各行 [種類, 値...]:
		/// 3 能力 [3, 能力の番号, 上がり幅] は growUpParam_ に並べるだけ (表示と加算は呼び出し側、ほかの行は null)、
		/// 7 体力回復 [7, 最小, 最大]、8 知識 [8, 最小, 最大]、9・10 経験値 [種類, 最小, 最大]、11 創作速度 [11, 上がり幅, 時間]
		/// </summary>
		public int[][] GetDataList(int index)
		{
			int[][] list = dataList_[index];
			Canvas gc = Canvas.GetInstance();
			// Each call replaces growUpParam_ with a new array holding one slot per effect row.
			// Rows that are not stat rows stay null, so callers must skip nulls.
			growUpParam_ = new int[list.Length][];
			for (int i = 0; i < list.Length; i++)
			{
				int[] effect = list[i];
				if (effect[0] == 3)
				{
					growUpParam_[i] = new int[] { effect[1], effect[2] };
				}
				if (effect[0] == 7)
				{
					// The roll is scaled by 10 and capped at ten times total parameter [0]: a roll
					// of 3 adds 30.
					player.physicalPoint_ = Math.Min(player.physicalPoint_ + CanvasEx.GetRand(gc, effect[1], effect[2]) * 10, player.GetTotalParam()[0] * 10);
				}
				if (effect[0] == 8)
				{
					AddKnowPoint(CanvasEx.GetRand(gc, effect[1], effect[2]));
				}
				if (effect[0] == 9 || effect[0] == 10)
				{
					// Types 9 and 10 both add to stateList[13].
					player.stateList[13] += CanvasEx.GetRand(gc, effect[1], effect[2]);
				}
				if (effect[0] == 11)
				{
					// Amount and duration are overwritten, not added, so the last such row wins.
					player.createSpeedBoost_[0] = effect[1];
					player.createSpeedBoost_[1] = effect[2];
				}
			}
			return growUpParam_;
		}

		/// <summary>
		/// 買い物リストを作り直す: 今の道の、今のランクまでのランクデータの品を並べる
		/// </summary>
		public void UpDataShopList()
		{
			// All three lists are cleared first, then each matching rank entry refills them, so
			// items from lower ranks are listed as well.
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
