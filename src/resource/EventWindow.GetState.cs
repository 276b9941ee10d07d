/*
 * Draws and runs several EventWindow screens: an asset ranking list, a screen for picking one
 * plan, theme or stage, an experience counter, a preview of the next chapter's likely effect, and
 * setup for a play-point window. Most window types here have a static Create method that fills
 * fields on a new EventWindow, a Pro method run each frame that moves the step in winExeNum_
 * forward and returns true when the window may close, and a Draw method that renders the current
 * step and registers touch areas. Pro and Draw share state through fields: winExeNum_,
 * getStateFocus_, getStateList_, knowEventAnim_, dialog_ and the counters. Each Draw method reads
 * the step and focus values that its Pro method last set, so the two must agree on what each
 * winExeNum_ value means.
 */
#region Namespace

using bririlin.unity.ui;
using mySystem.ui;
using system;

#endregion
namespace resource {
    public partial class EventWindow {
        /// <summary>
        /// Draws up to 9 ranking rows starting at scrollFocus_, highlights the row in winFocus_[0],
        /// and then draws a footer row at y 206. Each list element is an object[] holding a name
        /// string, a JLong amount and a JInteger marker. An entry whose marker is int.MinValue is
        /// drawn red in the list and is also repeated in the footer.
        /// </summary>
        void DrawRanking(Graphics g) {
            int posX = DISP_WINDOW_WITDH;
            int posY = 218;
            main.AppData.DrawWindow(g, -1, BririlinText.LT("資産ﾗﾝｷﾝｸﾞ"), posX, posY, 1, null, true, false);
            main.AppData.DrawBox(g, 8, 20, 218, 151);
            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
            GraphicsEx.DrawAnchorString(g, BririlinText.LT("資産を競うﾗﾝｷﾝｸﾞ"), posX / 2, 24, 2);
            // The scroll bar covers the whole list size, with 9 rows visible at a time.
            DrawVerticalScroll(g, DISP_SCROLL_BAR_X, 20, 3, 152, 196608, rankingList_.Size(), 9);
            int dispElemCount = 0;
            // In English every column moves 12 px to the right. The local name shadows nothing in
            // this method and is unrelated to the winExeNum_ step field.
            int winExeNum = (!bririlin.unity.util.Language.English()) ? 0 : 12;
            // Indexes past the end of the list are skipped, so dispElemCount counts only drawn
            // rows and keeps them packed from the top.
            for(int i = scrollFocus_; i < scrollFocus_ + 9; ++i)
                if (i < rankingList_.Size()) {
                    if (winFocus_[0] == i) {
                        g.SetColor(Graphics.GetColorOfRGB(255, 174, 123));
                        // Each row is 17 px tall, and its box starts 13 px above the text
                        // baseline. For example, the third visible row has baseline 36 + 2 * 17 =
                        // 70 and box top 57.
                        GraphicsEx.FillRectEx(g, 12, 36 + dispElemCount * 17 - 13, 184, 17);
                    }
                    object[] elem = (object[])rankingList_.ElementAt(i);
                    if (((java.lang.JInteger)elem[2]).IntValue() == int.MinValue)
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                    else
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    // Only the first-ranked entry gets the icon: at x 68 in Japanese, and at 12 +
                    // 3 = 15 in English.
                    if (i == 0) {
                        int iconX = (!bririlin.unity.util.Language.English()) ? 68 : 3;
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), winExeNum + iconX, 38, 72, 112, 9, 9);
                    }
                    // Ranks are one-based, so list index 0 shows rank 1.
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>位", i + 1), winExeNum + 30, 36 + dispElemCount * 17, 4);
                    // The clip limits the name to a 94 px wide area starting at the name's x,
                    // which keeps long names out of the amount column.
                    GraphicsEx.SetClipEx(g, winExeNum + 48, 36 + dispElemCount * 17 - 13, 94, 45);
                    string name = (string)elem[0];
                    // In English only the entry whose name equals the player's full name is
                    // shortened to 12; other names are drawn as stored.
                    if (name == ap_.player.GetFullName() && bririlin.unity.util.Language.English()) {
                        name = ap_.player.GetFullNameShortening(12);
                    }

