/*
 * Draws the outing window and runs the assistant-growth and item-use windows. DrawGoOutHome only
 * reads state that ProGoOutHomeDebug writes: winExeNum_, the focus, the timer fields, the result
 * fields and the animation fields. State 0 shows the destination list, and states 1 to 3 show the
 * outing minute by minute. CreateGrowAssi and CreateUseItem build a window and choose its starting
 * state. ProGrowAssi and ProUseItem are then called repeatedly and return true when their window
 * should close. Follow-up windows are put on ap_.subEvent, either at its front so they run next or
 * at its end.
 */
using System;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.surface;
using util = bririlin.unity.util;
using system;
using main;
using mySystem.ui;
using mySystem.lib.counter;
using java.lang;
using java.util;
using objects;
using script;
namespace resource {

	public partial class EventWindow
    {
        /// <summary>
        /// Draws the destination list in state 0 and the outing in progress in states 1 to 3. State
        /// 4 draws nothing here. An open dialog is drawn over the list in state 0, but in states 1
        /// to 3 it replaces the outing screen.
        /// </summary>
        private void DrawGoOutHome(Graphics g)
        {
            if (winExeNum_ == 0)
            {
                //--------------------------------------
                //枠background
                //--------------------------------------
                int winW = DISP_WINDOW_WITDH;
                // The same height is reused for the bottom button in the other branch, which is
                // drawn at winH - 14.
                int winH = 218;
                AppData.DrawWindow(g, -1, BririlinText.LT("出かける"), winW, winH, 1, (string[])null, true, false);
                AppData.DrawBox(g, 8, 42, 218, 136);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
                GraphicsEx.DrawRectEx(g, 9, 23, 107, 16);
                g.SetColor(Graphics.GetColorOfRGB(182, 255, 182));
                GraphicsEx.FillRectEx(g, 10, 24, 59, 15);
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 19, 22, 194, 163, 37, 16);
                // Stamina is stored at ten times its shown value, so integer division gives the
                // number drawn, e.g. 357 shows as 35.
                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (ap_.player.physicalPoint_ / 10), 100, 26, 1, 80, 8, 12, 0, 4);

