/*
 * Draws the main and sub menus (frames, icons, labels, touch regions and badges) and builds the
 * windows that global menu commands open. DrawMenu and DrawSubMenu each register one touch region
 * per row through AddTouchListEx. Main-menu ids are 0xE0000 plus the row, and sub-menu ids are
 * 0x30000 plus the row. Both advance the shared KeyAnimeT_ counter that makes the key image jiggle
 * one pixel. GetMenuWindow maps a command number to a window factory, sometimes running fixed
 * events first, and logs and returns null for numbers it does not handle. CreateDebugWindow fills
 * its item labels only when AppData.DEBUG_INFO is set.
 */
using System;

using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;

using main;
using data;
using script;
using system;

using mySystem.ui;

using java.util;


/*-----------------------------------------------------------

ゲーム中の各種ウィンドウ処理

------------------------------------------------------------*/

namespace resource
{
public partial class EventWindow
{
	/**
	 * メニュー
	 */
	private void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int curPos, int openTime, bool nowFocus)
	{
		// Clamp so the grow-in scale 80 * openTime / 3 tops out at full size;
		// openTime 1 draws the frame at one third.
		if (3 < openTime) {
			openTime	= 3;
		}

		// Six labels select the debug layout and its six-entry icon table. Any other length uses
		// the five-entry table, so a normal menu must have at most five rows.
		int	Spec_Menu	= 0;
		if (T_Menu.Length == 6) {	// Debugメニュー
			Spec_Menu	= 1;
		}

		// Each pair is the source x,y of a 19x16 icon inside common image 18, indexed by row.
		int[][]	iconPos	= new int[][] {
			new int[] { 0, 0 },					// なし
			new int[] { 38, 0 },	// 締め切り課題
			new int[] { 19, 0 },				// 指導課題
			new int[] { 76, 0 },				// ロビー
			new int[] { 95, 0 }					// システム
		};
		int[][] iconPosDebug = new int[][] {
			new int[] { 0, 0 },                 // なし
            new int[] { 38, 0 },    // 締め切り課題
			new int[] { 19, 0 },                // 指導課題
			new int[] { 57, 0 },// レート
			new int[] { 76, 0 },                // ロビー
			new int[] { 95, 0 } ,               // システム
		};

		// Source x of the frame strip in common image 2. The main menu takes its frames from
		// source y 20 and the cursor from y 0; the sub menu uses 60 and 40.
		int		MENU_ICON_W				= 24;
		int[]	STRING_POS_MENU			= { 23, 15 };

		int		MENU_ITEM_SIZE			= 40;

		// Frames are drawn at ty + i * 40 - 11, so this shift makes row 0's frame start at the
		// caller's ty while icons and text sit 11 pixels lower.
		ty	+= 11;

		int	i;
		// Row i gets a frame, an icon and a touch region whose id is 0xE0000 | i, so tapping row 2
		// reports 0xE0002.
		for (i = 0; i < T_Menu.Length; ++i) {

			// 枠
			GraphicsEx.DrawImageEx(
				g,
				ap_.commonImg.GetImg(2), tx, ty + i * MENU_ITEM_SIZE - 11,
				MENU_ICON_W, 20,
				80 * openTime / 3, 20 * openTime / 3);

			// アイコン
			if ( Spec_Menu == 1 ) {
				GraphicsEx.DrawImageEx(
				g,
				ap_.commonImg.GetImg( 18 ), tx + 1, ty + 2 + i * MENU_ITEM_SIZE,
				iconPosDebug[i][0], iconPosDebug[i][1], 19, 16);
			} else {
				GraphicsEx.DrawImageEx(
				g,
				ap_.commonImg.GetImg( 18 ), tx + 1, ty + 2 + i * MENU_ITEM_SIZE,
				iconPos[i][0], iconPos[i][1], 19, 16);
			}

			// タッチ処理
			AddTouchListEx( 3, tx + 3, ty + 2 + i * MENU_ITEM_SIZE - 11, 80, MENU_ITEM_SIZE, 0xE0000 | i, TouchOption.Create().Margin(0, 0, 0, 0));
		}

		// カーソル
		GraphicsEx.DrawImageEx(
			g,
			ap_.commonImg.GetImg(2), tx, ty + curPos * MENU_ITEM_SIZE - 11,
			MENU_ICON_W, 0,
			80, 20);

		// The selected row's icon is drawn again after the cursor highlight so it stays visible on
		// top of it.
		if ( Spec_Menu == 1 ) {
			GraphicsEx.DrawImageEx(
			g,
			ap_.commonImg.GetImg( 18 ), tx + 1, ty + 2 + curPos * MENU_ITEM_SIZE,
			iconPosDebug[curPos][0], iconPosDebug[curPos][1], 19, 16);
		} else {
			GraphicsEx.DrawImageEx(
			g,
			ap_.commonImg.GetImg( 18 ), tx + 1, ty + 2 + curPos * MENU_ITEM_SIZE,
			iconPos[curPos][0], iconPos[curPos][1], 19, 16);
		}
		
		// 文字
		g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		// English labels are moved 4 pixels left; other languages keep the 23-pixel offset.
		int adjust = Language.English () ? -4 : 0;
		for (i = 0; i < T_Menu.Length; ++i) {
			GraphicsEx.DrawAnchorString(
				g, T_Menu[i], tx + STRING_POS_MENU[0] + adjust, ty + STRING_POS_MENU[1] + i * MENU_ITEM_SIZE,
				52, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
		}


		{
			// Row 1 gets a badge (common image 40) when any go-out entry has both openGoOut_ and
			// goOutFirstFlag_ at zero. Both arrays must be at least as long as goOutData_.
			bool	first = false;
			int	idx, size;

			for (idx = 0; idx < ap_.goOutData_.Length; ++idx)
			{
				if (ap_.player.openGoOut_[idx] == 0 &&
					ap_.goOutFirstFlag_[idx] == 0)
				{
					first = true;
				}
			}
			if (first)
			{
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(40), tx, ty + 1 * MENU_ITEM_SIZE);
			}


			/* ロビー未評価チェック */
			first = false;
			// Row 2 gets the same badge when any problem in any list still has a zero
			// problemFirstFlag_ for its ID.
			for (idx = 0; idx < problemList_.Length; ++idx)
			{
				for (i = 0, size = problemList_[idx].Size(); i < size; ++i)
				{
					ProblemData	problem = (ProblemData)problemList_[idx].ElementAt(i);
					if (ap_.problemFirstFlag_[problem.ID] == 0) {
						first = true;
					}
				}
			}
			if (first) {
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(40), tx, ty + 2 * MENU_ITEM_SIZE);
			}
		}


