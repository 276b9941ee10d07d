/*
 * Builds, steps and draws three kinds of window on EventWindow, and also draws the help screens of
 * the system option. The first is a problem-start window that trims the player's shop lists and
 * sorts active problems into two lists. The second is a speech-bubble command menu for a person, a
 * piece of equipment or a room. The third is a pop-up message with a portrait that slides in and
 * out. Static Create methods fill fields on a new window, a Pro method advances it once per frame
 * through winExeNum_ and returns true when it closes, and a Draw method renders those fields and
 * registers touch areas with AddTouchListEx. Player state on ap_ is read and changed along the
 * way: shop lists, problemList counts, stateList[9] and stateList[13].
 */
using System;
using mySystem.lib.geom;
using mySystem.lib.graphics;
using mySystem.ui;
using script;
using main;
using objects;
using java.lang;
using java.util;
using UnityEngine;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using Mathf = UnityEngine.Mathf;
using Graphics = bririlin.unity.ui.Graphics;
using system;
namespace resource
{
    /**
     * ゲーム中に表示されるウィンドウ
     */
    public partial class EventWindow
    {
        /**
         * 問題開始ウィンドウ
         * @param after
         * @param mode
         * @return
         */
        public static EventWindow CreateProblemWindow(int after, int mode)
        {
            // winFocus_ is written below without being allocated here, so the constructor must
            // already have created it; after and 1 are handed straight to the constructor.
            EventWindow w = new EventWindow(17, after, 1);

            // One focus slot per problem list, matching the two entries of problemList_ built
            // below.
            w.problemFocus_ = new int[2];
            w.problemWorkFocus_ = new int[2];
            w.winFocus_[0] = mode;

            // Slot 0 collects naturally occurring problems (attribute 0) and slot 1 attack
            // problems (attribute 1); both are filled by the loop further down.
            w.problemList_ = new Vector[2];
            w.problemList_[0] = new Vector();
            w.problemList_[1] = new Vector();

            // The player's own Vector is trimmed in place, so removed entries are gone from the
            // player's list, not only from this window. Each element is an int[] whose first value
            // indexes comicTheme_, and an entry is dropped when that flag is 0.
            if (0 < w.ap_.player.shopThemeList_.Size())
            {
                Vector list = w.ap_.player.shopThemeList_;
                // Walking backward keeps the remaining indices valid, since RemoveElementAt shifts
                // every later element down by one.
                for (int i = list.Size() - 1; 0 <= i; i--)
                {
                    int idx = ((int[])list.ElementAt(i))[0];
                    if (w.ap_.player.comicTheme_[idx] == 0)
                    { //持っていないものを表示しない
                        if (AppData.DEBUG_INFO)
                            Log.Info("remove theme=" + idx, null);
                        list.RemoveElementAt(i);
                        continue;
                    }
                }
            }

            // Same trimming for stages, checked against comicStage_.
            if (0 < w.ap_.player.shopStageList_.Size())
            {
                Vector list = w.ap_.player.shopStageList_;
                for (int i = list.Size() - 1; 0 <= i; i--)
                {
                    int idx = ((int[])list.ElementAt(i))[0];
                    if (w.ap_.player.comicStage_[idx] == 0)
                    { //持っていないものを表示しない
                        if (AppData.DEBUG_INFO)
                            Log.Info("remove stage=" + idx, null);
                        list.RemoveElementAt(i);
                        continue;
                    }
                }
            }

            // Same trimming for plans, checked against openPlan_.
            if (0 < w.ap_.player.shopPlanList_.Size())
            {
                Vector list = w.ap_.player.shopPlanList_;
                for (int i = list.Size() - 1; 0 <= i; i--)
                {
                    int idx = ((int[])list.ElementAt(i))[0];
                    if (w.ap_.player.openPlan_[idx] == 0)
                    { //持っていないものを表示しない
                        if (AppData.DEBUG_INFO)
                            Log.Info("remove plan=" + idx, null);
                        list.RemoveElementAt(i);
                        continue;
                    }
                }
            }

            // Runs after the trimming above, so an empty shop list really means the player owns
            // none of that kind. The index i is used on both problemList and problemData_, so
            // problemData_ needs at least as many entries as problemList.
            for (int i = 0; i < w.ap_.player.problemList.Length; i++)
            {
                if (w.ap_.problemData_[i].attribute == 1)
                { //攻撃
                    // For an active attack problem, a move-script op of 7, 8 or 9 ties it to
                    // plans, themes or stages. Its count is cleared and then set back to exactly 1
                    // only if the matching list is non-empty. Example: a count of 3 with op 8
                    // becomes 1 if any theme is owned and 0 if none is. Once the count is 0, later
                    // ops in the same script are skipped because of the != 0 test.
                    for (int j = 0; j < w.ap_.problemData_[i].GetMoveScript().Length; j++)
                    {
                        if (w.ap_.problemData_[i].GetMoveScript()[j][0] == 7 &&
                            w.ap_.player.problemList[i][0] != 0)
                        { //プラン持っていなければ攻撃しない
                            w.ap_.player.problemList[i][0] = 0;
                            if (0 < w.ap_.player.shopPlanList_.Size())
                                w.ap_.player.problemList[i][0] = 1;
                        }
                        if (w.ap_.problemData_[i].GetMoveScript()[j][0] == 8 &&
                            w.ap_.player.problemList[i][0] != 0)
                        { //題材持っていなければ攻撃しない
                            w.ap_.player.problemList[i][0] = 0;
                            if (0 < w.ap_.player.shopThemeList_.Size())
                                w.ap_.player.problemList[i][0] = 1;
                        }
                        if (w.ap_.problemData_[i].GetMoveScript()[j][0] == 9 &&
                            w.ap_.player.problemList[i][0] != 0)
                        { //舞台持っていなければ攻撃しない
                            w.ap_.player.problemList[i][0] = 0;
                            if (0 < w.ap_.player.shopStageList_.Size())
                                w.ap_.player.problemList[i][0] = 1;
                        }
                    }
                }
            }

            // Only problems with a positive count are used. Attack problems are added once per
            // unit of count, so a count of 2 puts the same ProblemData object into list 1 twice.
            // Natural problems are added once at most.
            for (int i = 0; i < w.ap_.problemData_.Length; i++)
            {
                if (0 < w.ap_.player.problemList[i][0])
                {
                    if (w.ap_.problemData_[i].attribute == 1)
                    { //攻撃
                        for (int j = 0; j < w.ap_.player.problemList[i][0]; j++)
                        {
                            w.problemList_[1].AddElement(w.ap_.problemData_[i]);
                        }
                    }
                    if (w.ap_.problemData_[i].attribute == 0)
                    { //自然発生
                        bool ok = false;
                        // A natural problem whose first script op is 4 is only listed when at
                        // least one human reports def type 1. With no such human, ok turns true
                        // and the problem is left out. Every other natural problem is always
                        // listed.
                        if (w.ap_.problemData_[i].GetMoveScript()[0][0] == 4)
                        { //体調不良
                            int bad = 0;
                            for (int j = 0; j < w.ap_.human_.Size(); j++)
                            {
                                Human h = ((Human)w.ap_.human_.ElementAt(j));
                                if (h.GetDefType() == 1)
                                { //作画
                                    bad++;
                                }
                            }
                            if (bad == 0)
                            {
                                ok = true;
                            }
                        }
                        if (!ok)
                        {
                            w.problemList_[0].AddElement(w.ap_.problemData_[i]);
                        }
                    }
                }
            }
            // One zeroed wait counter is kept per entry of problemFirstFlag_.
            w.problemNewWait_ = new int[w.ap_.problemFirstFlag_.Length];
            return w;
        }