                g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
                GraphicsEx.DrawRectEx(g, 117, 23, 107, 16);
                g.SetColor(Graphics.GetColorOfRGB(182, 255, 182));
                GraphicsEx.FillRectEx(g, 118, 24, 59, 15);
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 127, 22, 194, 179, 37, 16);
                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + ap_.player.stateList[8], 215, 26, 1, 80, 8, 12, 0, 4);
                // The value in stateList[8] counts as maxed once it reaches stateList[19]. When
                // maxed, an icon is drawn here and the footer message below changes.
                bool knowledgeMax = (ap_.player.stateList[8] >= ap_.player.stateList[19]);
                if (knowledgeMax)
                {
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(174), 177, 24);
                }
                //--------------------------------------
                //scroll描画
                //--------------------------------------
                DrawVerticalScroll(g, DISP_SCROLL_BAR_X, 42, 3, 137, 196608, goOutList_.Size(), 3);
                //--------------------------------------
                //リスト描画
                //--------------------------------------
                int[] tmpP = GraphicsEx.GetOffSetPos();
                //クリック移動用
                int row = 0;
                // After the loop this holds the focused entry, but only if that entry is among the
                // three visible rows. Otherwise it stays null, and the footer shows no stamina or
                // return-time message for it.
                GoOutData scData = null;
                // Up to three rows are drawn from scrollFocus_, and indices past the end of the
                // list are skipped. row counts only the rows drawn, and each row is 40 pixels
                // tall, e.g. row 2 sits at y 47 + 80 = 127.
                for (int i = scrollFocus_; i < scrollFocus_ + 3; i++)
                {
                    if (i < goOutList_.Size())
                    {
                        GoOutData na = (GoOutData)goOutList_.ElementAt(i);
                        // The (10, 1) offset covers one row and is removed again before row++, so
                        // the offsets stay balanced across iterations.
                        GraphicsEx.AddOffSet(10, 1);
                        if ((scrollFocus_ + row) == winFocus_[0])
                        {
                            scData = na;
                        }
                        // An entry is affordable when its cost is at most the money held.
                        // Unaffordable names and prices are drawn in red.
                        bool costFlag = na.cost_ <= ap_.player.haveMoney;
                        // Frame 1 of the row image (source y 40) marks the focused row, and frame
                        // 0 is used for every other row.
                        int frame = ((scrollFocus_ + row) != winFocus_[0]) ? 0 : 1;
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(131), 18, 47 + row * 40, 0, frame * 40, 180, 40);

                        // An entry flagged 1 in goOutFirstFlag_ (the outing routine sets this on
                        // return) shows its play count followed by 回. An unflagged entry shows
                        // image 40 instead.
                        if (ap_.goOutFirstFlag_[na.ID] == 1)
                        {
                            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                            GraphicsEx.DrawAnchorString(g, string.Empty + na.playNum, 38, 64 + row * 40, 4);
                            g.SetColor(24, 97, 149);
                            GraphicsEx.DrawStringEx(g, BririlinText.LT("回"), 40, 64 + row * 40, 1);
                        }
                        else
                        {
                            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(40), 19, 52 + row * 40);
                        }

                        int x;
                        if (costFlag)
                        {
                            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        }
                        else
                        {
                            g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                        }
                        // In English the name starts 10 pixels further right.
                        x = !util.Language.English() ? 58 : 68;
                        GraphicsEx.DrawStringEx(g, na.name_, x, 64 + row * 40, 1);
                        // A cost of zero or less shows the free label in blue instead of a price.
                        if (na.cost_ <= 0)
                        {
                            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
                            GraphicsEx.DrawStringEx(g, BririlinText.LT("無料"), 168, 80 + row * 40, 1);
                        }
                        else
                        {
                            if (costFlag)
                            {
                                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                            }
                            else
                            {
                                g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                            }
                            // The price is comma-separated and right-anchored at x 166, and the
                            // unit label starts at 168, just after it.
                            GraphicsEx.DrawAnchorString(g, CanvasEx.CommaSeparate(na.cost_), 166, 80 + row * 40, 4);
                            if (costFlag)
                            {
                                g.SetColor(24, 97, 149);
                            }
                            else
                            {
                                g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                            }
                            GraphicsEx.DrawStringEx(g, BririlinText.LT("万円"), 168, 80 + row * 40, 1);
                        }
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>時間", na.costTime_), 190, 64 + row * 40, 4);
                        // The touch id ORs the list index into the same base value that was passed
                        // to DrawVerticalScroll, so a tap identifies the row it hit.
                        AddTouchListEx(11, 18, 47 + row * 40, 180, 40, 196608 | i, TouchOption.Create(16).Margin(0, 0, 0, 0));
                        GraphicsEx.AddOffSet(-10, -1);
                        row++;
                    }
                }
                // Footer box for the one-line message chosen below.
                g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
                GraphicsEx.DrawRectEx(g, 9, 182, 216, 24);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
                GraphicsEx.FillRectEx(g, 10, 183, 215, 23);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                //--------------------------------------
                //OTHER
                //--------------------------------------
                bool pFlag = false;
                // Looks for a parking lot among all room objects: any object of defType 4 whose
                // data name equals the raw or localized parking-lot text. A match halves the hours
                // shown in the return estimate.
                Vector humanData = ap_.GetRoomAllObj();
                for (int m = 0; m < humanData.Size(); m++)
                {
                    RoomObject co = (RoomObject)humanData.ElementAt(m);
                    if (co.defType == 4)
                    {
                        if (this.ap_.objData_[co.defType][co.objType_].name.Equals("駐車場")
                            || this.ap_.objData_[co.defType][co.objType_].name.Equals(BririlinText.LT("駐車場")))
                        {
                            pFlag = true;
                        }
                    }
                }
                string message = string.Empty;
                // Messages are chosen by priority: too little stamina first, then knowledge at
                // maximum, then the return estimate. Stamina counts as too little when it is at or
                // below the hours, e.g. 50 (shown as 5) against 5 hours. This check uses the full
                // hours even when a parking lot is present.
                if (scData != null
                 && (ap_.player.physicalPoint_ / 10) <= scData.costTime_)
                {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                    message = BririlinText.LT("体力が足りません");
                    GraphicsEx.DrawAnchorString(g, message, 118, 201, 2);
                }
                else if (knowledgeMax)
                {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
                    message = BririlinText.LT("知識が最大です");
                    GraphicsEx.DrawAnchorString(g, message, 118, 201, 2);
                }
                else if (scData != null)
                {
                    int costTime = scData.costTime_;
                    if (pFlag)
                    {
                        // Integer halving, so 5 hours becomes 2.
                        costTime /= 2;
                    }
                    // The return hour wraps at 24, e.g. current hour 22 plus 3 hours gives 1.
                    int returnHour = (ap_.player.stateList[5] + costTime) % 24;
                    // Both values go into the template as one string, separated by a tab.
                    message = BririlinText.LT("<0>:00に帰宅して､体力が<1>減ります。", string.Empty + returnHour + "\t" + costTime);
                    GraphicsEx.DrawStringEx(g, message, 16, 201, 1);
                }
                // The clip keeps the player figure inside a 32x30 box in the footer corner.
                GraphicsEx.SetClipEx(g, 216, 180, 32, 30);
                Human.DrawHuman(g, 3, 0, ap_.player.headID_, ap_.player.bodyID_, 216, 204);
                g.ClearClip();
                if (dialog_ != null)
                {
                    // The offset is reset so the dialog is placed in absolute coordinates over the
                    // list.
                    GraphicsEx.SetOffsetPos(0, 0);
                    dialog_.Draw(g);
                }
            }
            // States 1 to 3 share one screen. Only the figure, the blinking mark, the result lines
            // and the bottom button change with the state.
            if (winExeNum_ == 1 || winExeNum_ == 2 || winExeNum_ == 3)
            {
                if (dialog_ != null)
                {
                    dialog_.Draw(g);
                }
                else
                {
                    //--------------------------------------
                    //枠background
                    //--------------------------------------
                    int winW = DISP_WINDOW_WITDH;
                    int winH = 218;
                    AppData.DrawWindow(g, -1, BririlinText.LT("出かける"), winW, winH, 1, (string[])null, true, false);
                    AppData.DrawBox(g, 8, 42, 218, 138);
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    // The end hour is the remaining minutes plus the current hour, wrapped at 24,
                    // e.g. 3 + 22 gives 1.
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>:00時までおでかけ", (goOutTime_ + ap_.player.stateList[5]) % 24), 119, 37, 2);
                    // This offset applies to everything drawn below and is removed just before the
                    // bottom button.
                    GraphicsEx.AddOffSet(7, 15);
                    //ゲージ
                    g.SetColor(96, 169, 148);
                    GraphicsEx.DrawRectEx(g, 24, 36, 61, 60);
                    GoOutData scData = (GoOutData)goOutList_.ElementAt(winFocus_[0]);
                    // Image 19 is the default backdrop, and image 38 is used when the entry's
                    // background_ is 1.
                    int bgImg = 19;
                    if (scData.background_ == 1)
                    {
                        bgImg = 38;
                    }
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(bgImg), 25, 37);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 20, 29, 194, 163, 36, 16);
                    AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + (ap_.player.physicalPoint_ / 10), 89, 31, 1, 80, 8, 12, 0, 4);
                    GraphicsEx.SetClipEx(g, 24, 36, 61, 60);
                    if (winExeNum_ == 1)
                    {
                        Human.DrawHuman(g, 1, ap_.player.headID_, ap_.player.bodyID_, 27, 78);
                    }
                    else
                    {
                        Human.DrawHuman(g, 1, 0, ap_.player.headID_, ap_.player.bodyID_, 27, 78);
                    }
                    if (winExeNum_ == 2)
                    {
                        // The mark blinks while the counter's flag is set in animation step 0, the
                        // step that ProGoOutHomeDebug counts with BlinkCount.
                        if (goOutAnimStep_ == 0 && goOutAnimCount_.GetFlag())
                        {
                            DrawMark(g, 33, 52, 3);
                        }
                    }
                    GraphicsEx.ClearClipEx(g);
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawAnchorString(g, scData.name_, 94, 56, 102, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 113, 61, 120, 166, 68, 10);
                    // The bar width is the share of minutes left, scaled to 64 pixels, e.g. 3 of 4
                    // minutes gives 75 percent and 48 pixels.
                    int posP = ((goOutNowMinute_ * 100) / goOutAllMinute_);
                    posP = (64 * posP) / 100;
                    if (posP < 0)
                    {
                        posP = 0;
                    }
                    // Once the time is used up the bar is forced empty, even if the minute count
                    // says otherwise.
                    if (goOutTime_ <= 0)
                    {
                        posP = 0;
                    }
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 115, 63, 122, 176, posP, 6);
                    //終わるまで
                    if (goOutTime_ != 0)
                    {
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("", goOutTime_), 158, 88, 4);
                    }
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 21, 98, 1, 66, 182, 42);
                    // The result lines appear only after state 1 has picked a result, that is in
                    // states 2 and 3.
                    if (winExeNum_ == 2 || winExeNum_ == 3)
                    {
                        string resultText = string.Empty;
                        // The text depends on the type and the sign of the point value. Zero
                        // counts as non-positive, and a type above 4 leaves the text empty.
                        if (goOutExeType_ == 0)
                        {
                            if (0 < goOutExePoint_)
                            {
                                resultText = BririlinText.LT("超ｸﾘｴｲﾃｨﾌﾞ脳になった！+<0>", goOutExePoint_);
                            }
                            else
                            {
                                resultText = BririlinText.LT("時は金なり。     <0>", goOutExePoint_);
                            }
                        }
                        if (goOutExeType_ == 1)
                        {
                            if (0 < goOutExePoint_)
                            {
                                resultText = BririlinText.LT("体力回復！         +<0>", goOutExePoint_);
                            }
                            else
                            {
                                resultText = BririlinText.LT("体力減少…        <0>", goOutExePoint_);
                            }
                        }
                        if (goOutExeType_ == 2)
                        {
                            if (0 < goOutExePoint_)
                            {
                                resultText = BririlinText.LT("知識が増えた！       +<0>", goOutExePoint_);
                            }
                            else
                            {
                                resultText = BririlinText.LT("知識が減った…        <0>", goOutExePoint_);
                            }
                        }
                        if (goOutExeType_ == 3 || goOutExeType_ == 4)
                        {
                            if (0 < goOutExePoint_)
                            {
                                resultText = BririlinText.LT("にんきﾄﾞｷﾄﾞｷﾄﾞｷ脳 ！     +<0>", goOutExePoint_);
                            }
                            else
                            {
                                resultText = BririlinText.LT("ん～…                    <0>", goOutExePoint_);
                            }
                        }
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        GraphicsEx.SetClipEx(g, 23, 99, 178, 17);
                        // Each line is clipped to its own 17-pixel strip and shifted by
                        // goOutAnimPos_[0] or [1]. These start at -16 and -32 and rise by 2 to 0
                        // in animation step 1, so both lines slide into view, the second one
                        // taking twice as long.
                        GraphicsEx.DrawAnchorString(g, goOutExeStr_, 0, 113 + goOutAnimPos_[0], DISP_WINDOW_WITDH, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                        GraphicsEx.ClearClipEx(g);
                        GraphicsEx.SetClipEx(g, 23, 116, 178, 17);
                        GraphicsEx.DrawAnchorString(g, resultText, 0, 129 + goOutAnimPos_[1], DISP_WINDOW_WITDH, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                        GraphicsEx.ClearClipEx(g);
                    }
                    GraphicsEx.SetClipEx(g, 173, 130, 27, 25);
                    Human.DrawHuman(g, 2, 0, ap_.player.headID_, ap_.player.bodyID_, 177, 147);
                    GraphicsEx.ClearClipEx(g);
                    if (winExeNum_ == 2 || winExeNum_ == 3)
                    {
                        // Type 0 goes to the money branch in the else block. Every other type
                        // shows a stat figure here.
                        if (goOutExeType_ != 0)
                        {
                            int statValue = 0;
                            if (goOutExeType_ == 1)
                            {
                                statValue = ap_.player.physicalPoint_ / 10;
                                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 71, 138, 194, 163, 37, 16);
                            }
                            if (goOutExeType_ == 2)
                            {
                                statValue = ap_.player.stateList[8];
                                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 71, 138, 194, 179, 37, 16);
                            }
                            if (goOutExeType_ == 3 || goOutExeType_ == 4)
                            {
                                // Type 4 reads comTheme_, and type 3 reads comStage_. Both are
                                // indexed by goOutExeTypeId_.
                                ComicData na = (goOutExeType_ != 4) ? this.ap_.comStage_[goOutExeTypeId_] : this.ap_.comTheme_[goOutExeTypeId_];
                                statValue = 100;
                                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(28), 24, 138, 120, 0, 24, 24);
                                GraphicsEx.DrawStringEx(g, na.name, 52, 154, 1);
                                float expRate = 0f;
                                int level = na.Lv;
                                if (goOutAnimStep_ < 3)
                                {
                                    // Before step 3 the bar shows createNum as a share of the
                                    // level's threshold. A level past the end of LvUpTable shows a
                                    // full bar.
                                    expRate = na.Lv < ComicData.LvUpTable.Length ? (float)na.createNum / (float)ComicData.LvUpTable[na.Lv] : 1f;
                                }
                                else if (goOutAnimStep_ == 3)
                                {
                                    // In step 3 the gain counts up with the counter, clamped
                                    // between 0 and the point value, and is added to
                                    // goOutExeDispOldPoint_. E.g. old 8, count 3, point 5 gives
                                    // 11. Against a threshold of 10 the shown level goes up by one
                                    // and the bar is full.
                                    int gained = AppData.Clamp(goOutAnimCount_.GetPassCount(), 0, goOutExePoint_);
                                    int expPoint = goOutExeDispOldPoint_ + gained;
                                    if (na.createNum == 0)
                                    {
                                        // When createNum is 0, the display starts from one level
                                        // lower before it looks up the threshold.
                                        level--;
                                    }
                                    expRate = level < ComicData.LvUpTable.Length ? (float)expPoint / (float)ComicData.LvUpTable[level] : 1f;
                                    if (level < ComicData.LvUpTable.Length && expPoint >= ComicData.LvUpTable[level])
                                    {
                                        level++;
                                    }
                                }
                                // The rate is clamped to 0 to 1 and scaled to 63 pixels, e.g. 0.5
                                // gives 31.
                                int barWidth = (int)(AppData.Clamp(expRate, 0f, 1f) * 63f);
                                DrawMark(g, 144, 141, 0);
                                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + level, 167, 139, 1, 54, 10, 12, 0, 4);
                                g.SetColor(Graphics.GetColorOfRGB(89, 89, 89));
                                GraphicsEx.DrawRectEx(g, 102, 153, 64, 6);
                                g.SetColor(255, 214, 64);
                                GraphicsEx.FillRectEx(g, 103, 154, barWidth, 5);
                            }
                            GraphicsEx.SetClipEx(g, 108, 138, 36, 15);
                            // In animation step 2 the point value blinks with the counter's flag.
                            // The sign glyph is placed to the left of the number, using the width
                            // that DrawNumImage returns.
                            if (winExeNum_ == 2 && goOutAnimStep_ == 2)
                            {
                                if (goOutAnimCount_.GetFlag())
                                {
                                    if (0 < goOutExePoint_)
                                    {
                                        int numWidth = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + goOutExePoint_, 139, 140, 1, 80, 8, 12, 0, 4);
                                        // Positive values use the digit source at y 80 and a plus
                                        // glyph 11 pixels left of the number.
                                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 139 - numWidth - 8 - 3, 142, 82, 82, 8, 8);
                                    }
                                    else
                                    {
                                        // Zero and negative values use the digit source at y 67
                                        // and a different glyph, placed 4 pixels left of the
                                        // number.
                                        int numWidth = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + goOutExePoint_, 139, 140, 1, 67, 8, 12, 0, 4);
                                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 139 - numWidth - 8 + 3 + 1 + 1 + 2, 142, 82, 69, 8, 8);
                                    }
                                }
                            }
                            else if (goOutExeType_ != 3 && goOutExeType_ != 4)
                            {
                                // Outside step 2 the current stat is drawn shifted by
                                // goOutAnimPos_[2]. That value starts at +20 for a gain or -20
                                // otherwise and returns to 0 in step 3, so the number slides in
                                // from below or above. Types 3 and 4 draw no number here.
                                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + statValue, 139, 139 + goOutAnimPos_[2] + 1, 1, 80, 8, 12, 0, 4);
                            }
                            GraphicsEx.ClearClipEx(g);
                        }
                        else
                        {
                            // The money case works like the stat case: the point value blinks in
                            // step 2, and otherwise goOutExeAllMoney_ slides with
                            // goOutAnimPos_[2].
                            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                            GraphicsEx.SetClipEx(g, 22, 138, 160, 15);
                            if (winExeNum_ == 2 && goOutAnimStep_ == 2)
                            {
                                if (goOutAnimCount_.GetFlag())
                                {
                                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("", goOutExePoint_), winW / 2, 152, 2);
                                }
                            }
                            else
                            {
                                GraphicsEx.DrawAnchorString(g, BririlinText.LT("", goOutExeAllMoney_), winW / 2, 152 + goOutAnimPos_[2], 2);
                            }
                            GraphicsEx.ClearClipEx(g);
                        }
                    }
                    GraphicsEx.AddOffSet(-7, -15);
                    // In state 3 with time used up, the bottom shows the acknowledge button whose
                    // keys let ProGoOutHomeDebug return true. While time remains, the return-home
                    // button is drawn instead, gray in state 2 and black in state 1.
                    if (winExeNum_ == 3)
                    {
                        if (goOutTime_ <= 0)
                        {
                            DrawWindowBottom(g, winW, winH - 14, BririlinText.LT("了解"), true, -1, -1, -1);
                        }
                    }
                    else if (goOutTime_ > 0)
                    {
                        int labelColor = (winExeNum_ != 2 && winExeNum_ != 3) ? GraphicsEx.DEFAULT_COLOR_BLACK : GraphicsEx.DEFAULT_COLOR_GRAY;
                        DrawWindowBottom(g, winW, winH - 14, BririlinText.LT("帰宅する"), true, -1, labelColor, -1);
                    }
                }
            }
		}
