/*
 * Runs several of the game's modal event windows: the play-point score breakdown, the comic
 * parameter help, the new-publisher discovery, the work rhythm change, and the manuscript bringing
 * animation, plus the evaluation window's factory and input step. Each window has a Pro method
 * that handles input and advances counters, returning true when the window should close. Each also
 * has a Draw method that renders from the same fields and registers touch areas. Static Create
 * factories build the window with a type constant and store its data (publisher, comic, vector of
 * finds, previous rhythm) in fields for Pro and Draw to read. Animation speed in the discovery and
 * bringing windows follows how often their Pro method is called, because each call advances a
 * counter once.
 */
using System.Linq;

using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem.lib.graphics;
using mySystem.ui;
using objects;
using system;
using Canvas = bririlin.unity.ui.Canvas;
using script;

using java.util;


namespace resource {
	public partial class EventWindow {
		/// <summary>
		/// Moves the cursor winFocus_[0] over the 8 score rows while keeping it inside a 5-row
		/// visible window whose top row is scrollFocus_. The cursor wraps at both ends. Returns
		/// true only when the close key is pressed.
		/// </summary>
		bool ProPlayPoint() {
			gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
			if (CanvasEx.GetKeyD(gc_, 4194304)) { return true; }

			bool keyUp = CanvasEx.GetKeyDtoA(gc_, 131072);
			bool keyDown = CanvasEx.GetKeyDtoA(gc_, 524288);
			int menuListCount = 8;
			int listCount = 5;
			if (0 < menuListCount) {
				//上下
				if (CanvasEx.GetKeyDtoA(gc_, 131072)) {
					// Adding menuListCount before the modulo keeps the left operand non-negative,
					// because C# % keeps the sign of the dividend; from 0 this gives (0 - 1 + 8) %
					// 8 = 7.
					winFocus_[0] = (winFocus_[0] + (-1) + menuListCount) % menuListCount;
					if (listCount - 1 < menuListCount) {
						if (winFocus_[0] < scrollFocus_) { scrollFocus_--; }
						// Wrapping from the top to row 7 shows the last full page, so scrollFocus_
						// becomes 8 - 5 = 3 and rows 3..7 are visible.
						if (winFocus_[0] == menuListCount - 1) { scrollFocus_ = menuListCount - listCount; }
					}
					if (winFocus_[0] == 0) { scrollFocus_ = 0; }
				}
				if (CanvasEx.GetKeyDtoA(gc_, 524288)) {
					winFocus_[0] = (winFocus_[0] + 1) % menuListCount;
					if (listCount - 1 < menuListCount) {
						// Keeps the cursor within rows scrollFocus_..scrollFocus_+4; with
						// scrollFocus_ 0 and the cursor moving to 5, 0 + 4 < 5, so the window
						// scrolls down to start at 1.
						if (scrollFocus_ + (listCount - 1) < winFocus_[0]) { scrollFocus_++; }
					}
					// Wrapping from row 7 back to row 0 also jumps the window back to the top.
					if (winFocus_[0] == 0) { scrollFocus_ = 0; }
				}
			}
			return false;
		}

