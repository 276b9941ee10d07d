/*
 * Runs one frame of the comic-creation setup window as a state machine keyed on winExeNum_: state
 * 0 is the main form, states 1 to 3 are pickers that write into createComic.setting_ and fall back
 * to state 0, state 6 waits on a confirmation dialog, and state 5 commits. createMode_ sets which
 * keys and rows are live and what committing does: mode 0 adds a new comic to comicList_, mode 1
 * resets the comic and picks a knowledge effect, and mode 2 only adds addKnowPoint_ to
 * setting_[3]. setting_[3] holds the knowledge points, and winFocus_[0] is the main-form row. The
 * method returns true when the caller should close the window (cancel in modes 0 and 1, or after
 * state 5) and false otherwise.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using kfw;
using mySystem.ui;
using mySystem.lib.geom;
using java.util;
using java.lang;
using kfw.panel;
using script;
using main;
using system;

namespace resource
{
    public partial class EventWindow {

        /// <summary>
        /// Called once per frame; all progress is kept in fields such as winExeNum_, winFocus_,
        /// createStartTmpFocus_, addKnowPoint_ and dialog_, so each call handles only the input of
        /// that frame.
        /// </summary>
        private bool ProCreateStart()
        {
            
            // State 0 is the main form with rows 0 to 5: name, the setting_[0] picker, the
            // setting_[1] grid, the setting_[2] grid, knowledge amount, and confirm.
            if (winExeNum_ == 0)
            {
                
                // Mode 0 can only be cancelled with C; createReturnState_ 0 goes with that cancel,
                // while a commit in state 5 sets 1.
                if (createMode_ == 0)
                {
                    gc_.SetSoftLabel("", BririlinText.LT ("戻る"), null, null);
                    if (CanvasEx.GetKeyD(gc_, device.SpecialKey.C_SK)) {
                        createReturnState_ = 0;
                        return true;
                    }
                }
                else if (createMode_ == 1)
                {
                    // Mode 1 allows both cancel (C) and a details overlay (B).
                    gc_.SetSoftLabel(BririlinText.LT ("詳細"), BririlinText.LT ("戻る"), null, null);
                    if (CanvasEx.GetKeyD(gc_, device.SpecialKey.C_SK)) {
                        createReturnState_ = 0;
                        return true;
                    }
                    if (CanvasEx.GetKeyD(gc_, device.SpecialKey.B_SK)) {
						refreshBackImgFlag_ = true;
						// The details window is inserted at index 0 of ap_.subEvent rather than
						// appended, and refreshBackImgFlag_ is set each time another window or
						// dialog is pushed over this one.
						ap_.subEvent.InsertElementAt (CreateDetails (-1, createComic), 0);
                    }
                }
                else if (createMode_ == 2)
                {
                    // Mode 2 has no cancel key; the window only leaves through state 5, so it
                    // always returns true there.
                    gc_.SetSoftLabel(BririlinText.LT ("詳細"), "", null, null);
                    if (CanvasEx.GetKeyD(gc_, device.SpecialKey.B_SK)) {
						refreshBackImgFlag_ = true;
						ap_.subEvent.InsertElementAt (CreateDetails (-1, createComic), 0);
                    }
                }

                // Mode 0 cycles through all six rows with wrap-around, e.g. UP on row 0 goes to
                // row 5 and DOWN on row 5 goes to row 0.
                if (createMode_ == 0)
                {
                    if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.UP_SK)) {
                        winFocus_[0]--;
                        if (winFocus_[0] < 0) {
                            winFocus_[0] = 5;
                        }
                    }
                    if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.DOWN_SK)) {
                        winFocus_[0]++;
                        if (5 < winFocus_[0]) {
                            winFocus_[0] = 0;
                        }
                    }
                }
                // Modes 1 and 2 only toggle between row 4 (knowledge) and row 5 (confirm); from
                // any other row, either key lands on row 4.
                if (createMode_ == 1 || createMode_ == 2)
                {
                    if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.UP_SK) || CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.DOWN_SK)) {
                        if (winFocus_[0] == 4) {
                            winFocus_[0] = 5;
                        } else {
                            winFocus_[0] = 4;
                        }
                    }
                }

                // R and L are shortcuts for the knowledge amount: outside mode 2 they set
                // setting_[3] directly, and in mode 2 they set the extra amount addKnowPoint_
                // instead.
                if (createMode_ != 2)
                {
                    if (CanvasEx.GetKeyDtoA (gc_, device.SpecialKey.R_SK)) {
						// The largest allowed value is the smaller of the current and maximum
						// knowledge points, e.g. 40 current and 100 max gives 40.
						int knowPoint = ap_.player.stateList[AppData.STATE_KNOW_POINT] <= ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] ? ap_.player.stateList[AppData.STATE_KNOW_POINT] : ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX];
                        createComic.setting_[3] = knowPoint;
                    }
                    
                    if (CanvasEx.GetKeyDtoA (gc_, device.SpecialKey.L_SK)) {
                        createComic.setting_[3] = 0;
                    }
                }
                else
                {

                    if (CanvasEx.GetKeyDtoA (gc_, device.SpecialKey.R_SK)) {
                        // In mode 2 the extra amount is limited both by current points and by the
                        // room left under the max, e.g. current 40, max 100 and setting_[3] 70
                        // give min(40, 30) = 30.
                        int maxPoint = ap_.player.stateList[AppData.STATE_KNOW_POINT] <= ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] - createComic.setting_[3] ? ap_.player.stateList[AppData.STATE_KNOW_POINT] : ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] - createComic.setting_[3];
						addKnowPoint_ = maxPoint;
                    }

                    if (CanvasEx.GetKeyDtoA (gc_, device.SpecialKey.L_SK)) {
                        
                        addKnowPoint_ = 0;
                    }
                }

                // On the knowledge row, LEFT and RIGHT step the amount by one per press.
                if (winFocus_[0] == 4)
                {
                    int change = 1;
                    if (createMode_ == 2)
                    {
                        if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.RIGHT_SK))
                        {
                            addKnowPoint_ += change;
                            // The checks are an else-if chain: the room under the max is only
                            // checked when the amount did not already exceed the current points.
                            if (addKnowPoint_ > ap_.player.stateList[AppData.STATE_KNOW_POINT])
                            {
                                addKnowPoint_ = ap_.player.stateList[AppData.STATE_KNOW_POINT];
                            }
                            else if (addKnowPoint_ + createComic.setting_[3] > ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX])
                            {
                                addKnowPoint_ = ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] - createComic.setting_[3];
                            }
                        }
                        if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.LEFT_SK))
                        {
                            addKnowPoint_ -= change;
                            if (addKnowPoint_ < 0)
                            {
                                addKnowPoint_ = 0;
                            }
                        }
                    }
                    else
                    {
						// Same bound as the R shortcut: setting_[3] ranges from 0 to min(current,
						// max) knowledge points.
						int knowPoint = ap_.player.stateList[AppData.STATE_KNOW_POINT] <= ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] ? ap_.player.stateList[AppData.STATE_KNOW_POINT] : ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX];
                        if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.RIGHT_SK))
                        {
                            createComic.setting_[3] += change;
                            if (knowPoint < createComic.setting_[3])
                            {
                                createComic.setting_[3] = knowPoint;
                            }
                        }
                        if (CanvasEx.GetKeyDtoA(gc_, device.SpecialKey.LEFT_SK))
                        {
                            createComic.setting_[3] -= change;
                            if (createComic.setting_[3] < 0)
                            {
                                createComic.setting_[3] = 0;
                            }
                        }
                    }
                }

                //決定入力
				if(CanvasEx.GetKeyD(gc_, device.SpecialKey.A_SK))
                {
                    //作品名
                    if (winFocus_[0] == 0)
                    {
                        // Name entry opens a MainPanel; the new name arrives later through the
                        // callback, not in this frame.
                        editComicName_ = true;
                        // inputLength only feeds the prompt text; the input field itself always
                        // gets the full COMIC_NAME_MAX_LENGTH, and non-English text shows half of
                        // it.
                        int inputLength = AppData.COMIC_NAME_MAX_LENGTH / 2;
                        if (Language.English()) {
                            inputLength = AppData.COMIC_NAME_MAX_LENGTH;
                        }
                        MainPanel mp = new MainPanel(BririlinText.LT("作品名を入力してください。", inputLength), createComic.name_, AppData.COMIC_NAME_MAX_LENGTH);
                        mp.Show(Canvas.GetInstance(), (ret) =>
                                {
									// A null result leaves the previous name in place.
									if (ret != null)
                                	{
										createComic.name_ = ret;
                                	}
                                });
                        refreshBackImgFlag_ = true;
                    }
                    //テーマ
                    if (winFocus_[0] == 1)
                    {
                        // Row 1 opens the list picker of state 1, which writes setting_[0].
                        winExeNum_ = 1;
                    }
                    //ジャンル
                    if (winFocus_[0] == 2)
                    {
                        // The grid pickers work on createStartTmpFocus_, which starts from the
                        // focus held in createStartThemeFocus_ or createStartStageFocus_.
                        createStartTmpFocus_ = createStartThemeFocus_;
                        winExeNum_ = 2;
                    }
                    //対象年齢
                    if (winFocus_[0] == 3)
                    {
                        createStartTmpFocus_ = createStartStageFocus_;
                        winExeNum_ = 3;
                    }
                    //知識
                    if (winFocus_[0] == 4)
                    {
                    }
                    //決定
                    if (winFocus_[0] == 5)
                    {
                        // Confirm is refused while no knowledge is assigned; a dialog is pushed
                        // and the state stays 0.
                        if (createComic.setting_[3] <= 0)
                        {
							refreshBackImgFlag_ = true;
                            ap_.subEvent.InsertElementAt (
								CreateDialogWindow(-1, BririlinText.LT ("知識が設定されていません"), 0), 0
							);
                        }
                        else
                        {
                            // The estimate depends on the volumes of the entries chosen in
                            // setting_[1] (comTheme_) and setting_[2] (comStage_), scaled by 10
                            // and doubled into baseMoney.
                            int themeVol = ap_.comTheme_[createComic.setting_[1]].volume * 10;
                            int stageVol = ap_.comStage_[createComic.setting_[2]].volume * 10;

                            //制作に掛かる総額 2 = 縦横
                            int baseMoney = (themeVol + stageVol) * 2;
                            //日あたりのCPと1日の作業時間
                            int createPower = 15;
                            //人CPで出来る値段
                            int createMoney = ap_.player.GetCreateSpeed() * createPower;
                            //漫画制作にかかる日数
                            int createDay = baseMoney / createMoney;
                            // Worked example: volumes 5 and 3 give baseMoney 160; speed 2 and
                            // createPower 15 give createMoney 30, so createDay 5 and createTime
                            // 10/2 = 5; adding 9 idle hours for each of 4 days gives 41, so
                            // createDay 6 and createTime 17, and since 17 exceeds 15 the result is
                            // 7 days.
                            int createTime = (baseMoney % createMoney) / ap_.player.GetCreateSpeed();
                            // When createDay is 0 this adds a negative amount, (24 - 15) * -1 =
                            // -9, to the leftover hours.
                            createTime += (24 - createPower) * (createDay - 1);
                            createDay += createTime / 24;
                            createTime = createTime % 24;
                            if (0 < createTime - createPower) {
                                createDay++;
                            }

                            // Only mode 0 warns about long work: at 7 or more estimated days a
                            // yes/no dialog is stored in dialog_ and state 6 handles it; otherwise
                            // state 5 commits on the next call.
                            if (createMode_ == 0)
                            {
                                if (7 <= createDay)
                                {
                                    string mes = BririlinText.LT("作業量が多いですが<br>創作しますか");
									refreshBackImgFlag_ = true;
                                    dialog_ = CreateDialogWindow(-1, mes, 1);
                                    winExeNum_ = 6;
                                }
                                else
                                {
                                    winExeNum_ = 5;
                                }
                            }
                            else
                            {
                                winExeNum_ = 5;
                            }
                        }
					}
				}
                // State 0 never closes the window except through the C cancel above.
                return false;
            }
            else if (winExeNum_ == 1)
            {
                // State 1 is a single-list picker over createSettingList_, cancelled with C back
                // to the form.
                gc_.SetSoftLabel("", BririlinText.LT ("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, device.SpecialKey.C_SK)) {
                    winExeNum_ = 0;
                }
                
                // Only entries that are not Integer.MIN_VALUE are counted, and that count bounds
                // the focus on both axes through FocusPro.
                int themeNum = 0;
                for (int i = 0; i < createSettingList_.Length; i++)
                {
                    if (createSettingList_[i] != Integer.MIN_VALUE)
                    {
                        themeNum++;
                    }
                }
                //縦フォーカス(単品)
                winFocus_[1] = FocusPro(winFocus_[1], themeNum, 0);
                //横フォーカス(単品)
                winFocus_[1] = FocusPro(winFocus_[1], themeNum, 1);

                //決定入力
				if(CanvasEx.GetKeyD(gc_, device.SpecialKey.A_SK))
                {
                    // The chosen entry is copied straight from createSettingList_ at the focused
                    // index into setting_[0].
                    createComic.setting_[0] = createSettingList_[winFocus_[1]];
                    winExeNum_ = 0;
				}
                return false;
            }
            else if (winExeNum_ == 2 || winExeNum_ == 3)
            {
                // States 2 and 3 share one five-row grid picker; state 2 lists createThemeList_
                // for setting_[1] and state 3 lists createStageList_ for setting_[2].
                gc_.SetSoftLabel("", BririlinText.LT ("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, device.SpecialKey.C_SK)) {
                    winExeNum_ = 0;
                }

                //ジャンル画面最大横値
                int horizontal = 0;
                if (winExeNum_ == 2)
                {
                    // Columns are the item count divided by 5, rounded up, e.g. 12 items give 2
                    // full columns plus 1 partial, so 3 columns.
                    horizontal = createThemeList_.Size() / 5;
                    if (createThemeList_.Size() % 5 != 0)
                    {
                        horizontal++;
                    }
                }

                //年齢画面最大横値
                if (winExeNum_ == 3)
                {
                    // Same rounding as above, applied to createStageList_.
                    horizontal = createStageList_.Size() / 5;
                    if (createStageList_.Size() % 5 != 0)
                    {
                        horizontal++;
                    }
                }
                
                // With an empty list horizontal stays 0, and horizontal focus handling is skipped.
                if (horizontal != 0)
                {
                    //横フォーカス(連続)
                    createStartTmpFocus_.x = FocusPro(createStartTmpFocus_.x, horizontal, 1);
                }
                //縦フォーカス(連続)
                createStartTmpFocus_.y = FocusPro(createStartTmpFocus_.y, 5, 0);

				if(CanvasEx.GetKeyD(gc_, device.SpecialKey.A_SK))
                {
                    // The grid is filled column by column with five rows each, e.g. x 2, y 1
                    // selects item 11.
                    int select = (createStartTmpFocus_.x * 5) + createStartTmpFocus_.y;
                    //ジャンル
                    if (winExeNum_ == 2 && select < createThemeList_.Size())
                    {
                        // The bound check rejects empty cells in a partial last column, e.g. with
                        // 12 items, x 2 and y 3 gives 13 and nothing is chosen.
                        ComicData com = (ComicData)createThemeList_.ElementAt(select);
                        createComic.setting_[1] = com.ID;

                        winExeNum_ = 0;
                    }
                    //対象年齢
                    if (winExeNum_ == 3 && select < createStageList_.Size())
                    {
                        ComicData com = (ComicData)createStageList_.ElementAt(select);
                        createComic.setting_[2] = com.ID;
                        
                        winExeNum_ = 0;
                    }
				}
                // The pickers return to state 0 but never close the window themselves.
                return false;
            }
            else if (winExeNum_ == 4)
            {
            }
            else if (winExeNum_ == 5)
            {
                // State 5 commits. Modes 0 and 1 start production and spend knowledge, while mode
                // 2 only tops up knowledge on the comic.
                if (createMode_ != 2)
                {
                    // The chosen settings are stored on the player.
                    ap_.player.oldCreateSetting_ = createComic.setting_[0];
                    ap_.player.oldCreateTheme_ = createComic.setting_[1];
                    ap_.player.oldCreateStage_ = createComic.setting_[2];

                    int themeVol = ap_.comTheme_[createComic.setting_[1]].volume * 10;
                    int stageVol = ap_.comStage_[createComic.setting_[2]].volume * 10;

                    //制作に掛かる総額 2 = 縦横
                    int baseMoney = (themeVol + stageVol) * 2;
                    // Progress runs from 0 up to baseMoney, the same total used for the day
                    // estimate.
                    createComic.createNowPeriod_ = 0;
                    createComic.createEndPeriod_ = baseMoney;

                    //設定値から生成できる基礎人気
					createComic.param_[4] = ap_.GetColPopular(createComic);
                    // The default point rate is a tenth of baseMoney, e.g. 160 gives 16.
                    createComic.pointUpDefRate_ = baseMoney / 10;
                    createComic.pointUpRate_ = 0;

                    //知識の減算
                    ap_.player.stateList[AppData.STATE_KNOW_POINT] -= createComic.setting_[3];

                    ap_.player.actionState[1] = 0;
                    ap_.player.createStep_ = 0;
                    if (createMode_ == 0)
                    {
                        // Mode 0 clears the player's flag for this setting_[1]/setting_[2] pair,
                        // records the knowledge spent, fills firstComicName_ only when it is null
                        // or empty, and appends the comic to comicList_.
                        ap_.player.comicCombiFirstFlag_[createComic.setting_[1]][createComic.setting_[2]] = 0;
                        createComic.comicState_ = 1;
                        createComic.oldSettingKnow_ = createComic.setting_[3];
                        if (ap_.player.firstComicName_ == null || StringEx.Length(ap_.player.firstComicName_) == 0)
                        {
                            ap_.player.firstComicName_ = createComic.name_;
                        }
                        ap_.comicList_.AddElement(createComic);
                    }//if(0 == createMode_)

                    if (createMode_ == 1)
                    {
                        // Mode 1 resets the comic to state 12 with coledRate_ and param_[0] to
                        // param_[3] zeroed before choosing a knowledge effect.
                        createComic.comicState_ = 12;
                        createComic.coledRate_ = 0;
                        createComic.param_[0] = 0;
                        createComic.param_[1] = 0;
                        createComic.param_[2] = 0;
                        createComic.param_[3] = 0;
                        int effectIndex = Integer.MIN_VALUE;
                        for (int i = 0; i < ap_.knowEffect_.Length; i++)
                        {
                            // The first effect whose CheckExEffect passes wins; only if none does
                            // is the first CheckUseKnowCheck with 0 extra points tried, and
                            // effectIndex may stay Integer.MIN_VALUE.
                            if (effectIndex == Integer.MIN_VALUE && ap_.knowEffect_[i].CheckExEffect(createComic))
                            {
                                effectIndex = i;
                            }
                        }
                        if (effectIndex == Integer.MIN_VALUE)
                        {
                            for (int i = 0; i < ap_.knowEffect_.Length; i++)
                            {
                                if (effectIndex == Integer.MIN_VALUE && ap_.knowEffect_[i].CheckUseKnowCheck(createComic, 0))
                                {
                                    effectIndex = i;
                                }
                            }
                        }
                        // The choice, possibly Integer.MIN_VALUE, goes into knowEffectHistory_ and
                        // is then read back from its last slot below.
                        AppData.IntArrayEndSetData(createComic.knowEffectHistory_, effectIndex);
                        // Debug logging prints each history slot with the effect name, or a
                        // placeholder for Integer.MIN_VALUE.
                        if (AppData.DEBUG_INFO)
                        {
	                        for (int i = 0; i < createComic.knowEffectHistory_.Length; i++)
	                        {
	                            if (createComic.knowEffectHistory_[i] != Integer.MIN_VALUE)
	                            {
	                                Log.Info(i + ":" + ap_.knowEffect_[createComic.knowEffectHistory_[i]].name_);
	                            }
	                            else
	                            {
	                                Log.Info(i + ":なし");
	                            }
	                        }
                        }
                        effectIndex = createComic.knowEffectHistory_[createComic.knowEffectHistory_.Length - 1];
                        if (effectIndex != Integer.MIN_VALUE)
                        {
                            for (int i = 0; i < ap_.knowEffect_[effectIndex].moveScr_.Length; i++)
                            {
                                int[] scr = ap_.knowEffect_[effectIndex].moveScr_[i];
                                // Each move script of the chosen effect with command
                                // MOVE_SCR_BUY_RATE adds its first parameter to comicSaleRate_;
                                // other commands are ignored here.
                                if (scr[KnowEffect.SCR_COMMAND] == KnowEffect.MOVE_SCR_BUY_RATE)
                                {
                                    createComic.comicSaleRate_ += scr[KnowEffect.SCR_PARAM_1];
                                }
                            }
                        }
                    }
                    // createReturnState_ 1 goes with a commit, while a cancel in state 0 sets 0.
                    createReturnState_ = 1;

                    string mes2 = "";
                    themeVol = ap_.comTheme_[createComic.setting_[1]].volume * 10;
                    stageVol = ap_.comStage_[createComic.setting_[2]].volume * 10;

                    //制作に掛かる総額 2 = 縦横
                    baseMoney = (themeVol + stageVol) * 2;
                    int createPower = 15;
                    // The popup estimate uses stateList[9] to pick createPower 19, 15 or 12 and
                    // the matching selectCommandStrList label; any other value keeps 15 with an
                    // empty label, so it can differ from the fixed-15 estimate used for the
                    // warning in state 0.
                    if (ap_.player.stateList[9] == 0)
                    {
                        mes2 = selectCommandStrList[0];
                        createPower = 19;
                    }
                    if (ap_.player.stateList[9] == 1)
                    {
                        mes2 = selectCommandStrList[1];
                    }
                    if (ap_.player.stateList[9] == 2)
                    {
                        mes2 = selectCommandStrList[2];
                        createPower = 12;
                    }
                    //日あたりのCPと1日の作業時間
                    //人CPで出来る値段
                    int createMoney = ap_.player.GetCreateSpeed() * createPower;
                    //漫画制作にかかる日数
                    int createDay = baseMoney / createMoney;
                    int createTime = (baseMoney % createMoney) / ap_.player.GetCreateSpeed();
                    createTime += (24 - createPower) * (createDay - 1);
                    createDay += createTime / 24;
                    createTime = createTime % 24;
                    if (0 < createTime - createPower) {
                        createDay++;
                    }
                    string mes = "";
                    // An estimate of 0 days or fewer shows a short "almost done" message;
                    // otherwise the label and day count are passed tab-joined for the two
                    // placeholders.
                    if (createDay <= 0) {
                        mes = BririlinText.LT("まもなく終わりそうです。");
                    } else {
                        mes = BririlinText.LT("<0>ﾘｽﾞﾑで <1>日くらいで<br>終わりそうです。", mes2 + "\t" + createDay);
                    }
					ap_.AddPopup(CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_, mes, 0, 1));

                    // Spending knowledge at or above the max grows the max while it is below 999,
                    // e.g. max 100 gives 5 + 2 = 7 and a new max of 107, bounded by Clamp(2, 30)
                    // and ClampMax(999); a report with the old and new values is appended to
                    // ap_.subEvent.
                    if (createComic.setting_[3] >= ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] && ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] < 999)
                    {
                        int upKnowRate = (int)(ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] * 0.05f) + 2;
						upKnowRate = AppData.Clamp (upKnowRate, 2, 30);
                        int beforeKnow = ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX];
                        int afterKnow = ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] + upKnowRate;
                        afterKnow = AppData.ClampMax(afterKnow, 999);
                        
                        int[] upKnowList = { beforeKnow, afterKnow };
                        ap_.subEvent.AddElement(CreateGeneralReport(-1, 2, upKnowList));
                        ap_.player.stateList[AppData.STATE_KNOW_POINT_MAX] = afterKnow;

                    }
                }
                else
                {
                    // Mode 2 only changes the last history slot, and only when its effect has
                    // attribute_ 0; the slot is then re-chosen from the first effect whose
                    // CheckUseKnowCheck passes with the extra points, or set to Integer.MIN_VALUE.
                    int knowEffectIndex = createComic.knowEffectHistory_[createComic.knowEffectHistory_.Length - 1];
                    //マエフリキャンセルによる変化
                    if (knowEffectIndex != Integer.MIN_VALUE && ap_.knowEffect_[knowEffectIndex].attribute_ == 0)
                    {
                        knowEffectIndex = Integer.MIN_VALUE;
                        for (int i = 0; i < ap_.knowEffect_.Length; i++)
                        {
                            if (knowEffectIndex == Integer.MIN_VALUE && ap_.knowEffect_[i].CheckUseKnowCheck(createComic, addKnowPoint_))
                            {
                                knowEffectIndex = i;
                            }
                        }
                        createComic.knowEffectHistory_[createComic.knowEffectHistory_.Length - 1] = knowEffectIndex;
                        if (AppData.DEBUG_INFO)
                        {
	                        for (int i = 0; i < createComic.knowEffectHistory_.Length; i++)
	                        {
	                            if (createComic.knowEffectHistory_[i] != Integer.MIN_VALUE)
	                            {
	                                Log.Info(i + ":" + ap_.knowEffect_[createComic.knowEffectHistory_[i]].name_);
	                            }
	                            else
	                            {
	                                Log.Info(i + ":なし");
	                            }
	                        }
                        }
                    }

                    // The extra points move from the player's current knowledge to setting_[3],
                    // and addKnowPoint_ is cleared for the next use.
                    createComic.setting_[3] += addKnowPoint_;
                    ap_.player.stateList[AppData.STATE_KNOW_POINT] -= addKnowPoint_;
                    addKnowPoint_ = 0;
                }

                // Every commit closes the window.
                return true;

            }
            else if (winExeNum_ == 6)
            {
                // Process returns true once the dialog is finished, and dialogPushState 0 means
                // the first choice.
                if (dialog_.Process())
                {
                    if (dialog_.dialogPushState == 0)
                    {

						// Accepting moves to state 5, which commits on the next call; fixed event
						// 39 runs first when CheckExeEvent allows it.
						winExeNum_ = 5;
                        if (ap_.CheckExeEvent(39)) {
                            ap_.ExeFixedEvent(39);
                        }
                    }
                    else
                    {
                        // Declining returns to the form and drops the dialog, so a new one is
                        // built on the next confirm.
                        winExeNum_ = 0;
                        dialog_ = null;
                    }

                }
            }
            // States 4 and 6 and any other value keep the window open.
            return false;

        }
    }
}