//--------------------------------------
//育成
//--------------------------------------
		public static EventWindow CreateGrowAssi(int after)
        {
            // growUpAssiFlag_ starts at 1. Every human whose GetDefType() is 1 is collected. If
            // there is at least one, the window starts in state 1, and otherwise in state 0, which
            // only shows a dialog and closes.
            EventWindow growAssiWindow = new EventWindow(EventWindow.TYPE_GROW_ASSI, after, 2);
            growAssiWindow.growUpAssi_ = new Vector();
            growAssiWindow.growUpAssiFlag_ = 1;
            int assiCount = 0;
            for (int i = 0; i < growAssiWindow.ap_.human_.Size(); i++)
            {
                Human ho = (Human)growAssiWindow.ap_.human_.ElementAt(i);
                if (ho.GetDefType() == 1)
                {
                    growAssiWindow.growUpAssi_.AddElement(ho);
                    assiCount++;
                }
            }
            if (0 < assiCount)
            {
                growAssiWindow.winExeNum_ = 1;
            }
            else
            {
                growAssiWindow.winExeNum_ = 0;
            }
            return growAssiWindow;
        }

        /// <summary>
        /// Returns true when the window should close.
        /// </summary>
        bool ProGrowAssi()
        {
            if (winExeNum_ == 0)
            {
                // Inserting at index 0 makes the dialog the next sub-event to run, ahead of
                // anything already queued.
                this.ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("アシスタントがいません"), 0), 0);
                return true;
            }
            else if (winExeNum_ == 1)
            {
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), (string)null, (string)null);
                // Closing with this key leaves growUpAssiFlag_ at 1.
                if (CanvasEx.GetKeyD(gc_, 4194304))
                {
                    growUpAssiFlag_ = 1;
                    return true;
                }
                // Focus moves within the collected assistants, so the index stays valid for the
                // ElementAt call below.
                winFocus_[0] = FocusPro(winFocus_[0], growUpAssi_.Size(), 1);
                if (CanvasEx.GetKeyD(gc_, 1048576))
                {
                    Human ho = (Human)growUpAssi_.ElementAt(winFocus_[0]);
                    AssistantData na = ap_.assiData_[ho.assistantID_];
                    bool canGrow = false;
                    // Growth is possible if any parameter still differs from its maximum.
                    for (int i = 0; i < na.param_.Length; i++)
                    {
                        if (na.maxParam[i] != na.param_[i])
                        {
                            canGrow = true;
                        }
                    }
                    if (canGrow)
                    {
                        refreshBackImgFlag_ = true;
                        // The growth window goes to the front of the queue, growUpAssiFlag_ is set
                        // to 0, and a salary-raise popup is added before the window closes.
                        ap_.subEvent.InsertElementAt(CreateGrowUpWindow(-1, null, ho.assistantID_, false), 0);
                        this.growUpAssiFlag_ = 0;
                        ap_.AddPopup(CreatePopUpMessage(-1,
                            ap_.player.headID_, ap_.player.bodyID_, BririlinText.LT("<0>さんの給料がアップ\nしました。", na.name),
                            0, 1));
                        return true;
                    }
                    else
                    {
                        // Every parameter is already at its maximum, so a dialog is queued first
                        // and this window stays open (it returns false).
                        refreshBackImgFlag_ = true;
                        this.ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("これ以上は上がりません"), 0), 0);
                    }
                }
            }
            return false;
        }

        void DrawGrowAssi(Graphics g)
        {
            // Only state 1 draws anything. State 0 closes on its first process call.
            if (winExeNum_ == 1)
            {
                Human human = (Human)growUpAssi_.ElementAt(winFocus_[0]);
                DrawAssistantPage(g, 2, human.assistantID_, growUpAssi_.Size(), winFocus_[0]);
            }
        }