		/// <summary>
		/// Draws the high score header and then the visible slice of the 8 score items, starting at
		/// scrollFocus_. Each item shows its raw value text, an arrow, and the points it
		/// contributes. It also registers one touch area per drawn row and outlines the row under
		/// the cursor.
		/// </summary>
		void DrawPlayPoint(Graphics g) {
			int titleWidth = DISP_WINDOW_WITDH;
			int height = 218;
			AppData.DrawWindow(g, -1, rankTitle_, titleWidth, height, 1, null, true, false);
			AppData.DrawBox(g, 8, 42, 218, 164);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
			GraphicsEx.DrawStringEx(g, rankPoint_.name_, 17, 38, 1);
			g.SetColor(200, 100, 60);
			long hightScore_ = rankPoint_.hightScore;
			// A stored high score of zero or less is replaced by the value ColHightScore computes.
			if (hightScore_ <= 0) { hightScore_ = rankPoint_.ColHightScore(); }
			GraphicsEx.DrawAnchorString(g, Language.LT("<0>P", CanvasEx.CommaSeparate(hightScore_)), 148, 38, 65, 0, 4);

			int angmn = 10000;
			string[] pointItemList = new string[] {
				BririlinText.LT("ｸﾘｱﾎﾞｰﾅｽ"),
				BririlinText.LT("ﾄﾛﾌｨｰ獲得数"),
				BririlinText.LT("最大資金"),
				BririlinText.LT("最大ｺﾐｯｸｽ販売数"),
				BririlinText.LT("漫画家ランク"),
				BririlinText.LT("漫画の創作数"),
				BririlinText.LT("プランの数"),
				BririlinText.LT("資産ﾗﾝｷﾝｸﾞ"),
			};
			//スクロール
			int scrollContent = scrollFocus_;
			int scrollContentMax = pointItemList.Length;
			if (scrollContent < 0) { scrollContent = 0; }
			int scrollItemNum = 5;
			// The scroll bar collapses to a single fixed item only when the list has 4 or fewer
			// entries; with 8 entries and 5 visible, 8 - 4 = 4, so the normal bar is drawn.
			if (scrollContentMax - (scrollItemNum - 1) <= 0) {
				scrollContent = 0;
				scrollContentMax = 0;
				scrollItemNum = 1;
			}

			int[] oPos = GraphicsEx.GetOffSetPos();
			DrawVerticalScroll(g, DISP_SCROLL_BAR_X, 42, 3, 165, 196608, scrollContentMax, scrollItemNum);

			long pnMoneyRank = rankPoint_.moneyRank_;
			// A money rank of zero or less, or one past the end of the ranking table, is treated
			// as 101, so the last reward below becomes (101 - 101) * -1 * 100000 = 0.
			if (rankPoint_.moneyRank_ <= 0 || ap_.ranking_.Length <= rankPoint_.moneyRank_) { pnMoneyRank = 101; }

			// Points per item use integer scaling; for example maxMoney_ 25000 gives 25000 / 10000
			// = 2, and moneyRank_ 3 gives (3 - 101) * -1 * 100000 = 9,800,000.
			long[] rankReward = new long[] 
				{
					rankPoint_.clearBonus_,
					rankPoint_.winningBonus_ * 1000000,
					rankPoint_.maxMoney_ / 10000,
					rankPoint_.maxSaleNum_ / 100,
					rankPoint_.comicRank_ * 1000000,
					rankPoint_.createComicNum_ * 100,
					rankPoint_.openPlanNum_ * 100000,
					((pnMoneyRank - 101) * -1) * 100000
				};
			string pnClear = BririlinText.LT("未ｸﾘｱ");
			if (0 < rankPoint_.clearBonus_) { pnClear = BririlinText.LT("ｸﾘｱ"); }
			// Uses the same range test as pnMoneyRank, so an unranked value shows the
			// out-of-ranking label rather than a number.
			string pnmR = BririlinText.LT("<0>位", rankPoint_.moneyRank_);
			if (rankPoint_.moneyRank_ <= 0 || ap_.ranking_.Length <= rankPoint_.moneyRank_) { pnmR = BririlinText.LT("圏外"); }
			string[] rankRewardText = new string[] {
				pnClear,
				string.Format("{0}/{1}", rankPoint_.winningBonus_, ap_.trophyList_.Length),
				BririlinText.LT("<0>万", CanvasEx.CommaSeparate(rankPoint_.maxMoney_)),
				BririlinText.LT("<0>冊", CanvasEx.CommaSeparate(rankPoint_.maxSaleNum_)),
				BririlinText.LT("ﾗﾝｸ <0>", rankPoint_.comicRank_),
				BririlinText.LT("<0>作", rankPoint_.createComicNum_),
				string.Concat("", rankPoint_.openPlanNum_, "/14"),
				pnmR,
			};
			// Rewards欄
			int pFocus = 0;
			// pFocus is the cursor's offset inside the visible window (0..4); it stays 0 if the
			// cursor lies outside the window.
			if (scrollFocus_ == winFocus_[0]) { pFocus = 0; }
			if (scrollFocus_ + 1 == winFocus_[0]) { pFocus = 1; }
			if (scrollFocus_ + 2 == winFocus_[0]) { pFocus = 2; }
			if (scrollFocus_ + 3 == winFocus_[0]) { pFocus = 3; }
			if (scrollFocus_ + 4 == winFocus_[0]) { pFocus = 4; }
			int lHight = 32;
			g.SetColor(182, 233, 255);
			int i = 0;
			// isc walks the five visible item indices while i counts the rows actually drawn, so a
			// row's y position is 58 + i * 32. The bounds test stops drawing past the 8th item.
			for (int isc = scrollFocus_; isc < scrollFocus_ + 5; isc++) {
				if (isc < rankReward.Length) {
					g.SetColor(220, 220, 255);
					// Each 32-pixel row is split into two 16-pixel bands: the upper one holds the
					// label and value text, and the lower one holds the points.
					GraphicsEx.FillRectEx(g, 10, 58 + (i * lHight) - 15, 216, lHight / 2);
					g.SetColor(255, 255, 255);
					GraphicsEx.FillRectEx(g, 10, 58 + (i * lHight) - 15 + lHight / 2, 216, lHight / 2);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
					GraphicsEx.DrawStringEx(g, pointItemList[isc], 17, 58 + (i * lHight) - 1, 1);
					GraphicsEx.DrawAnchorString(g, rankRewardText[isc], 110, 58 + (i * lHight) - 1, 92, 0, 4);
					GraphicsEx.DrawStringEx(g, BririlinText.LT("→"), 63, 73 + (i * lHight) - 1, 1);
					g.SetColor(200, 100, 60);
					GraphicsEx.DrawAnchorString(g, Language.LT("<0>P", CanvasEx.CommaSeparate(rankReward[isc])), 110, 74 + (i * lHight) - 2 - 1, 92, 0, 4);
					//タッチの登録
					AddTouchListEx(11, 10, 58 + (i * lHight) - 15, 215, lHight / 2 - 1, 196608 | isc, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
					// Each row's touch area carries the code 196608 | isc, so the item index
					// travels in the low bits of the touch code.
					i++;
				}
			}
			g.SetColor(GraphicsEx.DEFAULT_CURSOR_COLOR);
			// The cursor frame is drawn after all rows so it stays on top, and it matches the
			// upper band of the focused row.
			GraphicsEx.DrawRectEx(g, 10, 58 + (pFocus * lHight) - 15, 215, lHight / 2 - 1);
		}

		//コミックパラメータ表示  2017/03/01
		public static EventWindow CreateComicParamInfo(int after) {
			EventWindow ew = new EventWindow(TYPE_COMIC_PARAM_INFO, after, 1);
			return ew;
		}

		/// <summary>
		/// Closes on either of the two checked keys; there is nothing else to select in this help
		/// window.
		/// </summary>
		bool ProComicParamInfo() {
			gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
			if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304)) {
				return true;
			}
			return false;
		}

