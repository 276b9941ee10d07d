/*
 * Handles several EventWindow types: a serial's next-chapter screen, the completion balloon over
 * the map, the comics-volume release talk, and running a plan. Each type has a static Create
 * method that builds the window and seeds its fields. A Pro method, called per frame, advances
 * winExeNum_ and returns true when the window is finished, and a Draw method renders the current
 * step. Running a plan fades to black, lets the game clock run, fades back, applies the plan's
 * commands, then pages through result messages before committing points. Follow-up windows are
 * queued on ap_.subEvent rather than opened directly.
 */
using System;
using mySystem.lib.geom;
using bririlin.unity.ui;
using mySystem.ui;
using main;
using script;
using objects;
using surface;
using bririlin.unity.util;
using system;

namespace resource
{
    /// <summary>
    /// イベントウィンドウ。
    /// </summary>
    public partial class EventWindow
    {
        //--次周系
        //-----------------------       
        private void DrawNextSerial(Graphics g)
        {
            // States 0, 2, 3 and 4 only draw dialog_, which must already be set. State 1 draws the
            // serial summary.
            if (winExeNum_ == 0)
            {
                dialog_.Draw(g);

            }
            else if (winExeNum_ == 1)
            {
                int windowWidth = EventWindow.DISP_WINDOW_WITDH;
                int windowHeight = 218;
                // The summary always describes the comic at the player's serialIndex_.
                Comic com = ap_.GetComic(ap_.player.serialIndex_);
                AppData.DrawWindow(g, -1, com.name_, windowWidth, windowHeight, 0, null, true, false);
                AppData.DrawBox(g, 8, 43, 218, 146);


                //中身の描画--------------------------
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("連載"), 71, 38, 1);

                // The publisher comes from the player's myRoad_ table at the comic's
                // publisherIndex_.
                Publisher pub = ap_.publishData_[ap_.player.myRoad_][com.publisherIndex_];

                // The chapter being made is serialNum_ + 1. For example, serialNum_ 4 and
                // maxSerialNum_ 10 fill the placeholders with 5 and 10. A serialState_ of 1
                // replaces this with the final-chapter label, drawn 10 pixels further right.
                String serialStr = BririlinText.LT("<0>話/<1>話目の作成", (com.serialNum_ + 1) + "\t" + pub.maxSerialNum_);
                if (com.serialState_ == 1)
                {
                    serialStr = BririlinText.LT("最終話");
                }

                if (com.serialState_ == 1)
                {
                    GraphicsEx.DrawAnchorString(g, serialStr, 129, 38, 1);
                }
                else
                {
                    GraphicsEx.DrawAnchorString(g, serialStr, 119, 38, 1);
                }

                if (Language.English ())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                }

                GraphicsEx.DrawAnchorString(g, pub.magazineName, 23, 62, 1);

                g.SetColor(41, 58, 252);
                int toHakuPos = !Language.English () ? 128 : 116;
                GraphicsEx.DrawStringEx(g, BririlinText.LT("発行"), toHakuPos, 62, 1);
                // Circulation is (publisher fans + player fans / 10) / 2. For example, 300 and 200
                // give (300 + 20) / 2 = 160.
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万部", CanvasEx.CommaSeparate((pub.GetFanAllNum() + ap_.player.GetPlayerFan() / 10) / 2)), 216, 62, 4);


                if (Language.English ())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }

                // Shifts the ranking panel 6 right and 6 up, which is undone after the panel.
                GraphicsEx.AddOffSet(6, -6);