//--------------------------------------
//アイテム利用
//--------------------------------------
		public static EventWindow CreateUseItem(int after, RoomObject itemObj, int mode)
        {
            // Mode 0 allows discarding the item. Modes 1 and 2 offer only the back label.
            EventWindow useItemWindow = new EventWindow(EventWindow.TYPE_USE_ITEM, after, 2);
            useItemWindow.useItemObj_ = itemObj;
            useItemWindow.useItemMode_ = mode;
            return useItemWindow;
        }

        bool ProUseItem()
        {
            // An item that is already gone closes the window at once, whatever the state.
            if (useItemObj_.item_ == null)
            {
                return true;
            }
            else if (winExeNum_ == 0)
            {
                if (useItemMode_ == 0)
                {
					gc_.SetSoftLabel(BririlinText.LT("破棄"), BririlinText.LT("戻る"), (string)null, (string)null);
                }
                if (useItemMode_ == 1 || useItemMode_ == 2)
                {
					gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), (string)null, (string)null);
                }
                if (CanvasEx.GetKeyD(gc_, 4194304))
                {
                    return true;
                }
                // Discarding is offered only in mode 0. It moves to the confirmation state 1 with
                // the focus already on its second option.
                if (useItemMode_ == 0 && CanvasEx.GetKeyD(gc_, 2097152))
                {
                    winFocus_[1] = 1;
                    winExeNum_ = 1;
                    return false;
                }
                winFocus_[0] = FocusPro(winFocus_[0], 2, 1);
                if (CanvasEx.GetKeyD(gc_, 1048576))
                {
                    if (winFocus_[0] == 0)
                    {
                        // GetDataList is expected to fill ap_.growUpParam_. Each row gives a skill
                        // index in element 0 and an amount in element 1. upParam has six slots, so
                        // the indices must be 0 to 5. A repeated index overwrites upParam, but
                        // every row still adds to skillState.
                        ap_.GetDataList(useItemObj_.item_.effectNum_);
                        if (ap_.growUpParam_ != null)
                        {
                            bool anyUp = false;
                            int[] upParam = new int[6];
                            for (int i = 0; i < ap_.growUpParam_.Length; i++)
                            {
                                if (ap_.growUpParam_[i] != null)
                                {
                                    int[] growParam = ap_.growUpParam_[i];
                                    upParam[growParam[0]] = growParam[1];
                                    ap_.player.skillState[growParam[0]] += growParam[1];
                                    if (upParam[growParam[0]] != 0)
                                    {
                                        anyUp = true;
                                    }

                                }
                            }
                            if (anyUp)
                            {
                                // The stat-up window is added to the end of the queue, so it runs
                                // after any sub-events already waiting.
                                ap_.subEvent.AddElement(CreateParamUp(-1, upParam, BririlinText.LT("能力アップ"), BririlinText.LT("能力がアップしました"), true, null, -1, -1, false));
                            }
                        }
                        // The item is used up whether or not any stat rose.
                        useItemObj_.item_ = null;
                        return true;
                    }
                    else if (winFocus_[0] == 1)
                    {
                        // In mode 1 the second option clears actionState[3], queues a hospital
                        // dialog, and runs fixed event 49 if CheckExeEvent allows it. In the other
                        // modes this option just closes.
                        if (useItemMode_ == 1)
                        {
                            ap_.player.actionState[3] = 0;
                            ap_.subEvent.AddElement(CreateDialogWindow(-1, BririlinText.LT("体力がなくなり\n入院しました"), 0));
                            if (ap_.CheckExeEvent(49))
                            {
                                ap_.ExeFixedEvent(49);
                            }
                        }
                        return true;
                    }
                }
            }
            else if (winExeNum_ == 1)
            {
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), (string)null, (string)null);
                // The back key returns to state 0, but the focus and confirm checks below still
                // run during this same call.
                if (CanvasEx.GetKeyD(gc_, 4194304))
                {
                    winExeNum_ = 0;
                }
                winFocus_[1] = FocusPro(winFocus_[1], 2, 1);
                if (CanvasEx.GetKeyD(gc_, 1048576))
                {
                    // Option 0 confirms the discard and closes. Option 1 goes back to the use
                    // menu.
                    if (winFocus_[1] == 0)
                    {
                        useItemObj_.item_ = null;
                        return true;
                    }
                    else
                    {
                        winExeNum_ = 0;
                    }
                }
            }
            return false;
        }
    }
}