		void DrawComicParamInfo(Graphics g) {
			int titleWidth = DISP_DIALOG_WITDH;
			int height = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("漫画の説明"), titleWidth, height, 1, null, true, false);

			string[] pItems = new string[] { 
				BririlinText.LT("画力   … 漫画の絵のうまさ"),
				BririlinText.LT("ｷｬﾗｸﾀｰ … 登場ｷｬﾗの魅力"),
				BririlinText.LT("ｽﾄｰﾘｰ  … お話のおもしろさ"),
				BririlinText.LT("個性   … 他にない良さ")
			};
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			for (int i = 0; i < pItems.Length; i++) {
				// Image 39 is a strip of 15x15 icons; the source y of i * 15 picks the icon for
				// the i-th parameter line.
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(39), 25, 37 + (i * 18), 0, i * 15, 15, 15);
				GraphicsEx.DrawStringEx(g, pItems[i], 46, 49 + (i * 18), 1);
			}
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		/// <summary>
		/// Each element of the vector must be an int[] whose first value is a publisher index.
		/// DrawFindCompany reads it from the head of the list.
		/// </summary>
		public static EventWindow CreateFindCompany(int after, java.util.Vector v) {
			EventWindow ew = new EventWindow(EventWindow.TYPE_FIND_COMPANY, after, 1);
			ew.findCompanyList_ = v;
			return ew;
		}

		/// <summary>
		/// Grows newFindAnimCount_ by 4 per call up to a cap of 87, so the reveal finishes on the
		/// 22nd call (4 * 22 = 88, clamped to 87). The sound plays whenever the counter is 0.
		/// </summary>
		bool ProFindCompany() {
			gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
			if (newFindAnimCount_ == 0) { ap_.sndMana_.PlaySe(7); }
			newFindAnimCount_ += 4;
			if (87 <= newFindAnimCount_) {
				newFindAnimCount_ = 87;
				gc_.SetSoftLabel(string.Empty, "戻る", null, null);
				if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304)) {
					//消して次の発見があるかもしれないのでチェック
					if (0 < findCompanyList_.Size()) {
						// Dropping the shown entry and resetting the counter replays the reveal,
						// including its sound, for the next find. The window closes only once the
						// vector is empty.
						findCompanyList_.RemoveElementAt(0);
						newFindAnimCount_ = 0;
						if (findCompanyList_.Size() <= 0) { return true; }
					} else { return true; }
				}
			}
			return false;
		}



		/// <summary>
		/// Reveals the head of findCompanyList_ by clipping the dialog to a height of
		/// newFindAnimCount_ starting at y 29, so the content uncovers from the top down. The
		/// publisher comes from the player's current myRoad_ row of publishData_.
		/// </summary>
		void DrawFindCompany(Graphics g) {
			int titleWidth = DISP_DIALOG_WITDH;
			int height = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("新発見"), titleWidth, height, 1, null, true, false);
			blinkCount_.BlinkCount();
			GraphicsEx.SetClipEx(g, 0, 29, 206, newFindAnimCount_);
			// This requires a non-empty list; ProFindCompany closes the window as soon as the list
			// empties.
			int index = (int)((int[])findCompanyList_.ElementAt(0))[0];
			string name_ = ap_.publishData_[ap_.player.myRoad_][index].name;
			ap_.publishData_[ap_.player.myRoad_][index].Draw(g, 25, 34);

			g.SetColor(26, 121, DISP_WINDOW_WITDH);
			GraphicsEx.DrawAnchorString(g, BririlinText.LT("出版社"), 83, 49, 113, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			// The width of the whole bracketed name centres the text inside the 113-pixel box at x
			// 83. The brackets and the name are then drawn separately so the name can use a
			// different colour from the brackets.
			int wid1 = g.GetFont().StringWidth(BririlinText.LT("｢<0>｣", name_));
			int[] xy = GraphicsEx.GetAnchorPos(wid1, 0, 83, 69, 113, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			g.SetColor(26, 121, DISP_WINDOW_WITDH);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("｢"), xy[0] - 3, 69, 1);
			int wid2 = g.GetFont().StringWidth(BririlinText.LT("｢"));
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, name_, xy[0] + wid2 + 5 - 3, 69, 1);
			int wid3 = g.GetFont().StringWidth(name_);
			g.SetColor(26, 121, DISP_WINDOW_WITDH); 
			GraphicsEx.DrawStringEx(g, BririlinText.LT("｣"), xy[0] + wid2 + wid3 + 5 + 5 - 3, 69, 1);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("を新しく発見しました"), 55, 110, 1);
			if (blinkCount_.GetFlag()) {
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), DISP_PAGE_ARRORW_SPACE, 109, 86, 21, 7, 5);
			}
			GraphicsEx.ClearClipEx(g);

			// The player figure is drawn under its own clip after the reveal clip is cleared, so
			// it is not hidden by the reveal animation.
			GraphicsEx.SetClipEx(g, 12, 86, 26, 29);
			Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 12, 104);
			GraphicsEx.ClearClipEx(g);

			if (blinkCount_.GetFlag()) {
				DrawMark(g, 19, 76, 3);
			}
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}


		public static EventWindow CreateChangeRhythm(int after) {
			EventWindow ew = new EventWindow(EventWindow.TYPE_CHANGE_RHYTHM, after, 1);
				// Records the rhythm state before editing so ProChangeRhythm can tell on close
				// whether it changed.
				ew.changeRhythmOldState_ = ew.ap_.player.stateList[9];
			return ew;
		}

		/// <summary>
		/// Row 0 of the cursor edits the working rhythm in stateList[9], and row 1 edits
		/// lifeRyhthm_; each uses FocusPro over 3 choices. On close, the fixed event matching the
		/// chosen rhythm runs if it is allowed. A popup estimating the remaining days follows when
		/// the rhythm changed while actionState[1] is 0.
		/// </summary>
		bool ProChangeRhythm() {
			winFocus_[0] = FocusPro(winFocus_[0], 2, 0);
			int i = ap_.player.stateList[9];
			if (winFocus_[0] == 0) {
				ap_.player.stateList[9] = FocusPro(ap_.player.stateList[9], 3, 1);
			} else {
				ap_.lifeRyhthm_ = FocusPro(ap_.lifeRyhthm_, 3, 1);
			}

			gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
			if (CanvasEx.GetKeyD(gc_, 4194304)) {
				if (ap_.player.stateList[9] == 0 && ap_.CheckExeEvent(34)) { ap_.ExeFixedEvent(34); }
				if (ap_.player.stateList[9] == 1 && ap_.CheckExeEvent(33)) { ap_.ExeFixedEvent(33); }
				if (ap_.player.stateList[9] == 2 && ap_.CheckExeEvent(35)) { ap_.ExeFixedEvent(35); }
				if (changeRhythmOldState_ != ap_.player.stateList[9] && ap_.player.actionState[1] == 0) {
					Comic com = null;
					// Creation types 2 and 3 take the comic at serialIndex_; otherwise the most
					// recently added comic is used.
					if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
						com = ap_.GetComic(ap_.player.serialIndex_);
					} else {
						com = (Comic)ap_.comicList_.LastElement();
					}
					string[] lText = new string[]{
					BririlinText.LT("過酷"),
					BririlinText.LT("ふつう"),
					BririlinText.LT("ゆっくり")
					};

					//リズムに寄る作業時間の変化
					int createWorkTime = 15;
					// Working hours per day for each rhythm: 19, 15 or 12.
					if (ap_.player.stateList[9] == 0) { createWorkTime = 19; }
					if (ap_.player.stateList[9] == 1) { createWorkTime = 15; }
					if (ap_.player.stateList[9] == 2) { createWorkTime = 12; }
					//リズムに寄る残りの作業時間と今のスピードでかかる日数の表示
					int nowRestTime = com.createEndPeriod_ - com.createNowPeriod_;
					int nowSpeed = ap_.player.GetCreateSpeed();
					int nowSpeedPerDay = nowSpeed * createWorkTime;
					// Example: a remaining amount of 100, speed 2 and 15 hours give a daily output
					// of 30. restDay is 3 and restTime is (100 % 30) / 2 = 5, plus 9 idle hours
					// for each of the 2 earlier days, giving 23. That adds no extra day, but 23
					// exceeds 15 working hours, so restDay ends as 4.
					int restDay = nowRestTime / nowSpeedPerDay;
					int restTime = (nowRestTime % nowSpeedPerDay) / nowSpeed;
					restTime += (24 - createWorkTime) * (restDay - 1);
					restDay += restTime / 24;
					restTime %= 24;
					if (0 < restTime - createWorkTime) { restDay++; }
					string restDayMessage = string.Empty;
					if (restDay <= 0) {
						restDayMessage = BririlinText.LT("まもなく終わりそうです。");
					} else {
						restDayMessage = BririlinText.LT("<0>ﾘｽﾞﾑで <1>日くらいで\n終わりそうです。", string.Concat(lText[ap_.player.stateList[9]], "\t", restDay));
					}
					ap_.AddPopup(CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_,
						 restDayMessage, 0, 1));
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws two panels 47 pixels apart: the first for the working rhythm and the second for
		/// the rhythm without creation. Each shows the hours of its current choice and three choice
		/// buttons. The focused panel gets a highlighted border, and touch codes put the panel
		/// index or the choice index in the low bits.
		/// </summary>
		void DrawChangeRhythm(Graphics g) {
			int titleWidth = DISP_DIALOG_WITDH;
			int height = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("リズム変更"), titleWidth, height, 1, null, true, false);
			string[] rhythm_hard = new string[] 
				{
					BririlinText.LT("9：00～4：00"),
					BririlinText.LT("9：00～23：00"),
					BririlinText.LT("9：00～18：00"),
				};
			string[] rhythm_Item = new string[]
				{
					BririlinText.LT("過酷"),
					BririlinText.LT("ふつう"),
					BririlinText.LT("ゆったり"),
				};

			for (int j = 0; j < 2; j++) {
				g.SetColor(96, 128, 160);
				GraphicsEx.FillRectEx(g, 12, 26 + (47 * j), 205, 44);
				g.SetColor(160, 160, 160);
				if (winFocus_[0] == j) { g.SetColor(223, 160, 160); }
				GraphicsEx.DrawRectEx(g, 12, 26 + (47 * j), 205, 44);
				AddTouchListEx(3, 12, 28 + (47 * j), 206, 42, 196608 | j, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 0, 0));

				g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
				if (j == 0) {
					GraphicsEx.DrawStringEx(g, BririlinText.LT("作業中"), 34, 41, 1);
					GraphicsEx.DrawStringBoldEx(g, rhythm_hard[ap_.player.stateList[9]], 100, 41, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
				} else if (j == 1) {
					GraphicsEx.DrawStringEx(g, BririlinText.LT("創作なし"), 34, 88, 1);
					GraphicsEx.DrawStringBoldEx(g, rhythm_hard[ap_.lifeRyhthm_], 100, 88, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
				}
				for (int i = 0; i < rhythm_Item.Length; i++) {
					bool nowFocusSelectItem = false;
					if (j == 0 && i == ap_.player.stateList[9]) { nowFocusSelectItem = true; }
					if (j == 1 && i == ap_.lifeRyhthm_) { nowFocusSelectItem = true; }

					//座標X位置の微調整
					int adChangePixelX_PxData = 0;
					if (i == 1) { adChangePixelX_PxData = 56; }
					if (i == 2) { adChangePixelX_PxData = 112; }
					int itemNum = (nowFocusSelectItem ? 1 : 0);
					// The source x of 55 * itemNum picks the selected or unselected button frame
					// from image 140.
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(140), 34 + adChangePixelX_PxData, 61 + (j * 47) - 16, 55 * itemNum, 0, 55, 24);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					// Centres the label on x 62 + offset by subtracting half of its rendered
					// width.
					GraphicsEx.DrawStringBoldEx(g, rhythm_Item[i], 40 + adChangePixelX_PxData + 22 - (g.GetFont().StringWidth(rhythm_Item[i]) / 2), 61 + (j * 47), GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					if (j == 0) { AddTouchListEx(3, 34 + adChangePixelX_PxData, 61 + (j * 47) - 16, 55, 24, 1638400 | i, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0)); }
					if (j == 1) { AddTouchListEx(3, 34 + adChangePixelX_PxData, 61 + (j * 47) - 16, 55, 24, 1703936 | i, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0)); }
				}
			}
		}


		//持ち込みイベント 2019/11/12
		public static EventWindow CreateBringing(int after, script.Publisher pub) {
			EventWindow ew = new EventWindow(EventWindow.TYPE_BRINGING, after, 0);
			ew.winPub_ = pub;
			//編集者のセリフテーブル
			objects.ObjectBase.BALLOON[] bl1 = new objects.ObjectBase.BALLOON[] { 
				objects.ObjectBase.BALLOON.DOKI_DOKI,
				objects.ObjectBase.BALLOON.GANBARUZO,
				objects.ObjectBase.BALLOON.RIRAKKUSU };
			objects.ObjectBase.BALLOON[] bl2 = new objects.ObjectBase.BALLOON[] { 
				objects.ObjectBase.BALLOON.KONNITIWA,
				objects.ObjectBase.BALLOON.YOROSHIKU };
			objects.ObjectBase.BALLOON[] bl3 = new objects.ObjectBase.BALLOON[] { 
				objects.ObjectBase.BALLOON.DOREDORE,
				objects.ObjectBase.BALLOON.MUMUMU };
			bringingComment_ = new objects.ObjectBase.BALLOON[3];
			bringingComment_[0] = bl1[CanvasEx.GetRandInt(Canvas.GetInstance(), bl1.Length)];
			bringingComment_[1] = bl2[CanvasEx.GetRandInt(Canvas.GetInstance(), bl2.Length)];
			bringingComment_[2] = bl3[CanvasEx.GetRandInt(Canvas.GetInstance(), bl3.Length)];
			return ew;
		}

		/// <summary>
		/// Advances a five-phase animation: phase k ends when bringingCount_ reaches 60, 40, 10, 20
		/// or 30, and the counter then resets. The last phase never ends, and its counter keeps
		/// growing. The confirm key closes the window only after more than 10 counts into the last
		/// phase; the skip key closes it at any time.
		/// </summary>
		bool ProBringing() {
			//アニメカウント(タイマー)
			bringingCount_++;
			int[] adBinningTime = new int[] { 60, 40, 10, 20, 30 };
			if (bringingCount_ >= adBinningTime[bringingStep_]) {
				if (bringingStep_ < (adBinningTime.Length - 1)) {
					bringingStep_++;
					bringingCount_ = 0;
				}
			}
			gc_.SetSoftLabel(string.Empty, BririlinText.LT("ｽｷｯﾌﾟ"), null, null);
			if (CanvasEx.GetKeyD(gc_, 1048576) && bringingCount_ > 10 && bringingStep_ >= (adBinningTime.Length - 1)) {
				return true;
			}
			if (CanvasEx.GetKeyD(gc_, 4194304)) { return true; }
			return false;
		}

		/// <summary>
		/// Phase 0 shows the player walking right 2 pixels per count from x 30 with a speech
		/// balloon. The scene then darkens by (count - 40) * 12 alpha; count 50 gives 120. Phase 1
		/// switches the background and fades back in from 255 over the first 20 counts. Phases 2 to
		/// 4 place the player at x 110, facing the editor, who is animated at x 146 from phase 1
		/// on.
		/// </summary>
		void DrawBringing(Graphics g) {
			int titleWidth = DISP_DIALOG_WITDH;
			int height = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("持ち込み"), titleWidth, height, 1, null, true, false);
			//全体
			int craddle1PosX = 30;
			int y = 28;
			if (bringingStep_ == 0) {
				int ofsx = (bringingCount_ * 2) + craddle1PosX;
				GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(162), craddle1PosX, y);
				GraphicsEx.SetClipEx(g, craddle1PosX + 1, y + 1, 166, 68);
				if (bringingCount_ < 30) { DrawFukidashi(g, ofsx, y + 54, bringingComment_[0]); }
				//本人
				Human.DrawHuman(g, 1, ap_.player.headID_, ap_.player.bodyID_, ofsx, y + 50);
				//封筒
				int[] envPos = GetEnvelopePos(1, Human.counter_.GetPassCount(), ofsx, y + 50);
				if (envPos != null) {
					GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), envPos[0], envPos[1]);
				}
				//暗幕	
				if (bringingCount_ > 40) {
					int alpha_ = ((bringingCount_ - 40) * 12);
					alpha_ = AppData.Clamp(alpha_, 0, 255);
					ap_.FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, alpha_);
				}

				GraphicsEx.ClearClipEx(g);
			}
			if (bringingStep_ >= 1) {
				GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(161), 30, y);
				GraphicsEx.SetClipEx(g, craddle1PosX + 1, y + 1, 166, 68);
				int ofsx = (bringingCount_ * 2) + craddle1PosX;
				if (bringingStep_ == 1) {
					Human.DrawHuman(g, 1, ap_.player.headID_, ap_.player.bodyID_, ofsx, y + 50);
					//封筒
					int[] envPos = GetEnvelopePos(1, Human.counter_.GetPassCount(), ofsx, y + 50);
					if (envPos != null) {
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), envPos[0], envPos[1]);
					}
				}
				if (bringingStep_ == 2) {
					ofsx = 80 + craddle1PosX;
					//本人
					Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, ofsx, y + 50);
					//封筒
					int[] envPos = GetEnvelopePos(0, Human.counter_.GetPassCount(), ofsx, y + 50);
					if (envPos != null) {
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), envPos[0], envPos[1]);
					}
				}
				if (bringingStep_ == 3) {
					ofsx = 80 + craddle1PosX + 2;
					//本人
					if (bringingCount_ < 30) { DrawFukidashi(g, ofsx, y + 50, bringingComment_[1]); }
					Human.DrawHuman(g, 15, ap_.player.headID_, ap_.player.bodyID_, ofsx, y + 50 + 8);
					//封筒
					int[] envPos = GetEnvelopePos(15, Human.counter_.GetPassCount(), ofsx, y + 50);
					if (envPos != null) {
						GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(163), envPos[0], envPos[1]);
					}
				}
				if (bringingStep_ == 4) {
					ofsx = 80 + craddle1PosX;
					Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, ofsx, y + 50);
				}

				if (bringingStep_ == 4) {
					ofsx = (bringingCount_ * 2) + craddle1PosX;
					if (bringingCount_ < 30) { DrawFukidashi(g, 148, y + 50, bringingComment_[2]); }
				}

				// The editor changes frame every 6 counts and cycles through the length of
				// animation list 2.
				int animCount = bringingCount_ / 6 % Human.animList[2].Length;
				Human.DrawHuman(g, 2, animCount, winPub_.headID_, winPub_.bodyID_, 146, y + 50);

				if (bringingStep_ == 1 && bringingCount_ < 20) {
					int alpha_ = 255 - (bringingCount_ * 12);
					alpha_ = AppData.Clamp(alpha_, 0, 255);
					ap_.FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, alpha_);
				}

				GraphicsEx.ClearClipEx(g);
			}
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>に持ち込みにきました",winPub_.name), 120, y + 86, 2);
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		public void DrawFukidashi(Graphics g, int x, int y, objects.ObjectBase.BALLOON type) {
			// Balloon types of 100 or more are shifted by (-26, -40) from the given point; smaller
			// types are drawn at the point itself.
			if ((int)type < 100) {
				objects.ObjectBase.DrawFukidashi(g, x, y, type);
			} else {
				int x2 = x - 10 - 20 + 10 - 6;
				int y2 = y - 20 - 20;
				ObjectBase.DrawFukidashi(g, x2, y2, type);
			}
		}

		/// <summary>
		/// Finds the envelope sprite (imageID 1) in animation frame count of the given state and
		/// returns its screen position plus a per-state offset indexed by count. Returns null when
		/// that frame has a single sprite or no envelope. count must be a valid index both into the
		/// frames and into the offset table, which has 2 entries for states 0 and 15 and 4
		/// otherwise.
		/// </summary>
		public int[] GetEnvelopePos(int state, int count, int x, int y) {
			MySprite envSpr = null;
			for (int i = 0; i < Human.animList[state].Length; i++) {
				MySprite[] spr = Human.animList[state][count];
				if (1 < spr.Length) {
					for (int j = 0; j < spr.Length; j++) {
						if (spr[j].imageID == 1) {
							envSpr = spr[j];
							break;
						}
					}
				}
				if (envSpr != null) { break; }
			}
			if (envSpr != null) {
				int[][] mpc;
				if (state == 0) {
					mpc = new int[][]{new int[]{-3, 10}, new int[]{-3, 10}};
				} else if (state == 15) {
					mpc = new int[][]{new int[]{21, 0}, new int[]{21, 0}};
				} else {
					mpc = new int[][]{new int[]{-3, 10}, new int[]{4, 9}, new int[]{-3, 10}, new int[]{-6, 8}};
				}
				return new int[]{x + envSpr.x + mpc[count][0], y + envSpr.y + mpc[count][1]};
			}
			return null;
		}


		//持ち込みの評価  2019/11/20
		public static EventWindow CreateEvaluation(int after, Comic com, script.Publisher pub, int judg) {
			EventWindow ew = new EventWindow(EventWindow.TYPE_EVALUATION, after, 0);
			ew.winPub_ = pub;
			ew.winCom_ = com;
			ew.winExeNum_ = judg;
			return ew;
		}

		/// <summary>
		/// Closes only on the confirm key; unlike the other windows, it sets no soft label here.
		/// </summary>
		bool ProEvaluation() {
			if (CanvasEx.GetKeyD(gc_, 1048576)) {
				return true;
			}
			return false;
		}
	}
}