                //プチ式ランキング表示
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), 23, 76, 60, 51, 178, 41);

                // The line graph needs at least two ranks. One rank shows a grey placeholder, and
                // none draws no panel content.
                if (1 < com.rankHistory.Size())
                {
                    int clip = 0;
                    // Only the last 22 ranks are plotted. For example, 30 entries give clip 8, so
                    // segments run from entry 8 to entry 29.
                    if (22 < (com.rankHistory.Size()))
                    {
                        clip = (com.rankHistory.Size()) - 22;
                    }

                    int messCount = 0;//回数だが
                    for (int i = clip; i < (com.rankHistory.Size()) - 1; i++)
                    {
                        if (messCount < 22)
                        {

                            int[] pos = (int[])com.rankHistory.ElementAt(i);
                            int[] pos2 = (int[])com.rankHistory.ElementAt(i + 1);

                            // Each rank maps to 2 pixels, so rank 1 sits at y 79 and rank 20 at y
                            // 117. Each step moves 4 pixels right.
                            int posY = pos[0] * 2;
                            int drawPosX = 112 + (messCount * 4);
                            int drawPosX2 = 112 + (messCount * 4) + 4;

                            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
                            GraphicsEx.DrawLineEx(g, drawPosX + 1, 77 + (pos[0] * 2), drawPosX2 + 1, 77 + (pos2[0] * 2));

                            //前回最後の場所には別の色を入れる
                            if (i + 1 == (com.rankHistory.Size()) - 1)
                            {
                                g.SetColor(255, 240, 135);
                                GraphicsEx.FillRectEx(g, (112 + (messCount * 4) + 4), 76 + (pos2[0] * 2), 4, 4);
                                g.SetColor(255, 41, 41);
                                GraphicsEx.FillRectEx(g, (113 + (messCount * 4) + 4), 77 + (pos2[0] * 2), 2, 2);
                            }
                            else
                            {
                                g.SetColor(97, 175, 255);
                                GraphicsEx.FillRectEx(g, 113 + (messCount * 4), 77 + posY, 2, 2);
                            }


                            messCount++;
                        }
                    }

                    if (Language.English ())
                    {
                        GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
                    }
                    g.SetColor(41, 58, 252);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("人気"), 28, 95, 1);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("(前回　　 )"), 33, 112, 1);

                    g.SetColor(39, 87, 18);
                    int engPos = !Language.English () ? 0 : 4;
                    // The latest rank is drawn against a fixed 20, and the entry before it is
                    // shown as the previous rank.
                    int[] posNow = (int[])com.rankHistory.LastElement();
                    GraphicsEx.DrawAnchorString(g, "" + posNow[0], 69 + engPos, 95, 4);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("/20位"), 71 + engPos, 95, 1);

                    engPos = !Language.English () ? 0 : 13;
                    if (2 <= com.rankHistory.Size())
                    {
                        int[] posNowOld = (int[])com.rankHistory.ElementAt(com.rankHistory.Size() - 2);
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>位", posNowOld[0]), 92 + engPos, 112, 4);
                    }
                    else
                    {
                        GraphicsEx.DrawAnchorString(g, BririlinText.LT("--位"), 92 + engPos, 112, 4);
                    }

                    if (Language.English ())
                    {
                        GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                    }
                }
                else if (com.rankHistory.Size() == 1)
                {
                    // A single rank shows a grey box with a notice instead of a graph.
                    g.SetColor(192, 192, 192);
                    GraphicsEx.FillRectEx(g, 23, 76, 178, 41);

                    if (Language.English ())
                    {
                        GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                    }

                    GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("まだ人気情報はありません。"), 115, 102, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);

                    if (Language.English ())
                    {
                        GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                    }
                }



                GraphicsEx.AddOffSet(-6, 6);


                String[] items = {BririlinText.LT("次週を描く"), BririlinText.LT("休載する"), BririlinText.LT("連載終了") };


                if (Language.English ())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                }

                for (int i = 0; i < items.Length; i++)
                {
                    int chacPos;

                    // The focused choice uses sprite column 0 and the others use column 1.
                    if (winFocus_[0] == i)
                    {
                        chacPos = 0;
                    } else {
                        chacPos = 1;
                    }

                    int notPosFocus = chacPos;
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(129), 17 + (69 * i), 124, 64 * notPosFocus, 0, 64, 64);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(151), 17 + (69 * i) + 16, 130, 0 + (32 * i), 0, 32, 32);


                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawAnchorString(g, items[i], 17 + (69 * i) + 32, 182, 2);

                    // The three choices send ids 0x30000 to 0x30002 in group 3.
                    AddTouchListEx(3, 17 + (69 * i), 124, 64, 64, 0x30000 | i, null);
                }

                if (Language.English ())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }


                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 33, windowHeight - 26, 194, 163, 36, 16);
                // physicalPoint_ is shown divided by 10, and stateList[8] is shown as stored.
                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (ap_.player.physicalPoint_ / 10), 98, windowHeight - 26 + 2, 1, 80, 8, 12, 0, 4);

                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), 98 + 18, windowHeight - 26, 194, 179, 37, 16);

                AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + ap_.player.stateList[8], 98 + 85, windowHeight - 26 + 2, 1, 80, 8, 12, 0, 4);


            }
            else if (winExeNum_ == 2)
            {
                dialog_.Draw(g);

            }
            else if (winExeNum_ == 3)
            {
                dialog_.Draw(g);

            }
            else if (winExeNum_ == 4)
            {
                dialog_.Draw(g);

            }
        }

        /// <summary>
        /// Points the main cursor at pos and keeps its own Vector2D of pos to place the balloon.
        /// </summary>
        public static EventWindow CreateSerialBalloon(int after, Vector2D pos)
        {
            EventWindow ev = new EventWindow(EventWindow.TYPE_SELIAL_BALLOON, after, 0);


            ev.ap_.mainCurPos_.Copy(pos);

            ev.bigBalloonPos_ = new Vector2D(pos);

            return ev;
        }

        private bool ProSerialBalloon()
        {

            // Until CenterCamera returns true, the soft labels stay blank and the background is
            // redrawn each frame. After that the back label appears, and either key code ends the
            // window by returning true.
            if (GraphicsEx.CenterCamera(ap_.mainCamera_, ap_.mainCurPos_, 240, 240, 1000, 10) == false)
            {
                gc_.SetSoftLabel("", "", null, null);
                refreshBackImgFlag_ = true;
            }
            else
            {
                gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);

                if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
                {
                    return true;
                }
            }

            return false;
        }

        private void DrawSerialBalloon(Graphics g)
        {


            // The stored position is divided by 0x1000, moved back 50 units adjusted for scale_
            // percent, then multiplied by the scale. For example, x 409600 with scale_ 200 gives
            // 100 − 25 = 75, then 150.
            int x = (int)(bigBalloonPos_.x / 0x1000 - 50.0F / (AppData.GetInstance().scale_ / 100.0F));
            int y = (int)(bigBalloonPos_.y / 0x1000 - 50.0F / (AppData.GetInstance().scale_ / 100.0F));

            x = (int)(x * (AppData.GetInstance().scale_ / 100.0F));
            y = (int)(y * (AppData.GetInstance().scale_ / 100.0F));

            // The balloon is drawn in camera space, and the camera is released at the end.
            GraphicsEx.SetCamera(ap_.mainCamera_);
            GraphicsEx.UseCamera();


            GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(30), x, y);
            g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
            GraphicsEx.DrawStringEx(g, BririlinText.LT("完成!!"), x + 39, y + 114 - 83 - 10 - 5 + 2, 2);
            AppData.DrawMoveArrow(g, 1, 4, x + 107 - 38 - 10, y + 110 - 83 - 10 - 5 + 5, 0);
            AddTouchListEx(2, 0, 0, 0, 0, 0, null);


            GraphicsEx.UnuseCamera();
        }


        //--出版系
        //-----------------------

        //発行フラグを飛ばす
        public static EventWindow CreateSaleComic(int after, Comic com)
        {
            // comicSaleNum_ is incremented as soon as the window is built, so the message already
            // shows the new volume number.
            EventWindow ev = new EventWindow(EventWindow.TYPE_SALE_COMIC, after, 0);
            ev.saleComic_ = com;
            ev.saleComic_.comicSaleNum_++;

            Publisher pub = ev.ap_.publishData_[ev.ap_.player.myRoad_][com.publisherIndex_];


            ev.salePub_ = pub;
            int[] posNow = (int[])ev.saleComic_.rankHistory.LastElement();
            string res = String.Empty;

            // A current rank of 1 appends an extra page to the release message.
            if (posNow[0] == 1)
            {
                res = BririlinText.LT("<page>今週の順位が一位でしたので、売上が多く見込めそうですよ！");
            }

            string[] str =
                {
				BririlinText.LT("連載の<0>ですが・・・", com.name_),
				BririlinText.LT("ページが貯まったので\nｺﾐｯｸｽ第<0>巻が発売されました！<1>", ev.saleComic_.comicSaleNum_ + "\t" + res)
		};

            // The release talk is shown by a separate talk window stored in dialog_, and
            // ProSaleComic and DrawSaleComic forward to it.
            ev.dialog_ = EventWindow.CreateTalkWindow(after, pub.headID_, pub.bodyID_, pub.GetName(), str, String.Empty);




            return ev;
        }

        private bool ProSaleComic()
        {
            // Nothing changes until the talk finishes. Then the sale rate from GetColSaleRate is
            // added to the comic.
            if (dialog_.Process())
            {
                saleComic_.comicSaleRate_ += ap_.GetColSaleRate(saleComic_, salePub_);

                int[] posNow = (int[])saleComic_.rankHistory.LastElement();

                if (posNow[0] == 1)
                {
                    //20%ON
                    saleComic_.comicSaleRate_ = (saleComic_.comicSaleRate_ * 12) / 10;

                    Log.Info("20%ON=" + saleComic_.comicSaleRate_);
                }

                // Only the first volume queues a follow-up talk and a big event, in that order, on
                // ap_.subEvent.
                if (saleComic_.comicSaleNum_ == 1)
                {
                    string[] str2 =
                        {
						BririlinText.LT("せっかくなので\nｺﾐｯｸｽの売れ行きを書店に見に行きましょう！")
				};

                    ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, salePub_.headID_, salePub_.bodyID_, salePub_.GetName(), str2, String.Empty));

                    ap_.subEvent.AddElement(EventWindow.CreateBigEvent(-1, 0, saleComic_, salePub_));

                }

                // dialog_ is cleared when the window ends, and DrawSaleComic dereferences it
                // without a check.
                dialog_ = null;
                return true;
            }

            return false;
        }

        private void DrawSaleComic(Graphics g)
        {

            // Expects dialog_ to be non-null, which holds only until ProSaleComic returns true.
            dialog_.Draw(g);


        }

        //--プラン終了系
        //-----------------------
        public static EventWindow CreateExePlan(int after, PlanData plan, Comic com)
        {
            // exePlanBlackCount_ starts at 255, the value at which DrawExePlan skips the overlay.
            EventWindow ev = new EventWindow(EventWindow.TYPE_EXE_PLAN, after, 0);

            ev.exePlan_ = plan;
            ev.exePlanBlackCount_ = 255;

            ev.exePlanComic_ = com;


            //時間を進ませてから入る
            ev.ap_.player.forwardClockFlag = false;

            // The clock is stopped just above and only started in step 1 of ProExePlan.
            // exePlanTime_ counts down from useTime_, and exePlanMaxTime_ keeps the starting
            // value.
            ev.exePlanTime_ = plan.useTime_;
            ev.exePlanMaxTime_ = plan.useTime_;
            ev.exePlanAddPoint_ = new int[2];

            // Counts how many times each plan ID has been run.
            ev.ap_.player.serialPlanHistory_[plan.ID]++;

            if (plan.ID == 9)
            {//盗作したドン
                if (AppData.DEBUG_INFO)
                {
                    Log.Info("盗作実行");
                }

                // Plan ID 9 sets plagiarismWait_ to 4.
                ev.ap_.plagiarismWait_ = 4;
            }


            // The progress bar's full length is useTime_ × TimeHourWidth / 2 minus stateList[6].
            // For example, useTime_ 4 gives 2 × TimeHourWidth − stateList[6].
            ev.exePlanAllMinute_ = ev.exePlanTime_ * Player.TimeHourWidth / 2 - ev.ap_.player.stateList[6];
            ev.exePlanNowMinute_ = ev.exePlanAllMinute_;

            return ev;
        }

        /// <summary>
        /// Steps through fade-out (0), clock run (1), fade-in and command application (2), and
        /// paged results (3). With highSpeed set, only step 1 advances, so the fades and result
        /// pages wait.
        /// </summary>
        private bool ProExePlan(bool highSpeed)
        {
            //サブイベントが残っていたら処理しない。
            if (0 < ap_.subEvent.Size())
            {
                // The plan pauses while any queued sub-event is still pending.
                return false;
            }

            if (winExeNum_ == 0 && highSpeed == false)
            {
                gc_.SetSoftLabel("", "", null, null);

                // Starting from 255 in steps of 25, the count first drops below -150 at -170,
                // after 17 frames. The negative stretch clamps to full black while drawing.
                exePlanBlackCount_ -= 25;

                if (exePlanBlackCount_ < -150)
                {
                    // Records stateList[6] at the moment the clock is about to start.
                    exePlanOldMinute_ = ap_.player.stateList[0x6];

                    winExeNum_++;
                }

            }
            else if (winExeNum_ == 1)
            {
                // Runs the game clock and subtracts each frame's elapsed hours from the remaining
                // plan time. The bar's minute counter drops one for each frame with
                // forwardMinuteFlag2_ set.
                ap_.player.forwardClockFlag = true;

                exePlanTime_ -= ap_.player.GetForwardHour();

                if (ap_.player.forwardMinuteFlag2_)
                {
                    exePlanNowMinute_--;
                }

                // Creation types other than 2 and 3 end the clock run after a single frame.
                if (ap_.player.createType_ != 2 && ap_.player.createType_ != 3)
                {
                    exePlanTime_ = 0;
                }


                if (exePlanTime_ <= 0)
                {
                    ap_.player.forwardClockFlag = false;

                    winExeNum_++;
                }
            }
            else if (winExeNum_ == 2 && highSpeed == false)
            {
                // From -170 in steps of 25, the count first passes 350 at 380, after 22 frames,
                // and is then reset to 255.
                exePlanBlackCount_ += 25;

                if (350 < exePlanBlackCount_)
                {
                    exePlanBlackCount_ = 255;

                    // For those creation types, the stored plan is replaced by planData_[0] before
                    // its commands are read.
                    if (ap_.player.createType_ != 2 && ap_.player.createType_ != 3)
                    {
                        //ノーマルの場合は、プランがないもの（プランを実行するプランのみ入っている）
                        exePlan_ = ap_.planData_[0];
                    }

                    // One message slot per command. Commands that set no message leave their slot
                    // null.
                    exePlanStr_ = new String[exePlan_.GetMoveScript().Length];

                    for (int i = 0; i < exePlan_.GetMoveScript().Length; i++)
                    {

                        int[] command = exePlan_.GetMoveScript()[i];

                        if (command[0] == 0)
                        {
                            //お気に入りパラメーターのアップ(0～6)　//結果

                            int[] param = ap_.player.GetTotalParam();

                            // Command 0 takes command[1] percent of the first total parameter,
                            // stored ×10 as a stamina gain. For example, 80 and 25 give 20, which
                            // adds 200.
                            int aceQ = (param[0] * command[1]) / 100;

                            exePlanAddPoint_[0] = aceQ * 10;


                            exePlanStr_[i] = BririlinText.LT("", aceQ);
                        }
                        else if (command[0] == 1)
                        {
                            //知識度上昇
                            int aceK = mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            // Command 1 draws a knowledge gain between command[1] and command[2],
                            // applied only when the results are closed.
                            exePlanAddPoint_[1] = aceK;

                            exePlanStr_[i] = BririlinText.LT("", aceK);
                        }
                        else if (command[0] == 2)
                        {
                            //特定のアイテムによる作品・役者のアップ
                            if (command[1] == 5)
                            {
                                // Command 2 with target 5 adds the random result ×100 to each of
                                // the first four comic parameters. Any other target adds it only
                                // to param_[command[1]].
                                int result = mySystem.ui.CanvasEx.GetRand(gc_, command[2], command[3]);

                                for (int j = 0; j < 4; j++)
                                {
                                    exePlanComic_.param_[j] += result * 100;
                                }

                                exePlanStr_[i] = BririlinText.LT("", result);
                            }
                            else
                            {
                                int result = mySystem.ui.CanvasEx.GetRand(gc_, command[2], command[3]);

                                exePlanComic_.param_[command[1]] += result * 100;

                                exePlanStr_[i] = BririlinText.LT("今の原稿の「<0>」\nが<1>ｱｯﾌﾟしました!!", Comic.paramNameStr[command[1]] + "\t" + result);
                            }

                        }
                        else if (command[0] == 3)
                        {
                            //テクニック付きの原稿

                            ap_.subEvent.AddElement(CreateCreateStart(-1, exePlanComic_, 2));

                            // Command 3 queues a knowledge-add creation window and ends the plan
                            // at once. The remaining commands, messages and point gains are
                            // skipped.
                            return true;
                        }
                        else if (command[0] == 5)
                        {
                            //どんなに遠くでも帰る
                            return true;
                        }
                        else if (command[0] == 7)
                        {
                            // Commands 7 to 11 each add a random amount between command[1] and
                            // command[2] to one serialEventUp_ slot. They differ only in the slot
                            // and the message.
                            ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_COMI] += mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            if (AppData.DEBUG_INFO)
                            {
                                Log.Info("商品化アップ=" + ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_COMI] );
                            }

                            exePlanStr_[i] = BririlinText.LT("商品化の可能性が\nｱｯﾌﾟしそうだ!!");
                        }
                        else if (command[0] == 8)
                        {
                            ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_ANIME] += mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            if (AppData.DEBUG_INFO)
                            {
                                Log.Info("アニメ化アップ=" + ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_ANIME] );
                            }

                            exePlanStr_[i] = BririlinText.LT("ｱﾆﾒ化の可能性が\nｱｯﾌﾟしそうだ!!");
                        }
                        else if (command[0] == 9)
                        {
                            ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_MOVIE] += mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            if (AppData.DEBUG_INFO)
                            {
                                Log.Info("映画化アップ=" + ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_MOVIE] );
                            }

                            exePlanStr_[i] = BririlinText.LT("映画化の可能性が\nｱｯﾌﾟしそうだ!!");
                        }
                        else if (command[0] == 10)
                        {
                            ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_EVENT] += mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            if (AppData.DEBUG_INFO)
                            {
                                Log.Info("ｸﾞｯﾄｲﾍﾞﾝﾄアップ=" + ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_EVENT]);
                            }
                            exePlanStr_[i] = BririlinText.LT("ﾒﾃﾞｨｱに注目されそうな\n予感がする!!");
                        }
                        else if (command[0] == 11)
                        {
                            ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_WORLD] += mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                            if (AppData.DEBUG_INFO)
                            {
                                Log.Info("ﾊﾘｳｯﾄﾞアップ=" + ap_.player.serialEventUp_[(int)Comic.SERIAL_EVENT_WORLD]);
                            }
                            exePlanStr_[i] = BririlinText.LT("海外で知名度が\n上がったようだ!!");
                        }
                        else if (command[0] == 12)
                        {
                            // Command 12 stores its two values directly as the creation speed
                            // boost, replacing any earlier boost.
                            ap_.player.createSpeedBoost_[0] = command[1];
                            ap_.player.createSpeedBoost_[1] = command[2];

                            exePlanStr_[i] = BririlinText.LT("原稿の進みが\n早くなった!!");
                        }
                        else if (command[0] == 13)
                        {
                            // Command 13 applies only while a request is active and its
                            // requestState_ is non-zero. Otherwise the message slot stays null.
                            if (ap_.player.requestIndex_ != Int32.MinValue)
                            {
                                if (ap_.player.requestState_[ap_.player.requestIndex_] != 0)
                                {
                                    Publisher pub;
                                    pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];

                                    //売り上げ期待値を計算
                                    int aceRate = ap_.GetColSaleRate(exePlanComic_, pub);

                                    int result = mySystem.ui.CanvasEx.GetRand(gc_, command[1], command[2]);

                                    // A draw of zero or less is replaced by the upper bound
                                    // command[2], so the sale rate never drops here.
                                    if (result <= 0)
                                    {
                                        result = command[2];
                                    }

                                    if (AppData.DEBUG_INFO)
                                    {
                                        Log.Info("plan add sale rate=" + result);
                                    }
                                    exePlanComic_.comicSaleRate_ += result;

                                    exePlanStr_[i] = BririlinText.LT("ｺﾐｯｸｽの売上が\nｱｯﾌﾟしそうだ!!");
                                }
                            }
                        }
                    }

                    // The first message is wrapped with the plan name and a page break, so the
                    // plan name is always shown first.
                    exePlanStr_[0] = BririlinText.LT("ﾌﾟﾗﾝ「<0>」\nを実行したところ…<page><1>", exePlan_.name + "\t" + exePlanStr_[0]);

                    exePlanWord_ = new mySystem.lib.graphics.MyString[exePlanStr_.Length];
                    for (int i = 0; i < exePlanWord_.Length; i++)
                    {
                        // Each message is split on newlines into a MyString used for paging in
                        // non-English mode.
                        exePlanWord_[i] = new mySystem.lib.graphics.MyString(mySystem.ui.CanvasEx.ToStrCustomArray(mySystem.ui.CanvasEx.Split(exePlanStr_[i], "\n"), 4, 12), 16, 4, 0);
                    }

                    //--英語レイアウト部分--------------
                    int countLength = 0;
                    // English mode uses one TextLayout per line of every message. The array size
                    // is the total line count, and each layout is 132 × 56.
                    for(int i = 0; i < exePlanWord_.Length; i++){
                        countLength += exePlanWord_[i].strArray_.Length;
                    }

                    textLays_ = new TextLayout[countLength];
                    int nowCount = 0;
                    for (int i = 0; i < exePlanWord_.Length; i++) {
                        for (int j = 0; j < exePlanWord_[i].strArray_.Length; j++) {
                            String str = String.Empty;
                            for (int k = 0; k < exePlanWord_[i].strArray_[j].Length; k++) {
                                str += exePlanWord_[i].strArray_[j][k];
                            }
                            textLays_[nowCount] = new TextLayout();
                            textLays_[nowCount].SetSize(142 - 10, 56);
                            textLays_[nowCount].SetSpeed(2000);
                            textLays_[nowCount].SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                            textLays_[nowCount].SetLineSpace(6);
                            textLays_[nowCount].SetAnchor(33);
                            textLays_[nowCount].SetText(str);
                            nowCount++;
                        }
                    }

                    // Plays sound effect 7 as the results open.
                    ap_.sndMana_.PlaySe(7);

                    winExeNum_++;
                }
            }
            else if (winExeNum_ == 3 && highSpeed == false)
            {
                // A state of 2 means the current page is done and the next one should show.
                int state = -1;


                if (Language.English () )
                {
                    // In English the layout is advanced every frame, but the key press only moves
                    // on once its text has finished.
                    textLays_[exePlanTalkFocus_].Frame();
                    if (CanvasEx.GetKeyD(gc_, 1048576)) {
                        if (textLays_[exePlanTalkFocus_].IsEnd ()) {
                            state = 2;
                        }
                    }
                } else {
                    if (exePlanTalkFocus_ < exePlanWord_.Length) {
                        // In other languages MyString.Process handles the key and reports the page
                        // state.
                        state = exePlanWord_[exePlanTalkFocus_].Process(false, false, CanvasEx.GetKeyD(gc_, 1048576));
                    }
                }

                if (state == 2)
                {
                    exePlanTalkFocus_++;
                    // Past the last page, the focus is held on the last MyString index and the
                    // gains are committed once.
                    if (Language.English() ? textLays_.Length - 1 < exePlanTalkFocus_ : exePlanWord_.Length - 1 < exePlanTalkFocus_) {
                        exePlanTalkFocus_ = exePlanWord_.Length - 1;

                        int[] param = ap_.player.GetTotalParam();

                        //加算する（０ベストを100とする）
                        ap_.player.physicalPoint_ += exePlanAddPoint_[0];

                        // Stamina is capped at ten times the first total parameter. For example, a
                        // value of 80 caps it at 800.
                        if (param[0] * 10 < ap_.player.physicalPoint_)
                        {
                            ap_.player.physicalPoint_ = param[0] * 10;
                        }

                        // The knowledge gain from command 1 is added only now, after the results
                        // have been read.
                        ap_.AddKnowPoint(exePlanAddPoint_[1]);

                        // When addUseNum(1) returns true, a general report for this plan is
                        // queued.
                        if (exePlan_.addUseNum(1))
                        {
                            ap_.subEvent.AddElement(EventWindow.CreateGeneralReport(-1, 3, new int[] { exePlan_.id_ }));
                        }

                        return true;

                    }
                }
            }

            return false;
        }
        private void DrawExePlan(Graphics g)
        {

            // Draws nothing while sub-events are pending, matching the pause in ProExePlan.
            if (0 < ap_.subEvent.Size())
            {
                return;
            }

            if (winExeNum_ == 0 || winExeNum_ == 1 || winExeNum_ == 2)
            {


                // Clamps the fade count to 0–255 for drawing. The overlay is skipped entirely at
                // 255, which is why the window starts and ends at 255.
                int blackCount = exePlanBlackCount_;

                if (blackCount < 0)
                {
                    blackCount = 0;
                }

                if (255 < blackCount)
                {
                    blackCount = 255;
                }

                if (blackCount < 255)
                {
                    g.SetColor(0, 0, 0);
                    g.SetRenderMode(1, 255, blackCount);

                    // The origin is moved to 0,0 so the black fill and image cover the whole game
                    // view, then restored.
                    int bufx = g.GetOriginX();
                    int bufy = g.GetOriginY();

                    g.SetOrigin(0, 0);

                    GraphicsEx.FillRectEx(g, 0, 0, GameView.GetInstance().GetGameWidth() + 1, GameView.GetInstance().GetGameHeight() + 1);

                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(152), 0, 0);
                    g.SetOrigin(bufx, bufy);

                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), 111, 122, 130, 114, 15, 17);


                    g.SetColor(218, 218, 218);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("プラン実行中"), 120, 117, 2);

                    int[] drawPos = GraphicsEx.GetAnchorPos(46, 0, 0, 144, 240, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);

                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), drawPos[0], drawPos[1], 106, 17, 46, 7);

                    // The bar is remaining minutes as a share of 42 pixels. For example, 30 of 60
                    // gives 50 percent, which is 21 pixels. It empties once the plan time runs
                    // out.
                    int rateTime = (exePlanNowMinute_ * 100) / exePlanAllMinute_;
                    rateTime = (rateTime * 42) / 100;


                    if (rateTime <= 0)
                    {
                        rateTime = 0;
                    }

                    if (exePlanTime_ <= 0)
                    {
                        rateTime = 0;
                    }

                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), drawPos[0] + 2, drawPos[1] + 2, 106, 24, rateTime, 3);

                    g.SetRenderMode(0, 255, 0);
                }



            }

            // Step 3 shows the result page next to the player's figure.
            if (winExeNum_ == 3)
            {
                int windowWidth = EventWindow.DISP_DIALOG_WITDH;
                int windowHeight = EventWindow.DISP_DIALOG_HEIGHT;

                AppData.DrawWindow(g, 0, BririlinText.LT("プラン発動"), windowWidth, windowHeight, 1, null, true, true);

                GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(5), 26, 40, 0, 0, 18, 33);
                Human.DrawHuman(g, 8, 0, ap_.player.headID_, ap_.player.bodyID_, 6, 54);

                GraphicsEx.DrawImageEx(g, ap_.getFloorSetImg().GetImg(13), 21, 50, 1, 7, 51, 38);

                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);

                if (Language.English ()) {
                    textLays_[exePlanTalkFocus_].Draw(g, 80 + GraphicsEx.getDrawOffsetPosX(), 32 + GraphicsEx.getDrawOffsetPosY());

                    // The confirm button is highlighted only on the last page once its text has
                    // fully appeared.
                    DrawWindowBottom(g, windowWidth, windowHeight - 14, BririlinText.LT("了解"), exePlanTalkFocus_ == (textLays_.Length - 1) && textLays_[exePlanTalkFocus_].IsEnd (), -1, -1, -1);
                } else {
                    exePlanWord_[exePlanTalkFocus_].DrawString(g, 80, 56, 1);

                    DrawWindowBottom(g, windowWidth, windowHeight - 14, BririlinText.LT("了解"), exePlanTalkFocus_ == (exePlanWord_.Length - 1) && exePlanWord_[exePlanTalkFocus_].state_ == 1, -1, -1, -1);
                }
            }
        }

    }
}