		// 選択してる時、カーソル的なものを表示させる
		if (nowFocus) {
			// The counter wraps at 100000. KeyAnimeT_ / 6 % 2 flips between 0 and 1 every six
			// frames, so the key sits at tx + 69 or tx + 70.
			KeyAnimeT_ = (KeyAnimeT_ + 1) % 100000;

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1),
									tx + 1 + 40 + KeyAnimeT_ / 6 % 2 + 13 + 15,
									ty + 7 + MENU_ITEM_SIZE * curPos,
									51, 21 /*RLE_Key*/, 16, 10);
		}
	}

	/**
	 * サブ（指導課題）メニュー
	 */
	private void DrawSubMenu(Graphics g, string[] T_Menu, int tx, int ty, int curPos, int openTime, int parentTime)
	{
		// Unlike DrawMenu, this advances the key counter on every call, because the sub menu
		// always draws its key.
		KeyAnimeT_ = (KeyAnimeT_ + 1) % 100000;

		if (3 < openTime) {
			openTime	= 3;
		}

		int		MENU_ICON_W				= 24;
		int		MENU_ITEM_SIZE			= 40;
		// Only the y offset is read; labels are centred across 75 pixels starting at tx.
		int[]	STRING_POS_MENU			= { 11, 15 };

		ty	+= 11;

		int	i;
		// Each touch region gets id 0x30000 | i and no touch option.
		for (i = 0; i < T_Menu.Length; ++i) {
			// 枠
			GraphicsEx.DrawImageEx(
				g,
				ap_.commonImg.GetImg(2), tx, ty + i * MENU_ITEM_SIZE - 11,
				MENU_ICON_W, 60,
				80 * openTime / 3, 20 * openTime / 3);

			// タッチ処理
			AddTouchListEx( 3, tx, ty + i * MENU_ITEM_SIZE - 11, 80, MENU_ITEM_SIZE, 0x30000 | i, null );
		}

		// カーソル
		GraphicsEx.DrawImageEx(
			g,
			ap_.commonImg.GetImg(2), tx, ty + curPos * MENU_ITEM_SIZE - 11,
			MENU_ICON_W, 40,
			80, 20);

		// 文字
		g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
		for (i = 0; i < T_Menu.Length; ++i) {
			GraphicsEx.DrawAnchorString(g, T_Menu[i], tx, ty +STRING_POS_MENU[1] + i * MENU_ITEM_SIZE, 75,
										0, GraphicsEx.ANCHOR_WIDTH_CENTER);
		}


		// The menuExeList entry for the focused main-menu row decides whether badges apply. Only
		// the entry whose first value is 21 runs the check below.
		int[][]	MENU_EXE = (int[][])menuExeList.ElementAt(menuMainFocus_);
		if (MENU_EXE[0][0] == 21) {
			/* ロビー未評価チェック */
			bool[]	first = new bool[2];
			// Sub-menu row listIdx gets a badge when its problem list holds any problem with a
			// zero problemFirstFlag_. The bool[2] means at most two lists can be checked here.
			for (int listIdx = 0; listIdx < problemList_.Length; ++listIdx)
			{
				for (i = 0; i < problemList_[listIdx].Size(); ++i)
				{
					ProblemData	problem = (ProblemData)problemList_[listIdx].ElementAt(i);
					if (ap_.problemFirstFlag_[problem.ID] == 0) {
						first[listIdx] = true;
					}
				}
			}
			for (i = 0; i < first.Length; ++i) {
				if (first[i]) {
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(40), tx, ty + i * MENU_ITEM_SIZE);
				}
			}
		}



		// 選択してる時、カーソル的なものを表示させる
		GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1),
								tx + 6 - 52 + 120 + KeyAnimeT_ / 6 % 2
								+ (-5 - 2 - 2), ty + 20 - 19 + curPos * MENU_ITEM_SIZE + 4,
								51, 21 /*RLE_Key*/, 16, 10);

	}



	/**
	 * グローバルメニュー起動
	 */
	public static EventWindow GetMenuWindow(int type)
	{
		// Each case assigns dst, and unmatched numbers leave it null.
		EventWindow	dst	= null;

		switch (type) {
		case 22:
			{
				// Commands 22 and 23 run fixed events 32 and 31 only when CheckExeEvent allows
				// them, then open the problem window with mode 0 or 1.
				if (AppData.GetInstance().CheckExeEvent(32)) {
					AppData.GetInstance().ExeFixedEvent(32);
				}
				dst	= EventWindow.CreateProblemWindow(-1, 0);
			}
			break;
		case 23:
			{
				if (AppData.GetInstance().CheckExeEvent(31)) {
					AppData.GetInstance().ExeFixedEvent(31);
				}
				dst = EventWindow.CreateProblemWindow(-1, 1);
			}
			break;
		case 0:
			{
				// Creation can start only when actionState[1] is 1 and createType_ is neither 2
				// nor 3. Otherwise a dialog explains why, with a separate message for types 2 and
				// 3.
				if (AppData.GetInstance().player.actionState[1] == 1
					&&
					AppData.GetInstance().player.createType_ != 2 &&
					AppData.GetInstance().player.createType_ != 3)
				{
					if (AppData.GetInstance().CheckExeEvent(29)) {
						AppData.GetInstance().ExeFixedEvent(29);
					}
					// Event 54 is additionally offered when stateList[8] has dropped to zero or
					// below.
					if ( AppData.GetInstance().player.stateList[8] <= 0 ) {
						if (AppData.GetInstance().CheckExeEvent(54)) {
							AppData.GetInstance().ExeFixedEvent(54);
						}
					}
					dst = EventWindow.CreateCreateStart(-1, null, -1);
				} else {
					String	notice = BririlinText.LT("創作中です");
					if (AppData.GetInstance().player.createType_ == 2 ||
						AppData.GetInstance().player.createType_ == 3)
					{
						notice	= BririlinText.LT("連載中です");
					}
					dst	= EventWindow.CreateDialogWindow(-1, notice, 0);
				}
			}
			break;
		case 13:
			{
				dst	= EventWindow.CreateProfileWindow(-1);
			}
			break;
		case 24:
			{
				dst	= EventWindow.CreateSelectPublisherWindow(-1, 1);
			}
			break;
		case 9:
			{
				dst	= EventWindow.CreateAddAssistant(-1);
			}
			break;
		case 10:
			{
				dst	= EventWindow.CreateDismissAssistant(-1, int.MinValue);
			}
			break;
		case 14:
			{
				dst	= EventWindow.CreateDetails(-1, null);
			}
			break;
		case CALL_MENU_PRIZE:
			{
				dst	= EventWindow.CreateTrophy(-1, int.MinValue);
			}
			break;
		case 25:
			{
				dst	= EventWindow.CreateRanking(-1);
			}
			break;
		// The ranking command and commands 17 to 20 open the system menu directly on a sub-page: 3
		// for CALL_MENU_NETRANK, then 0, 1, 2 and 4.
		case CALL_MENU_NETRANK:
			{
				dst	= EventWindow.CreateSystemMenuWindow(-1, 3);
			}
			break;
		// ダイレクトにシステムメニューのサブメニューを開く要求の場合 ( いちいち複数stateを戻さなくていいように )
		case 17:
			{
				dst	= EventWindow.CreateSystemMenuWindow(-1, 0);
			}
			break;
		case 18:
			{
				dst	= EventWindow.CreateSystemMenuWindow(-1, 1);
			}
			break;
		case 19:
			{
				dst	= EventWindow.CreateSystemMenuWindow(-1, 2);
			}
			break;
		case 20:
			{
				dst	= EventWindow.CreateSystemMenuWindow(-1, 4);
			}
			break;
		}

		// A null result is only logged with the requested type; callers receive null.
		if (dst == null) {
			Log.Info("create miss="+type, null);
		}

		return dst;
	}




	public static EventWindow CreateDebugWindow(int after)
	{
		EventWindow	winData	= new EventWindow(11, after, 17);

		// Without DEBUG_INFO, debugStr_ is not assigned here and keeps whatever the constructor
		// set.
		if (AppData.DEBUG_INFO)
		{
			winData.debugStr_	= new string[] {
				BririlinText.LT("家具の到着地点描画"),
				BririlinText.LT("人の歩き情報"),
				BririlinText.LT("人アニメ確認"),
				BririlinText.LT("映画,ｱﾆﾒ化ｲﾍﾞﾝﾄ"),
				BririlinText.LT("月の変更"),
				BririlinText.LT("日の変更"),
				BririlinText.LT("お金追加"),
				BririlinText.LT("知識追加"),
				BririlinText.LT("最大所持知識"),
				BririlinText.LT("最大投資知識"),
				BririlinText.LT("経験値追加"),
				BririlinText.LT("主人公頭ID"),
				BririlinText.LT("主人公体ID"),
				BririlinText.LT("設定全解放"),
				BririlinText.LT("テーマ全解放"),
				BririlinText.LT("舞台全解放"),
				BririlinText.LT("パラメータ変更"),
				BririlinText.LT("漫画家ﾗﾝｸ変更"),
				BririlinText.LT("出版社全解放"),
				BririlinText.LT("トロフィー全取得"),
				BririlinText.LT("Zソート確認"),
				BririlinText.LT("創作時のﾊﾟﾗﾒｰﾀ確認"),
				BririlinText.LT("全設定Lv変更"),
				BririlinText.LT("全テーマLv変更"),
				BririlinText.LT("全舞台Lv変更"),
				BririlinText.LT("外出先全解放"),
				BririlinText.LT("創作時の時間経過速度UP"),
				BririlinText.LT("プラン全解放"),
				BririlinText.LT("喜び実行"),
				BririlinText.LT("悲しみ実行"),
				BririlinText.LT("表彰式"),
				BririlinText.LT("課題全解放"),
				BririlinText.LT("全社の新密度"),
				BririlinText.LT("アシスタント全解放"),
				BririlinText.LT("高速化解放"),
				BririlinText.LT("プラン発動"),
				BririlinText.LT("授賞式"),
				BririlinText.LT("引越し"),
				BririlinText.LT("体力回復"),
				BririlinText.LT("売上レート確認"),
				BririlinText.LT("漫画判定確認"),
				BririlinText.LT("固有ファン層"),
				BririlinText.LT("全社ファン数最大"),
				BririlinText.LT("アシスタント最大"),
				BririlinText.LT("機材レベル最大"),
				BririlinText.LT("エンディング"),
				BririlinText.LT("設定開閉"),
				BririlinText.LT("会話確認"),
				BririlinText.LT("ニュース確認(一部ﾌｧﾝﾚﾀｰ)"),
				BririlinText.LT("ファンレター確認"),
				BririlinText.LT("外出ワード確認"),
				BririlinText.LT("回イベント確認"),
				BririlinText.LT("吹き出し確認"),
				BririlinText.LT("吹き出し確認2"),
				BririlinText.LT("イベントメッセージ"),
				BririlinText.LT("ダイアログ確認"),
				BririlinText.LT("連載イベント確認")
			};
		}

		// winFocus_ slot 11 is set to 25 and slots 12 and 13 to -1 before the window is returned.
		winData.winFocus_[11]	= 25;
		winData.winFocus_[12]	= -1;
		winData.winFocus_[13]	= -1;

		return winData;
	}
}
}
