/*
 * Draws the stages of the finished-manuscript flow and runs the publisher selection window and the
 * setup of the growth window, all as parts of EventWindow. Each draw method registers its touch
 * areas while it paints, so a touch area exists only on frames where its block runs. The stage in
 * winExeNum_, the focus pair in winFocus_ and the nested dialog_ are shared: ProSelectPublisher
 * changes them and DrawSelectPublisher reads them. CreateSelectPublisherWindow must fill
 * openPublisherList_ before either of those runs, because both index into it with winFocus_[0].
 * CreateGrowUpWindow computes the per-parameter gains and the star objects used later by the
 * growth window.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using bririlin.unity;
using mySystem.ui;
using system;

namespace resource
{
    public partial class EventWindow
    {
        /// <summary>
        /// Picks what to draw from winExeNum_ (0 intro, 1 and 2 result sheet, 3 destination choice,
        /// 4 and 5 nested dialog, 8 posting animation). This method only reads winExeNum_ and never
        /// changes it.
        /// </summary>
        private void DrawWritingComplete(Graphics g)
        {
            //一時保存用のまんが
            Comic writingComic = null;
            // The stocked comic takes priority; with none set, the last comic in comicList_ is
            // shown, so the list must not be empty in that case.
            if (writingCompStockComic_ == null)
            {
                writingComic = (Comic)ap_.comicList_.LastElement();
            }
            else
            {
                writingComic = writingCompStockComic_;
            }
	        // These are separate if blocks rather than else-if, but the tested values never
	        // overlap, so at most one block draws per frame; stages 6 and 7 draw nothing here.
	        if (winExeNum_ == 0)
            {
                DrawExDialog(g, BririlinText.LT("原稿の完成"), new string[] {
						BririlinText.LT("まんが原稿が完成しました")
                    },BririlinText.LT("次へ"));
            }
            if ((winExeNum_ == 1) || (winExeNum_ == 2))
            {
                int WIN_WIDTH = DISP_WINDOW_WITDH;
                int WIN_HEIGHT = 218;

                main.AppData.DrawWindow(g, 0, BririlinText.LT("原稿の完成"), WIN_WIDTH, WIN_HEIGHT, 1, null, true, true);

                // setting_ holds three indices: [0] into the setting names of the player's current
                // road, [1] into comTheme_, [2] into comStage_. The three names are joined with
                // tabs into the one argument that fills the <0>, <1> and <2> slots.
                String setCom = BririlinText.LT("<co=3d64c8><0></co> × <co=3d64c8><1></co>  × <co=3d64c8><2></co>", ap_.comSetting_[ap_.player.myRoad_].settingName[writingComic.setting_[0]] + "\t" +
                        ap_.comTheme_[writingComic.setting_[1]].name + "\t" + ap_.comStage_[writingComic.setting_[2]].name);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                // The font is made one size smaller only for the settings line and restored right
                // after, so the rest of the sheet keeps the default size.
                GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                g.DrawString2(setCom, 120f, 40 + GraphicsEx.GetOffSetPosY() + GraphicsEx.GetFontOffset(g), 2);
                GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);

                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(145), 15, 46);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("作品名"), 22, 62, 1);

                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, writingComic.name_, 70, 62, 150, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);

                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(146), 19, 71);
                String[] paramStr = Comic.paramNameStr;
                // The interval is set again on every frame, and BlinkCount then advances the
                // counter; GetFlag below decides whether the record mark is visible on this frame.
                winBlinkCount_.SetInterval(12);

                winBlinkCount_.BlinkCount();

                // The loop stops one short of param_.Length, so the last parameter is not shown.
                // Cells form two columns 99 px apart and rows 29 px apart: i=0 at (114,77), i=1 at
                // (213,77), i=2 at (114,106), i=3 at (213,106).
                for (int i = 0; i < writingComic.param_.Length - 1; i++)
                {
                    int x = 114 + ((i % 2) * 99);
                    int y = 77 + ((i / 2) * 29);
                    // Stored values are divided by 100 and truncated before display, so 1250 shows
                    // as 12 and 99 shows as 0.
                    main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (int)(writingComic.param_[i] / 100f), x, y + 10
                                        , 1, 54, 10, 12, 0, 4);
                    // The blinking mark appears only when createID_ is not 1 and this comic's
                    // value is above the player's best in comicMaxParam_ for the same index; an
                    // equal value gets no mark.
                    if ((writingComic.createID_ != 1) && (ap_.player.comicMaxParam_[i] < writingComic.param_[i]))
                    {
                        if (winBlinkCount_.GetFlag())
                        {
                            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), x - 38, y-5,111,147,38,14);
                        }
                    }
                }

                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(DISP_DIALOG_HEIGHT), 14, 138);
                //書き文字んとゆび
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 26, DISP_DIALOG_HEIGHT, 1, 66, 182, 42);
                //書き文字
                if (bririlin.unity.util.Language.English())
                {
                    // English uses the prepared text layout with the global draw offsets added by
                    // hand, while other languages draw writingCompWord_ at a fixed spot.
                    textLays_[0].Draw(g, 34 + GraphicsEx.getDrawOffsetPosX(), 136 + GraphicsEx.getDrawOffsetPosY());
                }
                else
                {
                    writingCompWord_.DrawString(g, 41, 147, 1);
                }

                //書いた人
                objects.Human human = ap_.GetPlayerHuman();

                // The clip limits the author figure to a 21x24 box so only part of it shows in its
                // frame; ClearClipEx afterwards keeps the buttons below from being clipped.
                GraphicsEx.SetClipEx(g, 176, 156, 21, 24);

                objects.Human.DrawHuman(g, 2, human.headID_, human.bodyID_,
                        173,
                        171);

                GraphicsEx.ClearClipEx(g);

                String[] btnStr = new String[] { BririlinText.LT("作品名変更"), BririlinText.LT("次へ") };
                // Two buttons 95 px apart (x 30 and 125) get touch IDs TouchID.MSG and TouchID.MSG
                // + 1, so the order of btnStr decides which ID each label gets.
                for (int i = 0; i < btnStr.Length; i++)
                {
                    DrawGeneralBottom(g, 30 + (95 * i), WIN_HEIGHT - 17
                            , btnStr[i], false);
                    // The touch rectangle is moved up to centre it on the 24 px button face. With
                    // a font offset of 0, y is 218 - 17 - 12 + 3 = 192.
                    AddTouchListEx(TouchType.DECIDE, 30 + (95 * i), WIN_HEIGHT - 17 - (24 - GraphicsEx.GetFontOffset(g)) / 2 + 3, 80, 16,
                        TouchID.MSG + i, null);
                }
            }
            if (winExeNum_ == 3)
            {
                int WIN_WIDTH = DISP_DIALOG_WITDH;
                int WIN_HEIGHT = DISP_DIALOG_HEIGHT;

                main.AppData.DrawWindow(g, 0, writingComic.name_, WIN_WIDTH, WIN_HEIGHT, 1, null, true, true);

                String[] btnStr = new String[] { BririlinText.LT("ストック"), BririlinText.LT("持ち込み"),BririlinText.LT("賞に応募")};
                // Int32.MinValue in requestIndex_ means no request; the && short-circuit keeps
                // requestState_ from being indexed with it. Only states 1 and 2 count as an open
                // request.
                bool request = (ap_.player.requestIndex_ != Int32.MinValue)
                        && ((ap_.player.requestState_[ap_.player.requestIndex_] == 1)
                                || (ap_.player.requestState_[ap_.player.requestIndex_] == 2));
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                }
                for (int j = 0; j < btnStr.Length;j++ ){ 

                    // The focused button uses frame 0 of the button sheet and every other button
                    // frame 1, which is 64 px to the right in the source image.
                    int focusFrame=0;
                    if (j == winFocus_[0])
                    {
                        focusFrame = 0;
                    }
                    else
                    {
                        focusFrame = 1;
                    }
                    int btnFrame = focusFrame;

                    if (request)
                    {
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(188), 20, 16 + (requestIcon_.GetPassCount() % 2));
                    }

                        // Buttons sit 69 px apart (x 15, 84, 153); each icon is drawn 14 px in
                        // from its button, taken from column 32*j of the icon sheet.
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(129), 15 + 69 * j, 29, 64 * btnFrame, 0, 64, 64);
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(128), 15 + 69 * j + 14, 35, 0 + 32 * j, 0, 32, 32);
                        
                        g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                        GraphicsEx.DrawAnchorString(g, btnStr[j], 15 + 69 * j, 87, 64, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                        TouchOption touchOpt=TouchOption.Create().Margin(0, 0, 0, 0);
                        // Touch IDs run on from TouchID.MESSAGE_CHANGE_TITLE by j, so they follow
                        // the order of btnStr.
                        AddTouchListEx(TouchType.EVENT, 15 + 69 * j, 29, 64, 64, TouchID.MESSAGE_CHANGE_TITLE + j,
                                touchOpt);
                }

                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }

                //原稿数を表示する
                int size = 0;
                // The stock count is the number of comics in comicList_ whose state is GANBARU; it
                // is counted again on every frame.
                for (int i = 0; i < ap_.comicList_.Size(); i++)
                {
                    Comic wComic = (Comic)ap_.comicList_.ElementAt(i);
                    if (wComic.comicState_ == Comic.COMIC_STATE.GANBARU)
                    {
                        size++;
                    }
                }

                // With an open request and no stocked comic, a red warning naming the requesting
                // publisher replaces the count, and the early return skips the count lines below.
                if ((size == 0) && (ap_.player.requestIndex_ != Int32.MinValue))
                {
                    if ((ap_.player.requestState_[ap_.player.requestIndex_] == 1)
                            || (ap_.player.requestState_[ap_.player.requestIndex_] == 2))
                    {
                        script.Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
                        g.SetColor(255, 0, 0);
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>依頼のｽﾄｯｸ作品がありません", pub.name), WIN_WIDTH / 2, WIN_HEIGHT - 16, 2);
                        return;
                    }
                }

                g.SetColor(22, 110, 255);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("ｽﾄｯｸ原稿数"), 60, 116, 1);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("", size), 161, 116, 4);
            }
		    // Stages 4 and 5 both hand drawing to dialog_, which must already be set when either
		    // stage is active.
		    if( winExeNum_ == 4 )
		    {
                dialog_.Draw(g);
            }
            if (winExeNum_ == 5)
            {
                dialog_.Draw(g);
            }
            if (winExeNum_ == 8)
            {
                // writingCompFlyingPos_ is the x of the flying image; below 280 the animation is
                // drawn, and from 280 on the confirmation dialog takes over.
                if (writingCompFlyingPos_ < 280)
                {
                    int WIN_WIDTH = DISP_DIALOG_WITDH;
                    int WIN_HEIGHT = DISP_DIALOG_HEIGHT;
                    main.AppData.DrawWindow(g, 0, BririlinText.LT("原稿を投稿"), WIN_WIDTH, WIN_HEIGHT, 1,
                            null, true, false);

                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(25), 18, 33, 0, 0, 58, 58);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(118), 40, 70);

                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawStringEx(g, "" + ap_.player.name_, 47, 105, 2);
                    ap_.publishData_[ap_.player.myRoad_][writingCompPublishIndex_].Draw(g, 148, 33);
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawStringEx(g, "" + ap_.publishData_[ap_.player.myRoad_][writingCompPublishIndex_].name, 177, 105, 2);

                    // The clip keeps the flying image inside the 151x62 area between the player
                    // and the publisher, so it disappears past the right edge of that box.
                    GraphicsEx.SetClipEx(g, 26, 32, 151, 62);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(13), writingCompFlyingPos_, 59);
                    GraphicsEx.ClearClipEx(g);
                    // The sound fires on any frame whose position is 200 to 203. How many frames
                    // that covers depends on how far the position moves per frame.
                    if (((writingCompFlyingPos_ - 200) < 4)
                            && ((writingCompFlyingPos_ - 200) >= 0))
                    {
                        ap_.sndMana_.PlaySe(7);
                    }
                    if (writingCompFlyingPos_ > 200)
                    {
                        // Effect frames advance every 10 px after 200: 201-209 gives frame 0,
                        // 210-219 frame 1, up to 230-239 frame 3. From 240 the index is 4 or more
                        // and nothing is drawn; exactly 200 draws nothing either.
                        int index = (writingCompFlyingPos_ - 200) / 10;
                        if (index < 4)
                        {
                            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(119), 154, 49, 48 * index, 0, 48, 48);
                        }
                    }
                }
                else
                {
                    
                    String[] strs = new String[]{
                        BririlinText.LT("原稿を賞に応募しました。"),
                        BririlinText.LT("しばらくしたら返事が来ます。"),
                    };
                    DrawExDialog(g, BririlinText.LT("原稿を投稿"), strs, BririlinText.LT("了解"));
                }
            }
        }

        /// <summary>
        /// Builds the publisher window and stores mode in selectPubMode_; mode 0 changes the title
        /// and shows a single decide button. openPublisherList_ keeps, in index order, the
        /// publishers of the player's road whose openCompany_ entry is 0, so openCompany_ index i
        /// must match publishData_[road][i].
        /// </summary>
        public static EventWindow CreateSelectPublisherWindow(int after, int mode)
        {
            EventWindow eventWin = new EventWindow(JCMain.winFlag.SELECT_PUBLISHER, after, 2);
            eventWin.selectPubMode_ = mode;
            eventWin.openPublisherList_ = new java.util.Vector();
            for (int i = 0; i < eventWin.ap_.player.openCompany_.Length; i++)
            {
                if (eventWin.ap_.player.openCompany_[i] == 0)
                {
                    eventWin.openPublisherList_.AddElement(eventWin.ap_.publishData_[eventWin.ap_.player.myRoad_][i]);
                }
            }
            return eventWin;
        }
        /// <summary>
        /// Handles one frame of input and returns true when the window should close, leaving the
        /// result in winFocus_[0]: Int32.MinValue after the right soft key, or the chosen
        /// publisher's ID (not its list index) after decide.
        /// </summary>
        private bool ProSelectPublisher()
        {
            if (winExeNum_ == SELECT_PUBLISHER_MAIN)
            {
                gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
                if (CanvasEx.GetKeyD(gc_, TouchType.SOFT_KEY_RIGHT))
                {
                    winFocus_[0] = Int32.MinValue;
                    return true;
                }
                // winFocus_[0] is the position in openPublisherList_. winFocus_[1] switches
                // between two pages, 0 for details and 1 for the list drawn by DrawFunList.
                winFocus_[0] = FocusPro(winFocus_[0], openPublisherList_.Size(), 1);
                winFocus_[1] = FocusPro(winFocus_[1], 2, 0);
                // Decide and the two denial keys act only on the details page; on page 1 only
                // focus moves and back work.
                if (winFocus_[1] == 0)
                {
                    script.Publisher pub_ = (script.Publisher)openPublisherList_.ElementAt(winFocus_[0]);
                    if (CanvasEx.GetKeyD(gc_, TouchType.DECIDE))
                    {
                        winFocus_[0] = pub_.ID;
                        return true;
                    }
                    if (CanvasEx.GetKeyD(gc_, TouchType.SOFT_KEY_LEFT))
                    {
                        // Both soft keys open the same kind of denial dialog for the focused
                        // publisher and differ only in the last argument (0 or 1).
                        dialog_ = EventWindow.CreateAutoDenial(-1, pub_, 0);
                        winExeNum_ = SELECT_PUBLISHER_DENIAL;
                    }
                    if (CanvasEx.GetKeyD(gc_, TouchType.SOFT_KEY2))
                    {
                        dialog_ = EventWindow.CreateAutoDenial(-1, pub_, 1);
                        winExeNum_ = SELECT_PUBLISHER_DENIAL;
                    }
                }
            }
            else if ((winExeNum_ == SELECT_PUBLISHER_DENIAL) && dialog_.Process())
            {
                winExeNum_ = SELECT_PUBLISHER_MAIN;
                dialog_ = null;
            }
            return false;
        }
        private void DrawSelectPublisher(Graphics g)
        {
            // An open dialog replaces the whole window, so no page touch areas are registered on
            // those frames.
            if (dialog_ != null)
            {
                dialog_.Draw(g);
                return;
            }
            int WIN_WIDTH = DISP_WINDOW_WITDH;
            int WIN_HEIGHT = 218;
            String title = "";
            if (selectPubMode_ == 0)
            {
                title = BririlinText.LT("原稿の送付先");
            }
            else
            {
                title = BririlinText.LT("出版社");
            }
            // The title shows a 1-based position, so focus 2 in a list of 5 shows as 3/5.
            main.AppData.DrawWindow(g, -1, title + "　" + (winFocus_[0] + 1) + "/" + openPublisherList_.Size(), WIN_WIDTH, WIN_HEIGHT, 1, null, true, false);
            main.AppData.DrawMoveArrow(g, 1, 2, 20, 5, DISP_PAGE_ARRORW_SPACE);

            // The top 48 px is split into halves of 120 px: touching the left half pages up and
            // the right half pages down.
            AddTouchListEx(TouchType.MOVE, 0, 0, 120, 48, TouchID.PAGE_UP, TouchOption.Create(4).Margin(0, 0, 0, 0));
            AddTouchListEx(TouchType.MOVE, 120, 0, 120, 48, TouchID.PAGE_DOWN, TouchOption.Create(4).Margin(0, 0, 0, 0));

            main.AppData.DrawBox(g, 8, 43, 218, 139);
            DrawVerticalScroll(g, DISP_SCROLL_BAR_X, 43, 3, 140, TouchID.DOWN, 2, 1);

            if (winFocus_[1] == 0)
            {
                //背景        
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(135), 8, 44);
                script.Publisher setPub_ = (script.Publisher)openPublisherList_.ElementAt(winFocus_[0]);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, setPub_.name, 0, 38, WIN_WIDTH, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                // isNoTrophy stays true unless some getTrophyFlag_ entry equals 1, including when
                // the array is empty.
                bool isNoTrophy = true;
                for (int i = 0; i < setPub_.getTrophyFlag_.Length; i++)
                {
                    if (setPub_.getTrophyFlag_[i] == 1)
                    {
                        isNoTrophy = false;
                    }
                }
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("親密度"), 60, 63, 1);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                // A confidence_ of 0 shows text instead of icons. Otherwise five empty slots are
                // drawn 14 px apart, and filled ones are painted over them only when
                // noRequestModeFlag_ is 1; confidence 3 fills the slots at x 103, 117 and 131.
                if (setPub_.confidence_ != 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 103 + i * 14, 49, 18, 150
                                , 13, 13);
                    }

                    if (setPub_.noRequestModeFlag_ == 1)
                    {
                        for (int i = 0; i < setPub_.confidence_; i++)
                        {
                            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 103 + i * 14, 49, 4, 150
                                    , 13, 13);
                        }
                    }
                }
                else
                {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("なし"), 113, 63, 1);
                }

                // The marker for a publisher without trophies is drawn at a different spot in
                // English and in the other languages.
                if (isNoTrophy)
                {
                    if (Language.English())
                    {
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 83, 73, 33, 151
                                , 13, 11);
                    }
                    else
                    {
                        GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(7), 112, 86, 33, 151
                                , 13, 11);
                    }
                }

                setPub_.Draw(g, 14, 71);
                //また名
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE-1);
                }
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("雑誌"), 83, 94, 1);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                // In English the magazine name moves 6 px right, inside the block where the font
                // is one size smaller.
                int nameOffX = !(bririlin.unity.util.Language.English()) ? 0 : 6;
                GraphicsEx.DrawAnchorString(g, setPub_.magazineName, 161 + nameOffX, 94, 2);

                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }

                g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
                // The circulation is comma-separated first and then put into the <0> slot of the
                // text, drawn in white with a black outline.
                GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("<0>万部発行", CanvasEx.CommaSeparate(setPub_.GetCirculation())), 199, 115
                            , GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 4);

                String[] exStr = CanvasEx.Split(setPub_.explain, "\n");
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                if (exStr.Length > 0)
                {
                    // Every line of the description uses the x that centres its first line around
                    // 120, so the block is left-aligned to a centred first line; lines are 16 px
                    // apart from y 152.
                    int startPointX = 120 - g.GetFont(null).StringWidth(exStr[0]) / 2 - 2;
                    for (int j = 0; j < exStr.Length; j++)
                    {
                        GraphicsEx.DrawStringEx(g, exStr[j], startPointX, 152 + j * 16, 1);
                    }
                }
                // Mode 0 shows only a decide button at the bottom; any other mode shows two
                // setting toggles instead.
                if (selectPubMode_ == 0)
                {
                    DrawWindowBottom(g, WIN_WIDTH, WIN_HEIGHT - 14, BririlinText.LT("決定"), true, -1, -1, -1);
                }
                else
                {
                    // Two 104x24 boxes are drawn at x 8 and, after startX moves by 115, x 123,
                    // both at y WIN_HEIGHT - 32 (186).
                    int startX = 0;

                    g.SetColor(Graphics.GetColorOfRGB(72, 128, 186));
                    GraphicsEx.DrawRectEx(g, startX + 8, WIN_HEIGHT - 32, 104, 24);
                    g.SetColor(Graphics.GetColorOfRGB(160, 192, 255));
                    GraphicsEx.FillRectEx(g, startX + 8 + 1, WIN_HEIGHT - 32 + 1, 103, 23);
                    g.SetColor(Graphics.GetColorOfRGB(192, 212, 255));
                    GraphicsEx.FillRectEx(g, startX + 8 + 1 + 50, WIN_HEIGHT - 32 + 2, 51, 21);
                    GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("読切"), startX + 8 + 10, WIN_HEIGHT - 32 + 2 + 16,
                        GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
                    // A non-zero readOneAutoDenial_ shows the manual label in black, and 0 shows
                    // the refuse label in red; the serial box below does the same with
                    // serialAutoDenial_.
                    if (setPub_.readOneAutoDenial_ != 0)
                    {
                        GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("手動"), startX + 8 + 10 + 67, WIN_HEIGHT - 32 + 2 + 16,
                            GraphicsEx.DEFAULT_COLOR_BLACK ,
                            GraphicsEx.DEFAULT_COLOR_WHITE, 2);
                    }
                    else
                    {
                        GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("拒否"), startX + 8 + 10 + 67, WIN_HEIGHT - 32 + 2 + 16,
                            GraphicsEx.DEFAULT_COLOR_RED ,
                            GraphicsEx.DEFAULT_COLOR_WHITE, 2);
                    }
                    // Each box is a HOLD touch area with a 5 px margin on every side, with the IDs
                    // SET_PUB_READONE and SET_PUB_SERIAL.
                    AddTouchListEx(TouchType.HOLD, startX + 8, WIN_HEIGHT - 32, 104, 24, TouchID.SET_PUB_READONE,
                        TouchOption.Create().Margin(5, 5, 5, 5));
                    startX += 115;
                    g.SetColor(Graphics.GetColorOfRGB(72, 128, 186));
                    GraphicsEx.DrawRectEx(g, startX + 8, WIN_HEIGHT - 32, 104, 24);
                    g.SetColor(Graphics.GetColorOfRGB(160, 192, 255));
                    GraphicsEx.FillRectEx(g, startX + 8 + 1, WIN_HEIGHT - 32 + 1, 103, 23);
                    g.SetColor(Graphics.GetColorOfRGB(192, 212, 255));
                    GraphicsEx.FillRectEx(g, startX + 8 + 1 + 50, WIN_HEIGHT - 32 + 2, 51, 21);
                    GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("連載"), startX + 8 + 10, WIN_HEIGHT - 32 + 2 + 16,
                        GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
                    if (setPub_.serialAutoDenial_ != 0)
                    {
                        GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("手動"), startX + 8 + 10 + 67, WIN_HEIGHT - 32 + 2 + 16,
                            GraphicsEx.DEFAULT_COLOR_BLACK ,
                            GraphicsEx.DEFAULT_COLOR_WHITE, 2);
                    }
                    else
                    {
                        GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("拒否"), startX + 8 + 10 + 67, WIN_HEIGHT - 32 + 2 + 16,
                            GraphicsEx.DEFAULT_COLOR_RED,
                            GraphicsEx.DEFAULT_COLOR_WHITE, 2);
                    }
                    AddTouchListEx(TouchType.HOLD, startX + 8, WIN_HEIGHT - 32, 104, 24, TouchID.SET_PUB_SERIAL,
                        TouchOption.Create().Margin(5, 5, 5, 5));
                }
            }
            // Page 1 shows DrawFunList for the same focused publisher instead of the details.
            if (winFocus_[1] == 1)
            {
                script.Publisher setPub_ = (script.Publisher)openPublisherList_.ElementAt(winFocus_[0]);
                DrawFunList(g, setPub_, false, null, null, 0);
            }
        }
        /// <summary>
        /// Prepares a growth window from one of two sources: with a ProblemData, gains for the
        /// player's skills come from its move scripts and sub-scripts; with null, gains come from
        /// the assistant at assiIndex. Both paths fill growUpPoint_, then the signs of its entries
        /// go into growUpPointPos_ and six star objects are built.
        /// </summary>
        public static EventWindow CreateGrowUpWindow(int after, script.ProblemData pd, int assiIndex, bool superUp)
        {
            EventWindow eventWin = new EventWindow(JCMain.winFlag.GROW_UP_PARAM, after, JCMain.growUp.MENU_GROW_UP);

            // The room type depends only on whether stateList[11] is below 2.
            if (eventWin.ap_.player.stateList[11] < 2)
            {
                eventWin.growUpRoom_ = new objects.Room(19, 0, 0);
            }
            else
            {
                eventWin.growUpRoom_ = new objects.Room(15, 0, 0);
            }

            //親密度が高い時に超になるか 親密度に応じてなっていく
            eventWin.growSuperUp_ = superUp;

            eventWin.growUpBalloonType_ = objects.ObjectBase.BALLOON.GANBARUZO;
            eventWin.growUpCount_ = new mySystem.lib.counter.Counter(3);
            eventWin.growUpBlinkCount_ = new mySystem.lib.counter.Counter(7);
            eventWin.growUpPoint_ = new int[6];
            eventWin.growUpPointPos_ = new int[6];
            // Int32.MinValue marks that no assistant is being grown; only the null-ProblemData
            // branch replaces it.
            eventWin.growUpAssiIndex_ = Int32.MinValue;
            eventWin.growSubScriptData_ = null;
            if (pd != null)
            {
                eventWin.growUpData_ = pd;
                // For each move-script row, GetDataList is called with column 1, and the rows of
                // growUpParam_ are then read as pairs of skill index and amount. Entries are
                // assigned, not added, so a later row overwrites an earlier gain for the same
                // skill; allGain is 1 and leaves the amount unchanged.
                int[][] moveScriptData = pd.GetMoveScript();
                for (int idx = 0; idx < moveScriptData.Length; idx++)
                {
                    eventWin.ap_.GetDataList(moveScriptData[idx][1]);
                    int allGain = 1;
                    for (int i = 0; i < eventWin.ap_.growUpParam_.Length; i++)
                    {
                        int[] growParam = eventWin.ap_.growUpParam_[i];
                        eventWin.growUpPoint_[growParam[0]] = growParam[1] * allGain;

                        //超成長 親密度に応じた成長力に　すでに成長してたらなしでいく！
                        if (superUp)
                        {
                            // With superUp, each listed skill's gain is replaced by a value from
                            // GetRand between 8 and 12, whatever the script amount was.
                            eventWin.growUpPoint_[growParam[0]] = CanvasEx.GetRand(eventWin.gc_, 8, 12);
                        }

                        // When the gain would push the skill past 200, it drops to 1 and the super
                        // flag is turned off for the whole window. For example, skill 195 with
                        // gain 10 gives 205, so the gain becomes 1 and the skill reaches 196.
                        if (200 < eventWin.ap_.player.skillState[growParam[0]]
                            + eventWin.growUpPoint_[growParam[0]])
                        {
                            eventWin.growUpPoint_[growParam[0]] = 1;
                            //1個レベルアップしちゃうと超じゃなくなる。
                            eventWin.growSuperUp_ = false;
                        }


                    }
                }
                // Sub-script rows are read as [0] chance, [1] type, [2] and [3] point range, [4]
                // stage index. Type 1 rows are always skipped, and type 0 rows are skipped while
                // their stage's createNum is 0.
                if (pd.subScript.Length > 0)
                {
                    for (int i = 0; i < pd.subScript.Length; i++)
                    {
                        //習得数0はのぞく
                        if (pd.subScript[i][1] == 0)
                        {
                            if (main.AppData.GetInstance().comStage_[pd.subScript[i][4]].createNum == 0)
                            {
                                continue;
                            }
                        }
                        else if (pd.subScript[i][1] == 1)
                        {
                            continue;
                        }


                        // A row with chance 30 passes when Random(100) returns below 30. The first
                        // row that passes is kept and the loop stops, so earlier rows take
                        // priority.
                        if (pd.subScript[i][0] > main.AppData.Random(100))
                        {
                            eventWin.growSubScriptData_ = pd.subScript[i];
                            eventWin.growSubScriptPoint_ = CanvasEx.GetRand(bririlin.unity.ui.Canvas.GetInstance(),
                                    pd.subScript[i][2],
                                    pd.subScript[i][3]);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Looks for a defType 4 room object whose name equals the lecture-room name,
                // either as written or localized; finding one doubles each assistant gain below.
                java.util.Vector roomObj = eventWin.ap_.GetRoomAllObj();
                bool flagMantagaKougisitsu = false;
                for (int i = 0; i < roomObj.Size(); i++)
                {
                    objects.RoomObject roomItem = (objects.RoomObject)roomObj.ElementAt(i);
                    if (roomItem.defType == 4)
                    {
                        if (eventWin.ap_.objData_[roomItem.defType][roomItem.objType_].name.Equals(
                                "まんが講義室") || eventWin.ap_.objData_[roomItem.defType][roomItem.objType_].name.Equals(BririlinText.LT("まんが講義室")))
                        {
                            flagMantagaKougisitsu = true;
                        }
                    }
                }

                eventWin.growUpAssiIndex_ = assiIndex;
                script.AssistantData assi = eventWin.ap_.assiData_[assiIndex];

                // growUpPoint_ is replaced with an array sized to the assistant's parameters, so
                // its length can differ from growUpPointPos_.
                eventWin.growUpPoint_ = new int[assi.param_.Length];

                for (int i = 0; i < eventWin.growUpPoint_.Length; i++)
                {
                    // A maxParam below 10 gives a gain of 0; otherwise the gain is 1, or 2 with
                    // the lecture room.
                    int maxParticular = assi.maxParam[i] / 10;
                    if (maxParticular == 0)
                    {
                        eventWin.growUpPoint_[i] = maxParticular;
                    }
                    else
                    {
                        eventWin.growUpPoint_[i] = 1;
                        if (flagMantagaKougisitsu)
                        {
                            eventWin.growUpPoint_[i] *= 2;
                        }

                    }
                    // The gain is limited to the room left before the maximum: with max 50, param
                    // 49 and gain 2, it becomes 1. If param is already above max, say 52, the
                    // difference -2 becomes the gain and brings the value back to 50.
                    if ((assi.maxParam[i] - assi.param_[i]) != 0)
                    {
                        int atai = (assi.maxParam[i] - assi.param_[i]);
                        if (atai <= eventWin.growUpPoint_[i])
                        {
                            eventWin.growUpPoint_[i] = atai;
                        }
                    }
                    // A gain that would still leave the parameter above its maximum is set to 0.
                    if (assi.maxParam[i] < assi.param_[i] + eventWin.growUpPoint_[i])
                    {
                        eventWin.growUpPoint_[i] = 0;
                    }
                }

            }
            // Each non-zero gain gets -65536 for a loss or 65536 for a rise in growUpPointPos_,
            // and zero gains leave their entry at 0.
            for (int i = 0; i < eventWin.growUpPoint_.Length; i++)
            {
                if (eventWin.growUpPoint_[i] != 0)
                {
                    if (eventWin.growUpPoint_[i] < 0)
                    {
                        eventWin.growUpPointPos_[i] = -65536;
                    }
                    else
                    {
                        eventWin.growUpPointPos_[i] = 65536;
                    }
                }

            }

            // Six stars are placed around the growth point. The third and fourth arguments follow
            // the side each star sits on: left-hand stars get -1 in x, right-hand ones +1, the top
            // ones -1 in y and the bottom ones +1.
            objects.ObjectBase[] growUpStarObjArray = new objects.ObjectBase[6];
            int scale = 1;
            growUpStarObjArray[0] = objects.ObjectBase.CreateGrowStar(38, 53, -scale, -scale, 3);
            growUpStarObjArray[1] = objects.ObjectBase.CreateGrowStar(62, 54, scale, -scale, 3);
            growUpStarObjArray[2] = objects.ObjectBase.CreateGrowStar(68, 64, scale, 0, 3);
            growUpStarObjArray[3] = objects.ObjectBase.CreateGrowStar(63, 81, scale, scale, 3);
            growUpStarObjArray[4] = objects.ObjectBase.CreateGrowStar(43, 86, -scale, scale, 3);
            growUpStarObjArray[5] = objects.ObjectBase.CreateGrowStar(35, 67, -scale, 0, 3);
            // The stars go into growUpStar_ in array order, starting with the top-left star and
            // going round clockwise.
            eventWin.growUpStar_ = new java.util.Vector();
            for (int i = 0; i < growUpStarObjArray.Length; i++)
            {
                eventWin.growUpStar_.AddElement(growUpStarObjArray[i]);
            }

            return eventWin;
        }
    }
}