                    GraphicsEx.DrawStringEx(g, name, winExeNum + 48, 36 + dispElemCount * 17, 1);
                    GraphicsEx.ClearClipEx(g);
                    // The stored amount is shown with comma separators and the 万 suffix.
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万", CanvasEx.CommaSeparate(((java.lang.JLong)elem[1]).LongValue())), winExeNum + 204, 36 + dispElemCount * 17, 4);
                    // The row index is ORed into the touch id. The width shrinks by the English
                    // offset so the area always ends at x 196: in English it spans 24 to 196, and
                    // in Japanese 12 to 196.
                    AddTouchListEx(11, winExeNum + 12, 36 + dispElemCount * 17 - 13, 184 - winExeNum, 17, 196608 | i, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
                    ++dispElemCount;
                }
            g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
            bool exist = false;
            // The whole list is scanned, not only the visible rows, so the footer shows the marked
            // entry even after it has scrolled out of view.
            for(int i = 0;i < rankingList_.Size();++i) {
                object[] elem = (object[])rankingList_.ElementAt(i);
                if (((java.lang.JInteger)elem[2]).IntValue() == int.MinValue) {
                    exist = true;
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>位", i + 1), 30, 206, 4);
                    GraphicsEx.SetClipEx(g, 48, 193, 102, 45);
                    string text = (string)elem[0];
                    // In English the footer replaces the stored name with the player's name
                    // shortened to 12, whatever the entry holds.
                    if (bririlin.unity.util.Language.English()) {
                        text = ap_.player.GetFullNameShortening(12);
                    }

                    GraphicsEx.DrawStringEx(g, text, 48, 206, 1);
                    GraphicsEx.ClearClipEx(g);
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万", CanvasEx.CommaSeparate(((java.lang.JLong)elem[1]).LongValue())), 204, 206, 4);
                }
            }
            // With no marked entry, the footer shows the 圏外 label with the player's full name and
            // maxHaveMoney_ in place of a rank and a list amount.
            if (!exist) {
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("圏外"), 30, 205, 4);
                GraphicsEx.SetClipEx(g, 48, 193, 102, 45);
                string text = ap_.player.GetFullName();
                if (bririlin.unity.util.Language.English()) {
                    text = ap_.player.GetFullNameShortening(12);
                }