        /*###########################*/
        /*選択コマンドウィンドウ*/
        /**
         * 人選択で表示されるコマンドウィンドウ作成
         * @param after
         * @param mode
         * @param h
         * @param obj
         * @return
         */
        public static EventWindow CreateSelectCommand(int after, int mode, Human h, RoomObject obj)
        {
            // mode 0 builds the person menu, 1 the equipment menu and 2 the room menu; any other
            // value returns a window with no command list. The values in selectCommandList_ are
            // command codes, which ProHumanCommand acts on, not positions.
            EventWindow w = new EventWindow(13, after, 1);

            if (mode == 0)
            {//--人コマンド--
                w.commandHuman_ = h;
                // The static table row is copied element by element, so the insertions and swaps
                // below change only this window's array.
                w.selectCommandList_ = new int[selectCommandList[mode].Length];
                for (int i = 0; i < w.selectCommandList_.Length; i++)
                {
                    w.selectCommandList_[i] = selectCommandList[mode][i];
                }
                // Focus starts at the player's current rhythm value. This picks the matching row
                // only while the rhythm codes 0 to 3 sit at the same positions in the person
                // table.
                w.winFocus_[0] = w.ap_.player.stateList[9];
                // The human position is divided by 4096 to get the pixel units used for drawing,
                // then moved 30 to the right. Object positions in the other modes are used as they
                // are.
                w.selectCommandPos_ = new Vector2D(h.pos_.x / 4096 + 30, h.pos_.y / 4096);
            }

            if (mode == 1)
            {//--部屋機材--
                // Writes slot 4 of the shared static label table, so every menu drawn afterwards
                // shows this label for command 4 until another mode overwrites it.
                selectCommandStrList[4] = system.BririlinText.LT("機材");
                w.selectObj_ = obj;
                w.selectCommandList_ = new int[selectCommandList[mode].Length];
                for (int i = 0; i < w.selectCommandList_.Length; i++)
                {
                    w.selectCommandList_[i] = selectCommandList[mode][i];
                }
                // For the object whose watchPlayerFlag_ is 0, command 5 is swapped for 6.
                // ProHumanCommand sets that flag to 0 on command 5 and clears it for all objects
                // on command 6.
                if (obj.watchPlayerFlag_ == 0)
                { //プレイヤ見るだけ
                    for (int i = 0; i < w.selectCommandList_.Length; i++)
                    {
                        if (w.selectCommandList_[i] == 5)
                        {
                            w.selectCommandList_[i] = 6;
                        }
                    }
                }
                // Command 8 is put in front when the object holds an item. Sizing from the static
                // row is correct here because nothing has been inserted yet.
                if (obj.item_ != null)
                { //アイテムの使用
                    int[] tmp = new int[selectCommandList[mode].Length + 1];
                    tmp[0] = 8;
                    for (int i = 1; i < tmp.Length; i++)
                    {
                        tmp[i] = w.selectCommandList_[i - 1];
                    }
                    w.selectCommandList_ = tmp;
                }
                // The level-up test first checks that Lv is below the number of rows in LvUpScr_,
                // and only then reads that row. Example: Lv 1, LvUpScr_[1][0] = 40 and
                // materMaxExpCount_ = 45 puts command 9 in front. Sizing from the current list
                // lets it stack on top of command 8, giving 9, 8 and then the table row.
                ObjectData od = AppData.GetInstance().objData_[obj.defType][obj.objType_];
                if (od.Lv < od.LvUpScr_.Length &&
                    od.LvUpScr_[od.Lv][0] <= od.materMaxExpCount_)
                {
                    //--レベルアップ--
                    int[] tmp = new int[w.selectCommandList_.Length + 1];
                    tmp[0] = 9;
                    for (int i = 1; i < tmp.Length; i++)
                    {
                        tmp[i] = w.selectCommandList_[i - 1];
                    }
                    w.selectCommandList_ = tmp;
                }
                w.winFocus_[0] = 0;

                // Each entry is drawn 30 pixels apart. The menu is raised 15 pixels for every
                // entry past the third, so 5 entries lift it by 30.
                if (3 <= w.selectCommandList_.Length)
                {
                    int y = (w.selectCommandList_.Length - 3) * 15;
                    w.selectCommandPos_ = new Vector2D(obj.pos_.x, obj.pos_.y - y);
                }
                else
                {
                    w.selectCommandPos_ = new Vector2D(obj.pos_.x, obj.pos_.y);
                }
            }

            if (mode == 2)
            {//--部屋--
                selectCommandStrList[4] = system.BririlinText.LT("部屋");
                w.selectObj_ = obj;
                w.selectCommandList_ = new int[selectCommandList[mode].Length];
                for (int i = 0; i < w.selectCommandList_.Length; i++)
                {
                    w.selectCommandList_[i] = selectCommandList[mode][i];
                }
                // The same place/return swap as for equipment.
                if (obj.watchPlayerFlag_ == 0)
                { //プレイヤ見るだけ
                    for (int i = 0; i < w.selectCommandList_.Length; i++)
                    {
                        if (w.selectCommandList_[i] == 5)
                        {
                            w.selectCommandList_[i] = 6;
                        }
                    }
                }
                // In the room menu, only def types 2 and 4 can offer level-up. Sizing from the
                // static row equals the current length, because nothing else is inserted in this
                // mode.
                if (obj.defType == 2 || obj.defType == 4)
                { //スクリーン・大量印刷
                    ObjectData od = AppData.GetInstance().objData_[obj.defType][obj.objType_];
                    if (od.Lv < od.LvUpScr_.Length &&
                        od.LvUpScr_[od.Lv][0] <= od.materMaxExpCount_)
                    {
                        //--レベルアップ--
                        int[] tmp = new int[selectCommandList[mode].Length + 1];
                        tmp[0] = 9;
                        for (int i = 1; i < tmp.Length; i++)
                        {
                            tmp[i] = w.selectCommandList_[i - 1];
                        }
                        w.selectCommandList_ = tmp;
                    }
                }
                w.winFocus_[0] = 0;
                // Rooms keep a fixed 20-pixel offset to the right, whatever the number of entries.
                w.selectCommandPos_ = new Vector2D(obj.pos_.x + 20, obj.pos_.y);
            }

            return w;
        }