                GraphicsEx.DrawStringEx(g, text, 48, 206, 1);
                GraphicsEx.ClearClipEx(g);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万", CanvasEx.CommaSeparate(ap_.player.maxHaveMoney_)), 204, 206, 4);
            }
        }

        #region type=1: 計画, テーマ, コマなどを入手する

        /// <summary>
        /// Builds a TYPE_GET_STATE window that lets the player pick one plan (type 0), theme (1) or stage
        /// (2). type indexes typeStr, so it must be in 0..2.
        /// </summary>
        public static EventWindow CreateGetState(int after, int type, java.util.Vector list) {
            EventWindow eve = new EventWindow(TYPE_GET_STATE, after, 1);
            eve.getStateType_ = type;
            string[] typeStr = new string[]{BririlinText.LT("ﾌﾟﾗﾝ"), BririlinText.LT("ﾃｰﾏ"), BririlinText.LT("舞台")};
            // The same message feeds both text objects: getStateWord_ draws it in Japanese and
            // textLays_ draws it in English, as DrawGetState chooses.
            string message = BririlinText.LT("どの<0>を手に入れましょう\n一つ選んでください。", typeStr[type]);
            eve.getStateWord_ = new mySystem.lib.graphics.MyString(CanvasEx.ToStrCustomArray(CanvasEx.Split(message, "\n"), 2, 14), 16, 2, 0);
            // One TextLayout of 160x32 with a high speed value, so the English text appears at
            // once or nearly so.
            eve.textLays_ = new TextLayout[1];
            eve.textLays_[0] = new TextLayout();
            eve.textLays_[0].SetSize(160f, 32f);
            eve.textLays_[0].SetSpeed(2000);
            eve.textLays_[0].SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
            eve.textLays_[0].SetLineSpace(6);
            eve.textLays_[0].SetAnchor(50);
            eve.textLays_[0].SetText(GraphicsEx.convEngStr(message));
            // A supplied list starts the window at step 0, the discovery notice, which leads to
            // the list at step 2. With no list, it starts directly at step 2 and offers the
            // player's shop list that matches type.
            if (list != null)
            {
                eve.getStateList_ = list;
                eve.winExeNum_ = 0;
            }
            else
            {
                eve.winExeNum_ = 2;
                if (type == 0)
                    eve.getStateList_ = eve.ap_.player.shopPlanList_;
                if (type == 1)
                    eve.getStateList_ = eve.ap_.player.shopThemeList_;
                if (type == 2)
                    eve.getStateList_ = eve.ap_.player.shopStageList_;
            }
            // In the focus, x is the page number and y is the slot within a page of 8.
            eve.getStateFocus_ = new mySystem.lib.geom.Vector2D();
            return eve;
        }

        /// <summary>
        /// Runs the steps 0 → 2 → 3 and returns true only after an item has been taken in step 3.
        /// Steps 0 and 2 always return false.
        /// </summary>
        bool ProGetState() {
            // Eight items per page, which matches the 2 columns of 4 slots that DrawGetState lays
            // out.
            int COM_COUNT = 8;
            if (winExeNum_ == 0)
            {
                gc_.SetSoftLabel("", "次へ", null, null);
                // In the notice step, either key moves on to the list.
                if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
                {
                    winExeNum_ = 2;
                }
            }
            else if (2 == winExeNum_)
            {
                // While the help dialog is open it receives all input, and the rest of the list
                // step is skipped until Process reports it has closed.
                if (dialog_ != null)
                {
                    if (dialog_.Process())
                    {
                        dialog_ = null;
                    }
                    return false;
                }
                getStateAnim_ += 4;
                // The sound plays once per window; the flag is the same one the experience window
                // uses, and it is never set in CreateGetState.
                if (!getExpSeFlag_)
                {
                    getExpSeFlag_ = true;
                    ap_.sndMana_.PlaySe(7);
                }
                gc_.SetSoftLabel("", "戻る", null, null);
                getStateWord_.Process(false, false, false);
                if (textLays_ != null)
                {
                    textLays_[0].Frame();
                }
                // The page count rounds up: 17 items give 17 / 8 = 2 and a remainder of 1, so 3
                // pages.
                int pageCount = getStateList_.Size() / COM_COUNT;
                if (getStateList_.Size() % COM_COUNT != 0)
                {
                    pageCount++;
                }
                // y moves among the 8 slots of a page and x moves among the pages.
                getStateFocus_.y = FocusPro(getStateFocus_.y, COM_COUNT, 0);
                getStateFocus_.x = FocusPro(getStateFocus_.x, pageCount, 1);
                // When the focus points past the end of the list, as on a partly filled last page,
                // the slot resets to 0. For example, with 17 items and page x = 2, only index 16
                // exists, so slot 3 (index 19) falls back to slot 0.
                if (getStateList_.Size() - 1 < getStateFocus_.x * COM_COUNT + getStateFocus_.y)
                {
                    getStateFocus_.y = 0;
                }
                // The first key moves to the confirmation step and asks for the background to be
                // redrawn.
                if (CanvasEx.GetKeyD(gc_, 1048576))
                {
                    refreshBackImgFlag_ = true;
                    winExeNum_ = 3;
                }
                // The second key opens a help dialog instead of closing the window.
                if (CanvasEx.GetKeyD(gc_, 4194304))
                {
                    dialog_ = CreateDialogWindow(-1, BririlinText.LT("入手したい項目を選んでください。"), 0);
                }
            }
            else if (3 == winExeNum_)
            {
                gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
                {
                    // The chosen element is an int[] whose first value is the item id, found at
                    // page * 8 + slot.
                    int tgtNum = ((int[])getStateList_.ElementAt(getStateFocus_.x * COM_COUNT + getStateFocus_.y))[0];
                    // The player's entry for that id is set to 0 in the array that matches the
                    // window type.
                    if (getStateType_ == 0)
                    {
                        ap_.player.openPlan_[tgtNum] = 0;
                    }
                    if (getStateType_ == 1)
                    {
                        ap_.player.comicTheme_[tgtNum] = 0;
                    }
                    if (getStateType_ == 2)
                    {
                        ap_.player.comicStage_[tgtNum] = 0;
                    }
                    // The item is also removed from the offered list, and the window then reports
                    // it is done.
                    getStateList_.RemoveElementAt(getStateFocus_.x * COM_COUNT + getStateFocus_.y);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the notice for step 0, the paged list with the help dialog for steps 1 and 2, and
        /// the result for step 3.
        /// </summary>
        void DrawGetState(Graphics g) {
            int COM_COUNT = 8;
            string[] typeStr = new string[]{BririlinText.LT("プラン"), BririlinText.LT("テーマ"), BririlinText.LT("舞台")};
            if (winExeNum_ == 0) {
                int posX = DISP_DIALOG_WITDH;
                int posY = DISP_DIALOG_HEIGHT;
                main.AppData.DrawWindow(g, 0, BririlinText.LT("ボーナス"), posX, posY, 1, null, true, true);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("新しい漫画の<0>を発見!!", typeStr[getStateType_]), posX / 2, 103, 2);
                DrawWindowBottom(g, posX, posY - 14, BririlinText.LT("了解"), true, -1, -1, -1);
            }
            // The title is built from typeStr. In English 取得 comes before the type word, and in
            // Japanese it is appended after it.
            if (winExeNum_ == 2 || winExeNum_ == 1) {
                int posX = DISP_WINDOW_WITDH;
                int posY = 218;
                if (bririlin.unity.util.Language.English())
                {
                    typeStr[getStateType_] = BririlinText.LT("の取得") + " " + typeStr[getStateType_];
                }
                else
                {
                    typeStr[getStateType_] += BririlinText.LT("の取得");
                }
                int pageCount = getStateList_.Size() / COM_COUNT;
                if (getStateList_.Size() % COM_COUNT != 0)
                {
                    pageCount++;
                }
                // A page indicator is shown only when there is more than one page: focus page 0 of
                // 3 gives " 1/3".
                if (1 < pageCount)
                {
                    // A ref to the array element lets the appended page text replace the title in
                    // typeStr itself.
                    ref string title = ref typeStr[getStateType_];
                    title = title + " " + (getStateFocus_.x + 1) + "/" + pageCount;
                }
                main.AppData.DrawWindow(g, 0, typeStr[getStateType_], posX, posY, 1, null, true, false);
                if (1 < pageCount)
                {
                    // With several pages, arrows are drawn and the title bar is split into two
                    // touch areas, x 0–120 and x 120–240, each with its own id.
                    main.AppData.DrawMoveArrow(g, 1, 2, 20, 5, 100);
                    AddTouchListEx(1, 0, -6, 120, 17, 65552, bririlin.unity.surface.TouchOption.Create(4).Margin(0, 0, 0, 0));
                    AddTouchListEx(1, 120, -6, 120, 17, 65554, bririlin.unity.surface.TouchOption.Create(4).Margin(0, 0, 0, 0));
                }
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 21, 145, 1, 41, 182, 35);
                // English draws the TextLayout and Japanese draws the MyString, both built from
                // the same message in CreateGetState.
                if (bririlin.unity.util.Language.English())
                {
                    if (textLays_ != null)
                    {
                        textLays_[0].Draw(g, 50 + GraphicsEx.getDrawOffsetPosX(), 149 + GraphicsEx.getDrawOffsetPosY());
                    }
                }
                else
                {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    getStateWord_.DrawString(g, 50, 160, 1);
                }
                GraphicsEx.SetClipEx(g, 176, 179, 21, 24);
                objects.Human.DrawHuman(g, 2, ap_.player.headID_, ap_.player.bodyID_, 173, 194);
                GraphicsEx.ClearClipEx(g);
                int slot = 0;
                // Walks the 8 list indexes of the focused page. The slot's column is slot / 4 and
                // its row is slot % 4: slot 5 is drawn at x 19 + 100 = 119 and y 90 + 26 = 116.
                for (int listIdx = getStateFocus_.x * COM_COUNT; listIdx < getStateFocus_.x * COM_COUNT + COM_COUNT; listIdx++)
                {
                    // A short last page leaves its remaining slots empty.
                    if (listIdx < getStateList_.Size())
                    {
                        int x = 19 + slot / 4 * 100;
                        int y = 90 + slot % 4 * 26;
                        g.SetColor(192, 212, 255);
                        GraphicsEx.DrawRectEx(g, x, y, 98, 26);
                        g.SetColor(223, 240, 255);
                        GraphicsEx.FillRectEx(g, x + 1, y + 1, 97, 25);
                        int itemId = ((int[])getStateList_.ElementAt(listIdx))[0];
                        int iconSrcX = 0;
                        string text = "";
                        // -1 means no popularity icon; plans keep it, while themes and stages
                        // compute a level.
                        int popularLv = -1;
                        if (getStateType_ == 0)
                        {
                            text = ap_.planData_[itemId].name;
                            iconSrcX = 168;
                        }
                        if (getStateType_ == 1)
                        {
                            text = ap_.comTheme_[itemId].name;
                            // The popularity level is GetPopular(0) / 12, clamped below to 0..9:
                            // 50 gives 4, and 130 gives 10, which is clamped to 9.
                            popularLv = ap_.comTheme_[itemId].GetPopular(0) / 12;
                            iconSrcX = 120;
                        }
                        if (getStateType_ == 2)
                        {
                            text = ap_.comStage_[itemId].name;
                            popularLv = ap_.comStage_[itemId].GetPopular(0) / 12;
                            iconSrcX = 144;
                        }
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(17), x + 1, y + 1, iconSrcX, 0, 24, 24);
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        // The font shrinks by 2 for plans or in English, and the matching checks
                        // below restore the default size after the name is drawn.
                        if (getStateType_ == 0)
                        {
                            GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
                        }
                        if (bririlin.unity.util.Language.English())
                        {
                            GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
                        }
                        GraphicsEx.DrawStringEx(g, text, x + 26, y + 13 + 6, 1);
                        if (bririlin.unity.util.Language.English())
                        {
                            GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                        }
                        if (getStateType_ == 0)
                        {
                            GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                        }
                        if (popularLv != -1)
                        {
                            popularLv = main.AppData.Clamp(popularLv, 0, 9);
                            // The level selects a 14 px cell in the icon strip, starting at x =
                            // level * 14.
                            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(23), x + 82, y + 8, popularLv * 14, 0, 14, 14);
                        }
                        // The touch id carries listIdx % 8. Each page starts at a multiple of 8,
                        // so this equals the slot within the page.
                        AddTouchListEx(3, x, y, 98, 26, 1310720 | (listIdx % COM_COUNT), bririlin.unity.surface.TouchOption.Create(2).Margin(0, 0, 0, 0));
                        slot++;
                    }
                }
                // The dialog is drawn with the draw offset reset to 0,0, so it is not shifted with
                // the window, and the saved offset is restored afterwards.
                if (dialog_ != null) {
                    int[] drawNum = GraphicsEx.GetOffSetPos();
                    GraphicsEx.SetOffsetPos(0, 0);
                    dialog_.Draw(g);
                    GraphicsEx.SetOffsetPos(drawNum[0], drawNum[1]);
                }
            }
            if (winExeNum_ == 3)
            {
                int posX = DISP_DIALOG_WITDH;
                int posY = DISP_DIALOG_HEIGHT;
                main.AppData.DrawWindow(g, 0, BririlinText.LT("ボーナス"), posX, posY, 1, null, true, false);
                // The result screen reads the same element that ProGetState is about to take, at
                // page * 8 + slot.
                int itemId = ((int[])getStateList_.ElementAt(getStateFocus_.x * COM_COUNT + getStateFocus_.y))[0];
                int iconSrcX = 0;
                string itemName = "";
                if (getStateType_ == 0)
                {
                    itemName = ap_.planData_[itemId].name;
                    iconSrcX = 168;
                }
                if (getStateType_ == 1)
                {
                    itemName = ap_.comTheme_[itemId].name;
                    iconSrcX = 120;
                }
                if (getStateType_ == 2)
                {
                    itemName = ap_.comStage_[itemId].name;
                    iconSrcX = 144;
                }
                // The icon, gap and bracketed name are treated as one block 91 px wider than the
                // text and anchored within the dialog, so the block is positioned as a whole for
                // names of any length.
                int width = g.GetFont(null).StringWidth(BririlinText.LT("｢ <0> ｣", itemName));
                int[] anchorPos = GraphicsEx.GetAnchorPos(91 + width, 24, 0, 0, posX, posY, 2);
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(17), anchorPos[0], anchorPos[1] + 6, iconSrcX, 0, 24, 24);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("｢ <0> ｣", itemName), anchorPos[0] + 24 + 20, anchorPos[1] + 17 + 6, 1);
                GraphicsEx.SetClipEx(g, 12, 88, 24, 20);
                objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 26, 105);
                GraphicsEx.ClearClipEx(g);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("を手にいれました"), posX / 2, 112, 2);
                // The blinking mark is drawn only on frames when blinkCount_ reports on.
                if (blinkCount_.BlinkCount())
                {
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185, 110, 86, 21, 7, 5);
                }
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            }
        }

	#endregion

	#region type=2: 経験値を手に入れる

        /// <summary>
        /// Builds a TYPE_GET_EXP window that counts up to point experience. The tick interval depends on
        /// the amount, and later checks override earlier ones. 25..99 use 2, 100 or more use 0, 10
        /// or less use 4, and 11..24 keep whatever the Counter(4) constructor set.
        /// </summary>
        public static EventWindow CreateGetExp(int after, int point, string explain="") {
            EventWindow eve = new EventWindow(TYPE_GET_EXP, after, 1);
            eve.getExpPoint_ = point;
            eve.getExpPointCount_ = new mySystem.lib.counter.Counter(4);
            if (point <= 10)
            {
                eve.getExpPointCount_.SetInterval(4);
            }
            if (0x19 <= point)
            {
                eve.getExpPointCount_.SetInterval(2);
            }
            if (100 <= point)
            {
                eve.getExpPointCount_.SetInterval(0);
            }
            // The flag is cleared so ProGetExp plays its sound once, on the first frame.
            eve.getExpSeFlag_ = false;
            // The default empty text makes DrawGetExp skip the explanation line.
            eve.getExpExplain_ = explain;
            return eve;
        }
        /// <summary>
        /// Each frame the counter steps once. Until its pass count reaches the target amount, no
        /// soft label is set and keys are ignored; after that, either key closes the window.
        /// </summary>
        bool ProGetExp() {
            if (!getExpSeFlag_)
            {
                getExpSeFlag_ = true;
                ap_.sndMana_.PlaySe(7);
            }
            getExpPointCount_.Count();
            if (getExpPointCount_.GetPassCount() < getExpPoint_)
            {
                gc_.SetSoftLabel("", "", null, null);
            }
            else
            {
                gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
                {
                    // Closing this dialog may trigger fixed event 15 before this window reports
                    // that it is finished.
                    if (ap_.CheckExeEvent(15))
                    {
                        ap_.ExeFixedEvent(15);
                    }
                    return true;
                }
            }
            return false;
        }

        void DrawGetExp(Graphics g) {
            int posX = DISP_DIALOG_WITDH;
            int posY = DISP_DIALOG_HEIGHT;
            main.AppData.DrawWindow(g, 0, BririlinText.LT("経験値を入手"), posX, posY, 1, null, true, false);
            // With an explanation, the number line moves down 11 px to y 85, and the explanation
            // is drawn at 85 - 11 - 6 = 68.
            int lineY = 74;
            if (getExpExplain_.Length > 0)
            {
                lineY += 11;
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawStringEx(g, getExpExplain_, 118, lineY - 11 - 6, 2);
            }
            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 33, lineY - 2, 0, 0, 19, 20);
            int shownPoint = 0;
            // The shown number climbs with the counter and stops at the target, and the blinking
            // mark appears only after the count has finished.
            if (getExpPointCount_.GetPassCount() < getExpPoint_)
            {
                shownPoint = getExpPointCount_.GetPassCount();
            }
            else
            {
                shownPoint = getExpPoint_;
                if (blinkCount_.BlinkCount())
                {
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185, 110, 86, 21, 7, 5);
                }
            }
            main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + shownPoint, 80, lineY + 1, 1, 33, 10, 12, 0, 2);
            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
            GraphicsEx.DrawStringEx(g, BririlinText.LT("を手に入れました"), 83, lineY + 13, 1);
            GraphicsEx.SetClipEx(g, 12, 88, 24, 20);
            objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 26, 105);
            GraphicsEx.ClearClipEx(g);
            AddTouchListEx(2, 0, 0, 0, 0, 0, null);
        }

	#endregion

	#region type=4: こうなりそうというイベントの画面

        /// <summary>
        /// Builds a TYPE_KNOW_EVENT window that previews the next chapter's likely effect for com.
        /// </summary>
        public static EventWindow CreateKnowEvent(int after, Comic com) {
            EventWindow eve = new EventWindow(TYPE_KNOW_EVENT, after, 1);
            eve.winCom_ = com;
            return eve;
        }
        /// <summary>
        /// knowEventAnim_ grows by 3 each frame and stops at 89. DrawKnowEvent uses it as the clip
        /// height, so the text is revealed from the top down. Input is read only once the reveal is
        /// complete, about 30 frames from 0.
        /// </summary>
        bool ProKnowEvent() {
            bool confirmed = false;
            knowEventAnim_ += 3;
            if (89 < knowEventAnim_)
            {
                knowEventAnim_ = 89;
                if (CanvasEx.GetKeyD(gc_, 1048576))
                {
                    if (winExeNum_ == 0)
                    {
                        script.KnowEffect effect;
                        int effectIdx = int.MinValue;
                        // Keeps the first effect whose CheckExEffect accepts winCom_; later
                        // matches are ignored.
                        for (int i = 0; i < ap_.knowEffect_.Length; i++)
                        {
                            if ((effectIdx == int.MinValue) && ap_.knowEffect_[i].CheckExEffect(winCom_))
                            {
                                effectIdx = i;
                            }
                        }
                        effect = ap_.knowEffect_[effectIdx];
                        // The sound depends on the effect type: 7 for type 1 and 8 for type 2.
                        if (effect.effectType_ == 1)
                        {
                            ap_.sndMana_.PlaySe(7);
                        }
                        if (effect.effectType_ == 2)
                        {
                            ap_.sndMana_.PlaySe(8);
                        }
                        // Resetting the reveal height makes the second screen unroll again from
                        // the top.
                        winExeNum_ = 1;
                        knowEventAnim_ = 0;
                    }
                    else
                    {
                        // A second confirm sets confirmed, which closes step 1 in the same frame as the
                        // back key would.
                        confirmed = true;
                    }
                }
            }
            if (winExeNum_ == 1)
            {
                gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, 4194304) || confirmed)
                {
                    // In debug mode with debugKnowEventMode_ set, the flag is cleared and no
                    // next-serial window is queued.
                    if (bririlin.common.cfg.Config.DEBUG && debugKnowEventMode_)
                    {
                        debugKnowEventMode_ = false;
                    }
                    else
                    {
                        // Otherwise a CreateNextSerial(-1) window is queued in ap_.subEvent before
                        // this window reports that it is done.
                        ap_.subEvent.AddElement(CreateNextSerial(-1));
                    }
                    return true;
                }
            }
            else
            {
                gc_.SetSoftLabel("", "", null, null);
            }
            return false;
        }

        void DrawKnowEvent(Graphics g) {
            int posX = DISP_DIALOG_WITDH;
            int posY = DISP_DIALOG_HEIGHT;
            main.AppData.DrawWindow(g, 0, BririlinText.LT("イベント"), posX, posY, 1, null, true, false);
            // The clip height follows knowEventAnim_, which reveals the window body as
            // ProKnowEvent raises it.
            GraphicsEx.SetClipEx(g, 12, 44, 169, knowEventAnim_);
            int effectType = -1;
            if (winExeNum_ == 0)
            {
                // Step 0 lists history entries from index 4 onward and skips int.MinValue slots.
                // Chapter labels start at serialNum_ - 2 and advance only for drawn rows, so with
                // serialNum_ 10 the rows read 8, 9 and so on.
                int chapter = winCom_.serialNum_ - 2;
                int row = 0;
                for (int i = 4; i < winCom_.knowEffectHistory_.Length; i++)
                {
                    if (winCom_.knowEffectHistory_[i] != int.MinValue)
                    {
                        g.SetColor(0x16, 110, 0xff);
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>話", chapter), 30, 108 + (row * 18), 4);
                        GraphicsEx.DrawStringEx(g, BririlinText.LT("｢"), 77, 108 + (row * 18), 1);
                        GraphicsEx.DrawStringEx(g, BririlinText.LT("｣"), 161, 108 + (row * 18), 1);
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        // Each history value is an index into ap_.knowEffect_, and the name of
                        // that effect is centred between the brackets.
                        script.KnowEffect pastEffect = ap_.knowEffect_[winCom_.knowEffectHistory_[i]];
                        GraphicsEx.DrawAnchorString(g, pastEffect.name_, 77, 108 + (row * 18), 90, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                        chapter++;
                        row++;
                    }
                }
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                if (bririlin.unity.util.Language.English())
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("とつづいたことで…"), 118, 112, 2);
                }
                else
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("とつづいたことで…"), 80, 112, 1);
                }
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            }
            if (winExeNum_ == 1)
            {
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                if (bririlin.unity.util.Language.English())
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("次回は"), 118, 132, 2);
                }
                else
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("次回は"), 76, 132, 1);
                }
                g.SetColor(0x16, 110, 0xff);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>話", winCom_.serialNum_ + 1), 30, 82 + 26, 4);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("｢"), 77, 82 + 26, 1);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("｣"), 161, 82 + 26, 1);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                // Step 1 repeats the same first-match search as ProKnowEvent, so the effect it
                // shows is the one whose sound played, as long as CheckExEffect gives the same
                // answer.
                int effectIdx = int.MinValue;
                for (int i = 0; i < ap_.knowEffect_.Length; i++)
                {
                    if ((effectIdx == int.MinValue) && ap_.knowEffect_[i].CheckExEffect(winCom_))
                    {
                        effectIdx = i;
                    }
                }
                script.KnowEffect effect = ap_.knowEffect_[effectIdx];
                effectType = effect.effectType_;
                GraphicsEx.DrawAnchorString(g, effect.name_, 77, 82 + 26, 90, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                if (bririlin.unity.util.Language.English())
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("になりそうです"), 118, 112, 2);
                }
                else
                {
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("になりそうです"), 84, 112, 1);
                }
                AddTouchListEx(2, 0, 0, 0, 0, 0, null);
            }
            // The blinking mark is drawn inside the reveal clip, so it shows only once the clip
            // height reaches its row.
            if (blinkCount_.BlinkCount())
            {
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 185, 110, 86, 21, 7, 5);
            }
            GraphicsEx.ClearClipEx(g);
            GraphicsEx.SetClipEx(g, 12, 88, 24, 20);
            objects.Human.DrawHuman(g, 0, ap_.player.headID_, ap_.player.bodyID_, 26, 105);
            GraphicsEx.ClearClipEx(g);
            // Only after the step 1 reveal has finished are the extra image and a balloon drawn.
            // Effect type 1 uses balloon 73 and type 2 uses balloon 20, at x 24 in Japanese or 12
            // in English.
            if ((winExeNum_ == 1) && (89 <= knowEventAnim_))
            {
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 12, 76);
                int balloonX = !bririlin.unity.util.Language.English() ? 0x18 : 12;
                if (effectType == 1)
                {
                    mySystem.lib.graphics.MySprite balloon = objects.ObjectBase.balloonList[73];
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), balloon, balloonX, 0x4f);
                }
                if (effectType == 2)
                {
                    mySystem.lib.graphics.MySprite balloon = objects.ObjectBase.balloonList[20];
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(8), balloon, balloonX, 0x4f);
                }
            }
        }

	#endregion

	#region type=6: プレイポイントを入手

        /// <summary>
        /// Only stores the point data and title for the TYPE_PLAY_POINT window.
        /// </summary>
        public static EventWindow CreatePlayPoint(int after, NetRankPoint point, string title) {
            EventWindow eve = new EventWindow(TYPE_PLAY_POINT, after, 1);
            eve.rankPoint_ = point;
            eve.rankTitle_ = title;
            return eve;
        }

	#endregion
    }
}