        /*##################################*/
        /*##################################*/
        /*メインウィンドウ処理*/
        /**
         * システムオプションのヘルプ表示描画
         * @param g
         */
        private void DrawSystemHelp(Graphics g)
        {
            // helpFocus_.x is the page and helpFocus_.y the row within a page of 7 entries; with
            // no focus, nothing is drawn.
            if (helpFocus_ == null) return;
            if (winExeNum_ == 0)
            { //--開始メニュー--
                int x = DISP_WINDOW_WITDH;
                int width = 218;
                // Page count, rounded up: 16 entries gives 2 full pages plus 1, so 3.
                int maxX = ap_.helpData_.Length / 7;
                if (ap_.helpData_.Length % 7 != 0) maxX++;
                AppData.DrawWindow(g, -1,
                    system.BririlinText.LT("遊び方　<0>/<1>", (helpFocus_.x + 1) + "\t" + maxX),
                    x, width, 0, null, true, false);
                AppData.DrawMoveArrow(g, 1, 2, 20, 5, DISP_PAGE_ARRORW_SPACE);
                // Two 120-wide touch strips split the title bar into a left half (0x10010) and a
                // right half (0x10012), next to the page arrows.
                AddTouchListEx(1, 0, -10, 120, 32, 0x10010, TouchOption.Create(4).Margin(0, 0, 0, 0));
                AddTouchListEx(1, 120, -10, 120, 32, 0x10012, TouchOption.Create(4).Margin(0, 0, 0, 0));


                //---ヘルプメニュー---
                AppData.DrawBox(g, 8, 28, 218, 176);
                // The cursor row steps by 24 to line up with the entry rows drawn from y 48.
                AppData.DrawCurSor(g, 50, 36 + helpFocus_.y * 24,
                    141, 14, true, 2);
                int cnt = 0;

                // Draws indices page*7 to page*7+6, skipping those past the end on the last page;
                // cnt counts only the rows actually drawn.
                for (int i = helpFocus_.x * 7; i < helpFocus_.x * 7 + 7; i++)
                {
                    if (i < ap_.helpData_.Length)
                    {
                        // Each entry's look value picks one of two text colours.
                        if (ap_.helpData_[i].look == 0)
                        {
                            g.SetColor(97, 0, 172);
                        }
                        else
                        {
                            g.SetColor(9, 44, 254);
                        }
                        int[] pos = GraphicsEx.DrawAnchorString(g, ap_.helpData_[i].tag,
                            0, 48 + cnt * 24, x, width, GraphicsEx.ANCHOR_WIDTH_CENTER);
                        // The underline is as long as the measured tag and starts at the anchored
                        // text position.
                        int w = g.GetFont(null).StringWidth(ap_.helpData_[i].tag);
                        GraphicsEx.DrawLineEx(g, pos[0], pos[1], pos[0] + w, pos[1]);
                        // The touch code carries i % 7, which is the row within the page rather
                        // than the absolute index.
                        AddTouchListEx(3, 40, pos[1] - 14, 140, 16, 0xf0000 | (i % 7),
                            TouchOption.Create().Margin(0, 0, 0, 0));
                        cnt++;
                    }
                }

            }
            else if (winExeNum_ == 1)
            { //--説明--
                int x = DISP_WINDOW_WITDH;
                int width = 218;
                // Absolute entry index: page 1, row 3 gives 10, and the title shows 11 out of the
                // total.
                int n = helpFocus_.x * 7 + helpFocus_.y;
                AppData.DrawWindow(g, -1, ap_.helpData_[n].tag + " " + (n + 1) +
                    "/" + (ap_.helpData_.Length), x, width, 0, null, true, false);
                AppData.DrawMoveArrow(g, 1, 2, 20, 5, DISP_PAGE_ARRORW_SPACE);
                // Detail mode uses narrower 60-wide arrow strips at the two edges instead of
                // halves.
                AddTouchListEx(1, 0, -10, 60, 32, 0x10010, TouchOption.Create(4).Margin(0, 0, 0, 0));
                AddTouchListEx(1, 180, -10, 60, 32, 0x10012, TouchOption.Create(4).Margin(0, 0, 0, 0));
                // The last help entry shows an animated picture instead of text.
                if (n + 1 == ap_.helpData_.Length)
                { //最後の画面は特殊画面
                    AppData.DrawBox(g, 8, 26, 218, 179);
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);

                    // The modulo stops the counter before it can overflow: Int32.MaxValue - 1 plus
                    // 1 wraps to 0.
                    aboutFrame_ = (aboutFrame_ + 1) % System.Int32.MaxValue;

                    GraphicsEx.DrawStringEx(g, system.BririlinText.LT("このゲームについて"),
                        66, 56, 1);

                    int a1x = 80;
                    int a1y = 100;
                    int a2x = 100;
                    int a2y = 110;

                    MySprite m = null;
                    // The desk is placed relative to the second figure; m keeps the desk sprite so
                    // the book pieces below can use its offsets.
                    int deskX = a2x + 16;
                    int deskY = a2y + 10;
                    m = RoomObject.objList[5][2][0];
                    GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(m.imageID), m,
                        a1x - 13, a1y + 15);
                    m = RoomObject.objList[3][1][0];
                    GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(m.imageID), m,
                        a2x, a2y);
                    m = RoomObject.objList[0][1][0];
                    GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(m.imageID), m,
                        deskX, deskY);
                    //３Dっぽい本表現
                    GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(14), deskX + m.x + 15, deskY + m.y + 6,
                        0, 11, 19, 10);
                    // The two pieces cut from image 14 are placed using the desk sprite's m.x and
                    // m.y, so they follow the desk if its sprite offset changes.
                    GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(14), deskX + m.x + 26, deskY + m.y - 2,
                        19, 1, 21, 12);

                    // The first figure moves to its next frame every 10 ticks over all of
                    // animList[0]. The second moves every 3 ticks and skips the first two frames
                    // of animList[9]; with 6 frames it cycles through frames 2 to 5.
                    Human.UWOON_MarudeOrewaNingenKaryokuHatsudenzyoDa(g, a1x, a1y, 2, 6, 0,
                        (aboutFrame_ / 10) % Human.animList[0].Length, 100);
                    Human.UWOON_MarudeOrewaNingenKaryokuHatsudenzyoDa(g, a2x, a2y, 37, 37, 9,
                        2 + (aboutFrame_ / 3) % (Human.animList[9].Length - 2), 100);
                    GraphicsEx.DrawStringEx(g, system.BririlinText.LT("まんが一本道〆"), 78, 166, 1);
                    GraphicsEx.DrawStringEx(g, system.BririlinText.LT("(C)カイロソフト"), 117, 182, 2);
                }
                else
                {
                    AppData.DrawBox(g, 8, 26, 218, 179);

                    // English text is wrapped by TextLayout inside the box. Other languages draw
                    // the lines already split in helpTxt_, with a scroll bar.
                    if (Language.English())
                    {//英語表示対応
                        TextLayout.Draw(null, g, ap_.helpData_[n].text,
                            8 + GraphicsEx.getDrawOffsetPosX() + 4,
                            26 + GraphicsEx.getDrawOffsetPosY() + 4,
                            210, 171, GraphicsEx.DEFAULT_COLOR_BLACK, 4, 0);
                    }
                    else
                    {
                        //ここでスクロールさせる
                        DrawVerticalScroll(g, DISP_SCROLL_BAR_X, 26, 3, 180, 0x30000,
                            helpTxt_.Length, 10);
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        int cnt = 0;
                        // Up to 10 lines are shown from scrollFocus_. Each touch code carries the
                        // absolute line index under the same 0x30000 base passed to the scroll
                        // bar.
                        for (int i = scrollFocus_; i < scrollFocus_ + 10; i++)
                        {
                            if (i < helpTxt_.Length)
                            {
                                GraphicsEx.DrawStringEx(g, helpTxt_[i][0], 23, 54 + cnt * 16, 1);
                                AddTouchListEx(11, 23, 54 + cnt * 16 - 13, 205, 16, 0x30000 | i,
                                    TouchOption.Create().Margin(0, 0, 0, 0));
                                cnt++;
                            }
                        }
                    }
                }
            }
        }
        /**
         * 人コマンドウィンドウの処理
         * @return
         */
        private bool ProHumanCommand()
        {
            // Eases the camera toward the cursor each frame; while CenterCamera returns false, the
            // background is flagged to be redrawn.
            if (!GraphicsEx.CenterCamera(ap_.mainCamera_, ap_.mainCurPos_, 240, 240, 1000, 10))
            {
                refreshBackImgFlag_ = true;
            }
            // Counts up to 3 and then stays there; DrawHumanCommand scales the bubbles by this
            // count over 3, so the menu grows in over three frames.
            selectWindowOpenCount_++;
            if (3 < selectWindowOpenCount_)
            {
                selectWindowOpenCount_ = 3;
            }
            gc_.SetSoftLabel("", system.BririlinText.LT("戻る"), null, null);
            // The back key closes the menu without acting on the focused command.
            if (CanvasEx.GetKeyD(gc_, 0x400000))
            {
                return true;
            }
            winFocus_[0] = FocusPro(winFocus_[0], selectCommandList_.Length, 0);
            if (CanvasEx.GetKeyD(gc_, 0x100000))
            {
                // The code under the focus is read from this window's own list, so an inserted 8
                // or 9 moves the other commands down one row.
                int command = selectCommandList_[winFocus_[0]];
                // The profile window is only queued here; control keeps going and still returns
                // true at the end.
                if (command == 7 && commandHuman_ != null)
                { //プロフィール
                    ap_.subEvent.AddElement(CreateProfileWindow(-1));
                }
                // Commands 0 to 3 store a new rhythm in stateList[9], and 0 to 2 first run their
                // fixed event when CheckExeEvent allows it. The old value is kept so a forecast
                // appears only when the rhythm really changes.
                int oldRhythm = ap_.player.stateList[9];
                string rhythmName = "";
                if (command == 0)
                { //努力する
                    if (ap_.CheckExeEvent(34))
                    {
                        ap_.ExeFixedEvent(34);
                    }
                    ap_.player.stateList[9] = 0;
                    rhythmName = selectCommandStrList[0];
                }
                if (command == 1)
                { //アイテムを使う
                    if (ap_.CheckExeEvent(33))
                    {
                        ap_.ExeFixedEvent(33);
                    }
                    ap_.player.stateList[9] = 1;
                    rhythmName = selectCommandStrList[1];
                }
                if (command == 2)
                { //うちわ
                    if (ap_.CheckExeEvent(35))
                    {
                        ap_.ExeFixedEvent(35);
                    }
                    ap_.player.stateList[9] = 2;
                    rhythmName = selectCommandStrList[2];
                }
                if (command == 3)
                { //詳細
                    ap_.player.stateList[9] = 3;
                }
                // The forecast also needs actionState[1] to be 0. For create types 2 and 3 it uses
                // the comic at serialIndex_, otherwise the last one in comicList_, and that comic
                // must exist.
                if (oldRhythm != ap_.player.stateList[9] && ap_.player.actionState[1] == 0)
                { //終了予測の表示
                    Comic comic = null;
                    if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3)
                    {
                        comic = ap_.GetComic(ap_.player.serialIndex_);
                    }
                    else
                    {
                        comic = (Comic)ap_.comicList_.LastElement();
                    }
                    // Rhythm 3 keeps the default of 15 hours and an empty rhythm name.
                    int workHours = 15;
                    if (ap_.player.stateList[9] == 0)
                    {
                        workHours = 19;
                        rhythmName = selectCommandStrList[0];
                    }
                    if (ap_.player.stateList[9] == 1)
                    {
                        workHours = 15;
                        rhythmName = selectCommandStrList[1];
                    }
                    if (ap_.player.stateList[9] == 2)
                    {
                        workHours = 12;
                        rhythmName = selectCommandStrList[2];
                    }
                    // Remaining work is turned into days of workHours hours each, and the idle
                    // hours of the days in between are added on. GetCreateSpeed must be above
                    // zero, because the code divides by speed and perDay.
                    int rest = comic.createEndPeriod_ - comic.createNowPeriod_;
                    int speed = ap_.player.GetCreateSpeed();
                    int perDay = speed * workHours;
                    int days = rest / perDay;
                    int hours = rest % perDay / speed;
                    // Example: rest 1000, speed 5, 19 hours gives perDay 95, so 10 days and 10
                    // hours; adding 5 times 9 idle hours gives 55, which becomes 12 days and 7
                    // hours. Since 7 is not more than 19, no day is added, and the message says 12
                    // days.
                    hours += (24 - workHours) * (days - 1);
                    days += hours / 24;
                    hours %= 24;
                    if (0 < hours - workHours)
                    {
                        days++;
                    }
                    string msg = "";
                    // With less than one day of work left, days is 0 and the days-1 term takes
                    // hours away. Example: rest 50 gives hours 10 - 5 = 5 and days 0, so the
                    // "soon" text is shown.
                    if (days <= 0)
                    {
                        msg = system.BririlinText.LT("まもなく終わりそうです。");
                    }
                    else
                    {
                        msg = system.BririlinText.LT("<0>ﾘｽﾞﾑで <1>日くらいで\n終わりそうです。", rhythmName + "\t" + days);
                    }
                    ap_.AddPopup(CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_, msg, 0, 1));
                }
                if (command == 8)
                { //使う
                    ap_.subEvent.AddElement(CreateUseItem(-1, selectObj_, 0));
                }
                if (command == 4)
                { //作る
                    ap_.subEvent.AddElement(CreateObjSelectWindow(-1, selectObj_));
                }
                // Both commands first set watchPlayerFlag_ to 1 on every object in every room,
                // skipping null rooms and null object arrays. Command 5 then sets only the
                // selected object back to 0, so this path leaves at most that one object at 0.
                if (command == 5 || command == 6)
                { //置く・戻す
                    for (int i = 0; i < ap_.room_.Length; i++)
                    {
                        for (int j = 0; j < ap_.room_[i].Length; j++)
                        {
                            if (ap_.room_[i][j] != null)
                            {
                                RoomObject[] objs = ap_.room_[i][j].obj_;
                                if (objs != null)
                                {
                                    for (int k = 0; k < objs.Length; k++)
                                    {
                                        objs[k].watchPlayerFlag_ = 1;
                                    }
                                }
                            }
                        }
                    }
                    if (command == 5)
                    {
                        if (ap_.CheckExeEvent(45))
                        {
                            ap_.ExeFixedEvent(45);
                        }
                        selectObj_.watchPlayerFlag_ = 0;
                    }
                }
                // Command 9 is only offered when the level-up test passed, so LvUpScr_[od.Lv]
                // exists here. The cost is the row threshold / 4 + 5 in integer math: 40 gives 15,
                // and it is paid from stateList[13].
                if (command == 9)
                { //レベルアップ
                    ObjectData od = AppData.GetInstance().objData_[selectObj_.defType][selectObj_.objType_];
                    int reqExp = od.LvUpScr_[od.Lv][0] / 4 + 5;
                    if (reqExp <= ap_.player.stateList[13])
                    {
                        ap_.player.stateList[13] -= reqExp;
                        EventWindow lvUpWin = CreateEventWindow(-1, 5, "", "\n", 1, -1);
                        lvUpWin.eventLvUpObjType_ = selectObj_.objType_;
                        lvUpWin.eventLvUpObjDefType_ = selectObj_.defType;
                        ap_.subEvent.AddElement(lvUpWin);
                        if (od.LvUpScr_[od.Lv][1] != -99)
                        {
                            Vector findList = new Vector();
                            findList.AddElement(new int[] { od.LvUpScr_[od.Lv][1] });
                            ap_.subEvent.AddElement(CreateNewFind(-1, findList));
                        }
                        // The object's counter is cleared and the parameters are copied before
                        // LvUp, so diff measures only what this level-up changed. Both loops need
                        // od.param to be as long as skillState.
                        od.materMaxExpCount_ = 0;
                        int[] before = new int[ap_.player.skillState.Length];
                        for (int i = 0; i < od.param.Length; i++)
                        {
                            before[i] = od.param[i];
                        }
                        od.LvUp();
                        // The equipment is updated right after LvUp so the player's stats pick up
                        // the new parameters.
                        ap_.player.UpdateEquip();
                        int[] diff = new int[before.Length];
                        bool changed = false;
                        for (int i = 0; i < diff.Length; i++)
                        {
                            diff[i] = od.param[i] - before[i];
                            if (diff[i] != 0)
                            {
                                changed = true;
                            }
                        }
                        // The parameter pop-up is queued only when at least one value actually
                        // changed.
                        if (changed)
                        {
                            ap_.subEvent.AddElement(CreateParamUp(-1, diff, system.BririlinText.LT("機材のレベルアップ"),
                                system.BririlinText.LT("<0>の能力が上がりました", od.name), true, od.effectWord_,
                                selectObj_.defType, selectObj_.objType_, true));
                        }
                        if (ap_.CheckExeEvent(46))
                        {
                            ap_.ExeFixedEvent(46);
                        }
                    }
                    else
                    {
                        // Not enough experience queues a dialog and closes the menu with nothing
                        // spent.
                        ap_.subEvent.AddElement(CreateDialogWindow(-1, system.BririlinText.LT("経験値が足りません"), 0));
                        return true;
                    }
                }
                return true;
            }
            return false;
        }
        /**
         * 人コマンドウィンドウの描画
         * @param g
         */
        private void DrawHumanCommand(Graphics g)
        {
            // Drawing is shifted by half the difference between the canvas scaled by ap_.scale_
            // percent and the screen. Example: a width of 400 at scale 80 gives a canvas of 500
            // and cx 50; at scale 100 the shift is 0.
            GraphicsEx.SetCamera(ap_.mainCamera_);
            GraphicsEx.UseCamera();
            int screenWidth = (int)(surface.GameView.GetInstance().GetGameWidth() * 1.0f);
            int screenHeight = (int)(surface.GameView.GetInstance().GetGameHeight() * 1.0f);
            int canvasWidth = (int)(surface.GameView.GetInstance().GetGameWidth() * (100f / (float)ap_.scale_));
            int canvasHeight = (int)(surface.GameView.GetInstance().GetGameHeight() * (100f / (float)ap_.scale_));
            int cx = (canvasWidth - screenWidth) / 2;
            int cy = (canvasHeight - screenHeight) / 2;
            int x = selectCommandPos_.x - cx;
            int y = selectCommandPos_.y - cy;
            if (selectObj_ == null)
            {
                // The bubble tail is only drawn for the person menu, which has no selectObj_.
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), x - 15, y, 128, 108, 15, 13);
            }
            // Each bubble is cut from image 73 at 80 by 30, scaled by the open count: at count 1
            // that is 26 by 10. Each touch code carries the row position i.
            for (int i = 0; i < selectCommandList_.Length; i++)
            {
                //吹き出し表示
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(73), x, y + i * 30,
                    0, 30, 80 * selectWindowOpenCount_ / 3, 30 * selectWindowOpenCount_ / 3);
                AddTouchListEx(3, x, y + i * 30 + 4, 80, 19, 0x30000 | i, null);
            }
            // The focused row gets a full-size bubble cut from the top row of the same image.
            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(73), x, y + winFocus_[0] * 30, 0, 0, 80, 30);
            for (int i = 0; i < selectCommandList_.Length; i++)
            {
                // Labels are looked up by command code, so slot 4 shows whatever the last
                // equipment or room menu wrote there.
                string str = selectCommandStrList[selectCommandList_[i]];
                int[] pos = GraphicsEx.GetAnchorPos(g.GetFont(null).StringWidth(str), 0,
                    x, y + i * 30 + 16 + 2, 80, 19, GraphicsEx.ANCHOR_WIDTH_CENTER);
                GraphicsEx.DrawStringBoldEx(g, str, pos[0], pos[1],
                    Graphics.GetColorOfRGB(63, 131, 84), Graphics.GetColorOfRGB(235, 240, 235), 1);
            }

            if (selectObj_ != null)
            {
                if (selectObj_.defType == 2 || selectObj_.defType == 4)
                { //スクリーン・大量印刷
                    ObjectData od = AppData.GetInstance().objData_[selectObj_.defType][selectObj_.objType_];
                    if (od.Lv < od.LvUpScr_.Length &&
                        od.LvUpScr_[od.Lv][0] <= od.materMaxExpCount_)
                    { //--レベルアップ表示--
                        // The same cost formula as in ProHumanCommand is shown above the menu;
                        // whether stateList[13] covers it selects one of two values passed to
                        // DrawNumImage.
                        int reqExp = od.LvUpScr_[od.Lv][0] / 4 + 5;
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(176), x + 6, y - 48);
                        int col = 0;
                        if (reqExp <= ap_.player.stateList[13])
                        {
                            col = 137;
                        }
                        else
                        {
                            col = 119;
                        }
                        AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + reqExp, x + 6 + 46, y - 48 + 20, 1, col, 7, 9, 0, 4);
                    }
                }
            }
            GraphicsEx.UnuseCamera();
        }
        /**
         * ポップアップメッセージのウィンドウ作成する
         * @param after
         * @param headID
         * @param bodyID
         * @param str
         * @param mode
         * @param type 処理
         * @return
         */
        public static EventWindow CreatePopUpMessage(int after, int headID, int bodyID, string str, int mode = 0, int type = 0)
        {
            // Both text forms are built from the same string: MyString for non-English and
            // TextLayout for English, and the Pro and Draw methods pick one by language. The
            // position starts at x 240 in 4096 units, the point the window later slides back to
            // before it closes. type is only stored here, and mode 1 lets a key press cut the wait
            // short.
            EventWindow w = new EventWindow(14, after, 0);
            w.messageStr_ = new MyString(CanvasEx.ToStrCustomArray(CanvasEx.Split(str, "\n"), 2, 14), 16, 2, 0);
            w.popupHeadID_ = headID;
            w.popupBodyID_ = bodyID;
            w.popupType_ = type;
            w.popupMode_ = mode;
            w.textLays_ = new TextLayout[1];
            w.textLays_[0] = new TextLayout();
            w.textLays_[0].SetSize(160f, 32f);
            w.textLays_[0].SetSpeed(2000);
            w.textLays_[0].SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
            w.textLays_[0].SetLineSpace(6);
            w.textLays_[0].SetAnchor(33);
            w.textLays_[0].SetText(GraphicsEx.convEngStr(str));
            w.popupPos_ = new Vector2D(240 * 4096, 132 * 4096);
            return w;
        }
        private bool ProPopUpMessage()
        {
            // Phase 0 slides in, phase 1 shows the text, and phase 2 slides out. Because the
            // window moves every frame, the background is always flagged for redraw.
            refreshBackImgFlag_ = true;
            if (winExeNum_ == 0)
            { //ポップアップ開始
                // Moves a fifth of the remaining distance each frame. From 240 the gap of 31
                // pixels shrinks to about 25, then 20, until it is under one pixel; then the
                // position snaps to 209, phase 1 starts and sound effect 6 plays.
                int pw = 209 * 4096 - popupPos_.x;
                if (0 < System.Math.Abs(pw / 4096))
                {
                    popupPos_.x += pw / 5;
                }
                else
                {
                    popupPos_.x = 209 * 4096;
                    winExeNum_++;
                    ap_.sndMana_.PlaySe(6);
                }
            }
            else if (winExeNum_ == 1)
            {
                bool pressFlag = false;
                // The key only counts in mode 1, so a mode 0 pop-up always waits for its timer.
                if (popupMode_ == 1)
                {
                    pressFlag = CanvasEx.GetKeyD(gc_, 0x100000);
                }

                if (Language.English())
                {
                    textLays_[0].Frame();
                    if (textLays_[0].IsEnd())
                    {
                        // After the text ends, the window closes once popupStopWait_ goes past 20
                        // (the 21st frame) or at once on a press.
                        popupStopWait_++;
                        if (20 < popupStopWait_)
                        {
                            winExeNum_ = 2;
                        }
                        if (pressFlag)
                        {
                            winExeNum_ = 2;
                        }
                    }
                }
                else
                {
                    int eventAction = messageStr_.Process(false, false, pressFlag);
                    // A Process result of 1, or of 2 while the key is pressed, is treated as the
                    // end of the text, and the same wait-or-press rule follows.
                    if (eventAction == 1 || (pressFlag && eventAction == 2))
                    {
                        popupStopWait_++;
                        if (20 < popupStopWait_)
                        {
                            winExeNum_ = 2;
                        }
                        if (pressFlag)
                        {
                            winExeNum_ = 2;
                        }
                    }
                }
            }
            else if (winExeNum_ == 2)
            {
                // Slides back toward 240 by a third of the distance each frame, snaps, moves to
                // phase 3 and returns true so the caller can remove the window.
                int pw = 240 * 4096 - popupPos_.x;
                if (0 < System.Math.Abs(pw / 4096))
                {
                    popupPos_.x += pw / 3;
                }
                else
                {
                    popupPos_.x = 240 * 4096;
                    winExeNum_++;
                    return true;
                }
            }
            return false;
        }
        private void DrawPopUpMessage(Graphics g)
        {
            // y is worked out again on every draw from the graphics origin, so the pop-up stays at
            // screen height 166 whatever the origin offset is.
            int height = 166 - g.GetOriginY();
            popupPos_.y = height * 4096;
            GraphicsEx.SetClipEx(g, popupPos_.x / 4096, popupPos_.y / 4096, 24, 22);
            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(82),
                popupPos_.x / 4096, popupPos_.y / 4096, 4, 4, 24, 22);
            int sub = 0;
            // Head and body IDs 37, 38 and 39 are drawn 15 pixels higher, but only when head and
            // body are the same ID.
            if (popupHeadID_ == popupBodyID_)
            {
                if (popupHeadID_ == 37 ||
                    popupHeadID_ == 38 ||
                    popupHeadID_ == 39)
                {
                    sub = -15;
                }
            }
            // The portrait is drawn inside the 24 by 22 clip set above, and the clip is cleared
            // before the bubble is drawn.
            Human.DrawHuman(g, 2, popupHeadID_, popupBodyID_,
                popupPos_.x / 4096 - 2, popupPos_.y / 4096 + 10 + 7 + sub);
            GraphicsEx.ClearClipEx(g);
            // The bubble and text only appear in phase 1; while sliding, only the portrait frame
            // is drawn.
            if (winExeNum_ == 1)
            {
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7),
                    popupPos_.x / 4096 - 152, popupPos_.y / 4096 - 35,
                    1, 66, 182, 42);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);

                if (Language.English())
                {
                    textLays_[0].Draw(g, popupPos_.x / 4096 - 152 + 10, popupPos_.y / 4096 - 35 + 4);
                }
                else
                {
                    messageStr_.DrawString(g, popupPos_.x / 4096 - 152 + 10,
                        popupPos_.y / 4096 - 35 + 15, 1);
                }
            }
        }
    }
}
