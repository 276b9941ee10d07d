/*
 * Runs four story events as small state machines keyed on winExeNum_: a publisher's request offer,
 * the deadline visit to collect that work, the result of a delivered one-shot manuscript, and a
 * mover's visit. Each CreateX factory builds an EventWindow with an opening talk dialog. Its ProX
 * method is called every tick and returns true when the event is over, and DrawX renders whichever
 * stage is current. The requestIndex_ and requestState_ fields on ap_.player link an accepted
 * request to its later deadline and result. Follow-up windows are queued on ap_.subEvent, and
 * comics whose comicState_ is 4 count as stock manuscripts that can be handed over.
 */
namespace resource {
    using bririlin.unity.util;
    using mySystem.ui;
    using bririlin.unity.ui;
    using java.util;
    using mySystem.lib.counter;
    using main;
    using bririlin.unity.surface;
    using script;
    using system;

    public partial class EventWindow {
        /// <summary>
        /// Stage 0 plays the opening dialog, so dialog_ must already be set. Stage 1 reads the
        /// accept or decline choice, and stage 2 plays the publisher's reply and then applies the
        /// outcome. Only the end of that reply dialog returns true.
        /// </summary>
        private bool ProRequest() {
            if (this.winExeNum_ == 0) {
                this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
                if (this.dialog_.Process()) {
                    // Dropping dialog_ and flagging the background for redraw lets stage 1 draw
                    // its own offer window in place of the talk window.
                    this.refreshBackImgFlag_ = true;
                    this.winExeNum_ = 1;
                    this.dialog_ = null;
                }
            } else if (this.winExeNum_ == 1) {
                // There are two choices: focus 0 is accept and focus 1 is decline, matching the
                // two buttons DrawRequest draws and registers.
                this.winFocus_[0] = this.FocusPro(this.winFocus_[0], 2, 1);
                if (CanvasEx.GetKeyD(gc_, 1048576)) {
                    string[] strings = null;
                    if (this.winFocus_[0] == 0) {
                        // Confidence 1 to 3 gets one-shot replies. Any other value gets the lines
                        // that mention a 12-day deadline, which matches stage 2 setting deadLine_
                        // to 12 when confidence is 4 or more.
                        if (this.requestPub_.confidence_ == 1 || this.requestPub_.confidence_ == 2) {
                            strings = new string[]{BririlinText.LT("ありがとうございます。"), BririlinText.LT("それでは、素敵な原稿をお待ちしています。")};
                        } else if (this.requestPub_.confidence_ == 3) {
                            strings = new string[]{BririlinText.LT("結果が良ければ\nすぐにでも連載のお話に伺いたいと思います。"), BririlinText.LT("それでは失礼いたします。")};
                        } else {
                            strings = new string[]{BririlinText.LT("ありがとうございます！"), BririlinText.LT("〆切は少し先で、12日後です。"), BririlinText.LT("連載は毎週が〆切になりますので、この機会にペースをつかんでおいてくださいね。")};
                        }
                    } else {
                        strings = new string[]{BririlinText.LT("そうですか…\n\nせっかくのチャンスをもったいない。"), BririlinText.LT("他の先生にお願いしてみます・・・。"), BririlinText.LT("それでは、失礼します。")};
                    }
                    // The reply is spoken with the publisher's own portrait and name. Stage 2
                    // waits for this dialog to finish before changing any game state.
                    this.dialog_ = EventWindow.CreateTalkWindow(-1, this.requestPub_.headID_, this.requestPub_.bodyID_, this.requestPub_.GetName(), strings, string.Empty);
                    this.winExeNum_ = 2;
                }
            } else if (this.winExeNum_ == 2) {
                if (this.dialog_.Process()) {
                    // On accept, the publisher's ID becomes requestIndex_, which CreateDeadLine
                    // later uses as an index into publishData_. Clearing deadLinePlus_ gives the
                    // coming deadline event a fresh one-day extension.
                    if (this.winFocus_[0] == 0) {
                        this.ap_.player.requestIndex_ = this.requestPub_.ID;
                        this.requestPub_.deadLinePlus_ = 0;
                        // Below confidence 4 this is a one-shot request: state 1, with the
                        // deadline taken from deadLineDay_. Otherwise it is a serial request:
                        // state 2 with a fixed 12 days, and exeSerialNum_ grows, which raises the
                        // serial pay that DrawRequest shows by 50 per step.
                        if (this.requestPub_.confidence_ < 4) {
                            this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 1;
                            this.requestPub_.deadLine_ = this.deadLineDay_;
                        } else {
                            this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 2;
                            this.requestPub_.deadLine_ = 12;
                            this.requestPub_.exeSerialNum_++;
                            this.ap_.player.maxSaleUpdataAnimCount_ = 0;
                        }
                        // This counts stock comics (state 4). Fixed event 2 runs only when the
                        // player has none at all.
                        int int0 = 0;
                        for (int idx001 = 0; idx001 < this.ap_.comicList_.Size(); idx001++) {
                            Comic com = (Comic) this.ap_.comicList_.ElementAt(idx001);
                            if (com.comicState_ == 4) {
                                int0 = int0 + 1;
                            }
                        }
                        if (int0 == 0) {
                            this.ap_.ExeFixedEvent(2);
                        }
                    } else {
                        // On decline, confidence drops by one with a floor of 1, and reaching the
                        // floor also clears noRequestModeFlag_. For example, 3 becomes 2 and a
                        // change window is queued. A value of 1 becomes 0, is clamped back to 1,
                        // and no change window is queued because the value did not fall.
                        int int1 = this.requestPub_.confidence_;
                        this.requestPub_.confidence_ = this.requestPub_.confidence_ - 1;
                        if (this.requestPub_.confidence_ <= 1) {
                            this.requestPub_.confidence_ = 1;
                            this.requestPub_.noRequestModeFlag_ = 0;
                        }
                        if (int1 > this.requestPub_.confidence_) {
                            this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, this.requestPub_, 2));
                        }
                    }
                    this.dialog_ = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stages 0 and 2 show the talk dialog. Stage 1 draws the offer window with content,
        /// deadline and pay rows plus two choice buttons.
        /// </summary>
        private void DrawRequest(Graphics g) {
            if (this.winExeNum_ == 0) {
                this.dialog_.Draw(g);
            } else if (this.winExeNum_ == 1) {
                int int0 = 230;
                int int1 = 132;
                AppData.DrawWindow(g, 0, this.requestPub_.magazineName, int0, int1, 1, null, true, true);
                int int2 = 44;
                g.SetColor(131, 131, 131);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("内容"), 47, int2, 1);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("〆切"), 47, int2 + 18, 1);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("原稿料"), 47, int2 + 18 + 18, 1);
                // This uses the same confidence split as ProRequest, so the offer shown always
                // matches the request state that accepting it will set.
                if (this.requestPub_.confidence_ < 4) {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("読切漫画"), 132, int2, 1);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("", this.deadLineDay_), 132, int2 + 18, 1);
                    // The pay shown is payDef_ times 1 normally, or times 8 while
                    // getTrophyFlag_[2] is 0. This is the same ×8 rule CreateReadOneResult applies
                    // to the actual pay. For example, payDef_ 5 with the flag at 0 shows 40.
                    int int3 = 1;
                    if (this.requestPub_.getTrophyFlag_[2] == 0) {
                        int3 = 8;
                    }
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(this.requestPub_.payDef_ * int3)), 132, int2 + 18 + 18, 1);
                } else {
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("連載漫画"), 132, int2, 1);
                    GraphicsEx.DrawStringEx(g, BririlinText.LT("7日ごと"), 132, int2 + 18, 1);
                    // Serial pay is GetPayDefault() plus 50 for each exeSerialNum_, and a negative
                    // bonus is clamped to 0. For example, exeSerialNum_ 2 adds 100 to the base.
                    int int4 = this.requestPub_.exeSerialNum_ * 50;
                    if (int4 < 0) {
                        int4 = 0;
                    }
                    GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(this.requestPub_.GetPayDefault() + int4)), 132, int2 + 18 + 18, 1);
                }
                // The accept and decline buttons have touch ids that differ by one in focus order,
                // the same pattern DrawDeadLine uses with 196608 | index.
                EventWindow.DrawGeneralBottom(g, 25, int1 - 17, BririlinText.LT("引受ける"), this.winFocus_[0] == 0);
                AddTouchListEx(3, 25, 96, 80, 24, 196608, null);
                EventWindow.DrawGeneralBottom(g, 127, int1 - 17, BririlinText.LT("断る"), this.winFocus_[0] == 1);
                AddTouchListEx(3, 127, 96, 80, 24, 196609, null);
            } else if (this.winExeNum_ == 2) {
                this.dialog_.Draw(g);
            }
        }

        /// <summary>
        /// This builds the deadline visit for the active request. It reads requestState_ at
        /// requestIndex_ (1 for a one-shot, 2 for a serial) to pick the greeting, and resolves the
        /// publisher through publishData_[myRoad_][requestIndex_]. It therefore depends on
        /// ProRequest having set requestIndex_ first.
        /// </summary>
        public static EventWindow CreateDeadLine(int after, bool delivery = false) {
            EventWindow eventWindow = new EventWindow(TYPE_DEAD_LINE, after, 2);
            int int0 = eventWindow.ap_.player.requestState_[eventWindow.ap_.player.requestIndex_];
            int int1 = eventWindow.ap_.player.requestIndex_;
            eventWindow.deadLineStock_ = new Vector();
            Publisher publisher = eventWindow.ap_.publishData_[eventWindow.ap_.player.myRoad_][int1];
            eventWindow.deadLinePub_ = publisher;
            string string0 = string.Empty;
            // For any request state other than 1 or 2, the second greeting line stays empty.
            if (int0 == 1) {
                string0 = BririlinText.LT("先日依頼した読切原稿を頂きに来ました。");
            }
            if (int0 == 2) {
                string0 = BririlinText.LT("先日依頼した連載漫画の一話目を頂きに参りました。");
            }
            string[] strings = new string[]{BririlinText.LT("こんにちは\n<0>のものです。", publisher.name), string0};
            eventWindow.dialog_ = EventWindow.CreateTalkWindow(after, publisher.headID_, publisher.bodyID_, publisher.GetName(), strings, string.Empty);
            eventWindow.deliveryFlag_ = delivery;
            // In delivery mode the window starts directly at stage 2, the comic picker, when stock
            // exists. ProDeadLine then shows no back label. With no stock, the flag is cleared and
            // the normal greeting-then-menu flow runs from stage 0.
            if (delivery) {
                eventWindow.deadLineStock_.RemoveAllElements();
                for (int idx001 = 0; idx001 < eventWindow.ap_.comicList_.Size(); idx001++) {
                    Comic comic = (Comic) eventWindow.ap_.comicList_.ElementAt(idx001);
                    if (comic.comicState_ == 4) {
                        eventWindow.deadLineStock_.AddElement(comic);
                    }
                }
                if (0 < eventWindow.deadLineStock_.Size()) {
                    eventWindow.winExeNum_ = 2;
                } else {
                    eventWindow.deliveryFlag_ = false;
                }
            }
            return eventWindow;
        }

        /// <summary>
        /// The stages are: 0 greeting, 1 three-way menu, 2 comic picker, 4 extension reply, and 5
        /// refusal reply. int0 snapshots the stage so that any change during this tick can trigger
        /// a background redraw at the end.
        /// </summary>
        private bool ProDeadLine() {
            int int0 = this.winExeNum_;
            if (this.winExeNum_ == 0) {
                if (this.dialog_.Process()) {
                    this.refreshBackImgFlag_ = true;
                    this.winExeNum_ = 1;
                    this.dialog_ = null;
                }
            } else if (this.winExeNum_ == 1) {
                this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
                // The three options are indexed 0 to 2 in the same order as the labels and icons
                // that DrawDeadLine draws.
                this.winFocus_[0] = this.FocusPro(this.winFocus_[0], 3, 0);
                if (CanvasEx.GetKeyD(gc_, 1048576)) {
                    this.refreshBackImgFlag_ = true;
                    if (this.winFocus_[0] == 0) {
                        // The stock list is rebuilt from comicList_ on every hand-over attempt so
                        // it reflects current comic states. If it is empty, a notice is inserted
                        // at the front of subEvent and the menu stays open.
                        this.deadLineStock_.RemoveAllElements();
                        for (int idx001 = 0; idx001 < this.ap_.comicList_.Size(); idx001++) {
                            Comic comic = (Comic) this.ap_.comicList_.ElementAt(idx001);
                            if (comic.comicState_ == 4) {
                                this.deadLineStock_.AddElement(comic);
                            }
                        }
                        if (0 < this.deadLineStock_.Size()) {
                            this.refreshBackImgFlag_ = true;
                            this.winExeNum_ = 2;
                        } else {
                            this.ap_.subEvent.InsertElementAt(EventWindow.CreateDialogWindow(-1, BririlinText.LT("原稿のストックがありません"), 0), 0);
                        }
                    } else if (this.winFocus_[0] == 1) {
                        string[] strings = null;
                        // The first extension request is granted for one day, which stage 4
                        // applies. Once deadLinePublisher's deadLinePlus_ is nonzero, the
                        // publisher refuses and stage 4 only returns to the menu.
                        if (this.deadLinePub_.deadLinePlus_ == 0) {
                            strings = new string[]{BririlinText.LT("うーん…\nじゃあなんとか一日だけ延ばしますので"), BririlinText.LT("必ず明日には完成させておいて下さい。")};
                        } else {
                            strings = new string[]{BririlinText.LT("先生、勘弁して下さい！\nもう延長できませんよ・・・"), BririlinText.LT("\n原稿をおねがいします！！")};
                        }
                        this.winExeNum_ = 4;
                        this.dialog_ = EventWindow.CreateTalkWindow(-1, this.deadLinePub_.headID_, this.deadLinePub_.bodyID_, this.deadLinePub_.GetName(), strings, string.Empty);
                    } else if (this.winFocus_[0] == 2) {
                        string[] strings1 = null;
                        // While deadLineDontPassCount_ is 0, refusing only draws a protest and
                        // stage 5 goes back to the menu. A second refusal in the same window makes
                        // the publisher give up, and the extension counter is reset.
                        if (this.deadLineDontPassCount_ == 0) {
                            strings1 = new string[]{BririlinText.LT("え!?\n\n何を言ってるんですか!?"), BririlinText.LT("今日が〆切ですよ。\n早く渡してください。")};
                        } else {
                            strings1 = new string[]{BririlinText.LT("…そうですか\n原稿を渡してもらえませんか…"), BririlinText.LT("とても残念です…。\n編集部には私から話をしますが…"), BririlinText.LT("今後・・・原稿の依頼はないかもしれません。\n失礼します。") };
                            this.deadLinePub_.deadLinePlus_ = 0;
                        }
                        this.dialog_ = EventWindow.CreateTalkWindow(-1, this.deadLinePub_.headID_, this.deadLinePub_.bodyID_, this.deadLinePub_.GetName(), strings1, string.Empty);
                        this.winExeNum_ = 5;
                    }
                }
            } else if (this.winExeNum_ == 2) {
                if (this.deliveryFlag_) {
                    this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
                } else {
                    this.gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
                }
                // This key check runs even in delivery mode, so it can return to the menu although
                // no back label is drawn.
                if (CanvasEx.GetKeyD(gc_, 4194304)) {
                    this.refreshBackImgFlag_ = true;
                    this.winExeNum_ = 1;
                }
                // winFocus_[1] indexes deadLineStock_ and is used both to pick the comic handed
                // over and to draw it.
                this.winFocus_[1] = this.FocusPro(this.winFocus_[1], this.deadLineStock_.Size(), 1);
                if (CanvasEx.GetKeyD(gc_, 1048576)) {
                    Comic com0 = (Comic) this.deadLineStock_.ElementAt(this.winFocus_[1]);
                    // Recording the publisher on the comic lets CreateReadOneResult find the
                    // judging publisher later through com.publisherIndex_.
                    com0.publisherIndex_ = this.deadLinePub_.ID;
                    this.deadLinePub_.deadLinePlus_ = 0;
                    // For a one-shot delivery, the comic moves to state 9 with readOneWait_ 3 and
                    // the request moves to state 3. Because the state is changed before the next
                    // check, the serial branch below never also runs for the same delivery.
                    if (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 1) {
                        com0.comicState_ = 9;
                        com0.readOneWait_ = 3;
                        this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 3;
                        string[] strings2 = new string[]{BririlinText.LT("はい、確かに頂きました。\nさっそく、編集部に持ち帰ります。"), BririlinText.LT("ありがとうございました。")};
                        this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, this.deadLinePub_.headID_, this.deadLinePub_.bodyID_, this.deadLinePub_.GetName(), strings2, string.Empty));
                    }
                    // For a serial delivery, the comic becomes episode 1 in state 12 and
                    // serialIndex_ points at its createID_. Serial plan history and request plans
                    // are reset.
                    if (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 2) {
                        this.ap_.player.serialIndex_ = com0.createID_;
                        this.ap_.player.createType_ = 2;
                        com0.serialNum_ = 1;
                        com0.comicState_ = 12;
                        for (int idx002 = 0; idx002 < this.ap_.player.serialPlanHistory_.Length; idx002++) {
                            this.ap_.player.serialPlanHistory_[idx002] = 0;
                        }
                        this.ap_.player.requestPlanList_.RemoveAllElements();
                        this.deadLinePub_.deadLinePlus_ = 0;
                        bool boolean0 = false;
                        // Any comic in state 1 is removed from comicList_. The loop walks backward
                        // so removals do not shift entries that have not been visited yet.
                        for (int int1 = this.ap_.comicList_.Size() - 1; 0 <= int1; int1 += -1) {
                            Comic com1 = (Comic) this.ap_.comicList_.ElementAt(int1);
                            if (com1.comicState_ == 1) {
                                this.ap_.comicList_.RemoveElement(com1);
                                boolean0 = true;
                            }
                        }
                        // The extra line about abandoning current work is used only when something
                        // was removed. CreateNextSerial is queued after the talk so it follows it.
                        string string0 = " ";
                        if (boolean0) {
                            string0 = BririlinText.LT("連載が始まりますので今描いてる原稿はやめにして<page>");
                        }
                        string[] strings3 = new string[]{BririlinText.LT("", string0)};
                        this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, this.deadLinePub_.headID_, this.deadLinePub_.bodyID_, this.deadLinePub_.GetName(), strings3, string.Empty));
                        this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
                    }
                    // The event ends after any hand-over, whatever the request state was.
                    return true;
                }
            } else if (this.winExeNum_ == 4) {
                if (this.dialog_.Process()) {
                    // Granting the extension sets the deadline to one day from now and marks it
                    // used, which ends the event. If it was already used, the refusal dialog just
                    // returns to the menu.
                    if (this.deadLinePub_.deadLinePlus_ == 0) {
                        this.deadLinePub_.deadLine_ = 1;
                        this.deadLinePub_.deadLinePlus_ = 1;
                        return true;
                    }
                    this.winExeNum_ = 1;
                    this.dialog_ = null;
                }
            } else if (this.winExeNum_ == 5) {
                if (this.dialog_.Process()) {
                    if (this.deadLineDontPassCount_ == 0) {
                        this.deadLineDontPassCount_++;
                        this.winExeNum_ = 1;
                        this.dialog_ = null;
                    } else {
                        // The final refusal resets confidence to 1, sets visitWait_ to 2, clears
                        // the request to state 0 and resets serialIndex_ to int.MinValue. A change
                        // window is queued only if confidence had been above 1.
                        int int2 = this.deadLinePub_.confidence_;
                        this.deadLinePub_.confidence_ = 1;
                        this.deadLinePub_.visitWait_ = 2;
                        this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 0;
                        this.ap_.player.serialIndex_ = int.MinValue;
                        if (int2 > this.deadLinePub_.confidence_) {
                            this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, this.deadLinePub_, 2));
                        }
                        return true;
                    }
                }
            }
            // Any stage switch forces a background redraw on the next frame.
            if (int0 != this.winExeNum_) {
                this.refreshBackImgFlag_ = true;
            }
            return false;
        }

        /// <summary>
        /// The separate if blocks act like a switch, because drawing never changes winExeNum_.
        /// </summary>
        private void DrawDeadLine(Graphics g) {
            if (this.winExeNum_ == 0) {
                this.dialog_.Draw(g);
            }
            if (this.winExeNum_ == 1) {
                string[] strings = new string[]{BririlinText.LT("原稿を渡す"), BririlinText.LT("〆切を延長"), BririlinText.LT("渡さない")};
                int int0 = 230;
                int int1 = 132;
                AppData.DrawWindow(g, 0, BririlinText.LT("<0>〆切", this.deadLinePub_.magazineName), int0, int1, 0, null, true, true);
                // English labels use a font one size smaller for the three options, and the size
                // is restored after the loop.
                if (Language.English()) {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                }
                for (int int2 = 0; int2 < strings.Length; int2++) {
                    int int3;
                    // The focused option takes the frame at source x 0 of image 129 and the others
                    // take x 64. The icon comes from image 130 at 32 × index. Options sit 69 px
                    // apart starting at x 15: 15, 84 and 153.
                    if (int2 == this.winFocus_[0]) {
                        int3 = 0;
                    } else {
                        int3 = 1;
                    }
                    int int4 = int3;
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(129), 15 + 69 * int2, 29, 64 * int4, 0, 64, 64);
                    GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(130), 15 + 69 * int2 + 14, 35, 0 + 32 * int2, 0, 32, 32);
                    g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                    GraphicsEx.DrawAnchorString(g, strings[int2], 15 + 69 * int2, 87, 64, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                    AddTouchListEx(10, 15 + 69 * int2, 29, 64, 64, 196608 | int2, TouchOption.Create().Margin(0, 0, 0, 0));
                }
                if (Language.English()) {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }
                g.SetColor(22, 110, 255);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("ｽﾄｯｸ原稿数"), 60, 116, 1);
                // The stock count is recounted from comicList_ on every frame, because
                // deadLineStock_ is only filled when the player picks the hand-over option.
                int int5 = 0;
                for (int int6 = 0; int6 < this.ap_.comicList_.Size(); int6++) {
                    Comic comic = (Comic) this.ap_.comicList_.ElementAt(int6);
                    if (comic.comicState_ == 4) {
                        int5 = int5 + 1;
                    }
                }
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, BririlinText.LT("", int5), 161, 116, 4);
            }
            if (this.winExeNum_ == 2) {
                int int7 = 236;
                int int8 = 218;
                string string0 = BririlinText.LT("どの作品を渡しますか");
                bool boolean0 = false;
                // The page counter and arrows appear only with more than one stock comic. For
                // example, focus 1 of 3 shows "2/3".
                if (1 < this.deadLineStock_.Size()) {
                    string0 = string0 + "　" + (this.winFocus_[1] + 1) + "/" + this.deadLineStock_.Size();
                    boolean0 = true;
                }
                AppData.DrawWindow(g, -1, string0, int7, int8, 1, null, true, false);
                AppData.DrawBox(g, 8, 26, 218, 158);
                if (boolean0) {
                    AppData.DrawMoveArrow(g, 1, 2, 20, 5, 186);
                    // These two touch zones split the 240 px top strip into left and right halves
                    // for paging.
                    AddTouchListEx(1, 0, 0, 120, 48, 65552, TouchOption.Create(4).Margin(0, 0, 15, 0));
                    AddTouchListEx(1, 120, 0, 120, 48, 65554, TouchOption.Create(4).Margin(0, 0, 15, 0));
                }
                Comic com0 = (Comic) this.deadLineStock_.ElementAt(this.winFocus_[1]);
                // The comic's setting_ entries index, in order, comSetting_ for the current road,
                // comTheme_ and comStage_ to build the three-part genre line.
                string string1 = BririlinText.LT("<co=3d64c8><0></co> × <co=3d64c8><1></co>  × <co=3d64c8><2></co>", this.ap_.comSetting_[this.ap_.player.myRoad_].settingName[com0.setting_[0]] + "\t" + this.ap_.comTheme_[com0.setting_[1]].name + "\t" + this.ap_.comStage_[com0.setting_[2]].name);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
                // The genre line is drawn one font size smaller, and the default size is restored
                // right after.
                g.DrawString2(string1, 120f, 40 + GraphicsEx.GetOffSetPosY() + GraphicsEx.GetFontOffset(g), 2);
                GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(145), 15, 46);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
                GraphicsEx.DrawStringEx(g, BririlinText.LT("作品名"), 22, 62, 1);
                g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
                GraphicsEx.DrawAnchorString(g, com0.name_, 20, 62, 236, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
                this.DrawComicState(g, com0, 1, int7, int8, false);
            }
            if (this.winExeNum_ == 4) {
                this.dialog_.Draw(g);
            }
            if (this.winExeNum_ == 5) {
                this.dialog_.Draw(g);
            }
        }

        /// <summary>
        /// This judges a delivered one-shot and clears the request to state 0 immediately.
        /// Confidence 1, 2 and 3 map to judgment type 2, 3 and 4, and any other value leaves -1.
        /// ProReadOneResult repeats this mapping, and both must stay in step because they use the
        /// type to find the same Adopt entry.
        /// </summary>
        public static EventWindow CreateReadOneResult(int after, Comic com) {
            EventWindow eventWindow = new EventWindow(TYPE_READ_ONE_RESULT, after, 0);
            int int0 = com.publisherIndex_;
            Publisher publisher = eventWindow.ap_.publishData_[eventWindow.ap_.player.myRoad_][int0];
            eventWindow.resultPub_ = publisher;
            eventWindow.ap_.player.requestState_[eventWindow.ap_.player.requestIndex_] = 0;
            int int1 = -1;
            if (publisher.confidence_ == 1) {
                int1 = 2;
            }
            if (publisher.confidence_ == 2) {
                int1 = 3;
            }
            if (publisher.confidence_ == 3) {
                int1 = 4;
            }
            eventWindow.winCom_ = com;
            // A first judgment value of 1 sends the comic to the rejection branch (state 11, no
            // pay). Any other value is an acceptance, with pay from ints0[1] and 9 experience.
            int[] ints0 = publisher.GetPointJudgment(int1, publisher.ColComicPoint(com, false), com);
            string[] strings = null;
            eventWindow.readOneResult_ = 1;
            if (ints0[0] != 1) {
                com.comicState_ = 10;
                eventWindow.readOneResult_ = 0;
                eventWindow.readOneResultPay_ = ints0[1];
                eventWindow.readOneResultExp_ = 9;
                Adopt adopt0 = null;
                // If several Adopt entries match the publisher and type, the last one wins.
                for (int idx001 = 0; idx001 < eventWindow.ap_.adoptList_.Length; idx001++) {
                    Adopt adopt1 = eventWindow.ap_.adoptList_[idx001];
                    if (publisher.ID == adopt1.companyID_ && adopt1.type_ == int1) {
                        adopt0 = adopt1;
                    }
                }
                ComicData comicData0 = eventWindow.ap_.comTheme_[com.setting_[1]];
                ComicData comicData1 = eventWindow.ap_.comStage_[com.setting_[2]];
                // Each fan layer equal to the theme's goodFan_ adds 2, and each equal to the
                // stage's goodFan_ adds 2. The pay is multiplied only if the total is nonzero. For
                // example, one theme match plus one stage match gives ×4 and the extra bonus line,
                // while a single match gives ×2 and no line.
                int int2 = 0;
                for (int idx002 = 0; idx002 < adopt0.fanLayer_.Length; idx002++) {
                    if (comicData0.goodFan_ == adopt0.fanLayer_[idx002]) {
                        int2 = int2 + 2;
                    }
                    if (comicData1.goodFan_ == adopt0.fanLayer_[idx002]) {
                        int2 = int2 + 2;
                    }
                    if (AppData.DEBUG_INFO) {
                        AppData.debugComicStr_ = AppData.debugComicStr_ + BririlinText.LT("相性=<0>\n", Publisher.fanLisrStr[adopt0.fanLayer_[idx002]]);
                    }
                }
                if (int2 != 0) {
                    if (AppData.DEBUG_INFO) {
                        Log.Info("基本稿料=" + eventWindow.readOneResultPay_, null);
                        AppData.debugComicStr_ = AppData.debugComicStr_ + BririlinText.LT("基本稿料=<0>", eventWindow.readOneResultPay_);
                    }
                    eventWindow.readOneResultPay_ = eventWindow.readOneResultPay_ * int2;
                    if (AppData.DEBUG_INFO) {
                        Log.Info("加工稿料=" + eventWindow.readOneResultPay_, null);
                        AppData.debugComicStr_ = AppData.debugComicStr_ + BririlinText.LT("加工稿料=<0>", eventWindow.readOneResultPay_);
                    }
                }
                // Judgment values 4, 3 and 2 become result types 0, 1 and 2, which
                // ProReadOneResult uses as the column in readOneAddFanRate.
                if (ints0[0] == 4) {
                    eventWindow.readOneResultType_ = 0;
                }
                if (ints0[0] == 3) {
                    eventWindow.readOneResultType_ = 1;
                }
                if (ints0[0] == 2) {
                    eventWindow.readOneResultType_ = 2;
                }
                // While getTrophyFlag_[2] is 0, pay is fixed at payDef_ × 8, matching the offer
                // DrawRequest showed. Zeroing int2 also suppresses the bonus line.
                if (publisher.getTrophyFlag_[2] == 0) {
                    int2 = 0;
                    eventWindow.readOneResultPay_ = publisher.payDef_ * 8;
                }
                string string0 = string.Empty;
                if (int2 == 4) {
                    string0 = BririlinText.LT("いただいた原稿が弊社のﾌｧﾝ層と合っていて非常に魅力的でした!!<page>今回の原稿料は少し上乗せしておきましたよ。");
                }
                strings = new string[]{BririlinText.LT("以前は読切原稿を描いて頂き、お世話になりました。"), BririlinText.LT("無事今週号に掲載できて人気も上々ですよ。"), BririlinText.LT("また頼むことがあると思うのでよろしくお願いします。"), BririlinText.LT("", string0)};
                AppData instance = AppData.GetInstance();
                // An accepted one-shot publishes a fan letter straight away, before the result
                // dialog is even shown.
                instance.player.PublishFanLetter(0, com, publisher);
            } else {
                com.comicState_ = 11;
                publisher.visitWait_ = 2;
                strings = new string[]{BririlinText.LT("編集部で検討したのですが…\nこの原稿はおもしろくないということで"), BririlinText.LT("不採用になりました。\n私は面白いと思ったんですけども…。"), BririlinText.LT("実力はあると思うので次の機会に期待してます。"), BririlinText.LT("ボツですので・・・原稿料はありません。\nそれでは失礼します。") };
            }
            // Debug builds can dump the collected judgment notes and then clear them for the next
            // comic.
            if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40)) {
                CanvasEx.ShowDialog(string.Empty, AppData.debugComicStr_);
                AppData.debugComicStr_ = string.Empty;
            }
            eventWindow.dialog_ = EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), strings, string.Empty);
            return eventWindow;
        }

        /// <summary>
        /// The judgment is recomputed on every tick from the same inputs, only to get ints0[0] for
        /// CreateEvaluation. In stage 0, an accepted comic opens a pay window, and a rejected one
        /// inserts its evaluation at the front of subEvent and ends the event.
        /// </summary>
        private bool ProReadOneResult() {
            int int0 = -1;
            if (this.resultPub_.confidence_ == 1) {
                int0 = 2;
            }
            if (this.resultPub_.confidence_ == 2) {
                int0 = 3;
            }
            if (this.resultPub_.confidence_ == 3) {
                int0 = 4;
            }
            int[] ints0 = this.resultPub_.GetPointJudgment(int0, this.resultPub_.ColComicPoint(this.winCom_, false), this.winCom_);
            if (this.winExeNum_ == 0) {
                if (this.dialog_.Process()) {
                    if (this.readOneResult_ == 0) {
                        this.winExeNum_ = 1;
                        this.dialog_ = EventWindow.CreateEventWindow(-1, 2, BririlinText.LT("", this.readOneResultPay_), "\n", -1, -1);
                        this.dialog_.eventPayPrice_ = this.readOneResultPay_;
                        // The pay is added to eventAfterAddMoney_ here, as well as being shown in
                        // the pay window.
                        this.ap_.eventAfterAddMoney_ = this.ap_.eventAfterAddMoney_ + this.readOneResultPay_;
                        this.winExeNum_ = 1;
                    } else {
                        this.dialog_ = null;
                        AppData.GetInstance().subEvent.InsertElementAt(EventWindow.CreateEvaluation(-1, this.winCom_, this.resultPub_, ints0[0]), 0);
                        return true;
                    }
                }
            } else if (this.winExeNum_ == 1) {
                if (this.dialog_.Process()) {
                    // Fans are granted this way at most three times, counted in
                    // fanAddCount_[0][0].
                    if (this.resultPub_.fanAddCount_[0][0] < 3) {
                        this.resultPub_.fanAddCount_[0][0]++;
                        if (AppData.DEBUG_INFO) {
                            Log.Info("親密度=" + this.resultPub_.confidence_, null);
                        }
                        if (AppData.DEBUG_INFO) {
                            Log.Info("type" + this.readOneResultType_, null);
                        }
                        // Confidence is clamped to the last row of readOneAddFanRate. The gain is
                        // the sum over layers of layer[1] × rate / 100 using integer division,
                        // with a minimum of 1. For example, layers of 150 and 40 at rate 10 give
                        // 15 + 4 = 19.
                        int int1 = this.resultPub_.confidence_;
                        if (Publisher.readOneAddFanRate.Length - 1 < int1) {
                            int1 = Publisher.readOneAddFanRate.Length - 1;
                        }
                        int int2 = Publisher.readOneAddFanRate[int1][this.readOneResultType_];
                        if (AppData.DEBUG_INFO) {
                            Log.Info("rate" + int2, null);
                        }
                        int int3 = 0;
                        for (int idx001 = 0; idx001 < this.resultPub_.fanLayer_.Length; idx001++) {
                            int3 += this.resultPub_.fanLayer_[idx001][1] * int2 / 100;
                        }
                        if (int3 <= 0) {
                            int3 = 1;
                        }
                        if (AppData.DEBUG_INFO) {
                            Log.Info("pop add=" + int3, null);
                        }
                        // The array is one slot longer than the fan layers, and only slot 0
                        // carries the popularity gain; the rest stay 0.
                        int[] ints1 = new int[this.resultPub_.fanLayer_.Length + 1];
                        ints1[0] = int3;
                        this.ap_.subEvent.AddElement(EventWindow.CreateFunList(-1, this.resultPub_, ints1));
                    }
                    Adopt adopt0 = null;
                    for (int idx002 = 0; idx002 < this.ap_.adoptList_.Length; idx002++) {
                        Adopt adopt1 = this.ap_.adoptList_[idx002];
                        if (this.resultPub_.ID == adopt1.companyID_ && adopt1.type_ == int0) {
                            adopt0 = adopt1;
                        }
                    }
                    // A random bonus code is remapped 1→3, 2→4 and 3→2, then again 3→1, 4→2 and
                    // 2→0. Overall 1 becomes 1, 2 becomes 2 and 3 becomes 0, and any other code
                    // ends as -1.
                    int int4 = adopt0.bonusList_[CanvasEx.GetRandInt(this.gc_, adopt0.bonusList_.Length)];
                    if (int4 == 1) {
                        int4 = 3;
                    } else if (int4 == 2) {
                        int4 = 4;
                    } else if (int4 == 3) {
                        int4 = 2;
                    }
                    Vector vector0 = new Vector();
                    // Every rank entry for the current road whose rank_ is at or below the
                    // player's comicRank_ adds items to the list. The state window is queued only
                    // if something was collected.
                    for (int idx003 = 0; idx003 < this.ap_.rankData_.Length; idx003++) {
                        if (this.ap_.rankData_[idx003].mode_ == this.ap_.player.myRoad_ && this.ap_.player.comicRank_ >= this.ap_.rankData_[idx003].rank_) {
                            this.ap_.rankData_[idx003].GetList(vector0, int4);
                        }
                    }
                    int int5 = -1;
                    if (int4 == 3) {
                        int5 = 1;
                    }
                    if (int4 == 4) {
                        int5 = 2;
                    }
                    if (int4 == 2) {
                        int5 = 0;
                    }
                    if (0 < vector0.Size()) {
                        this.ap_.subEvent.AddElement(EventWindow.CreateGetState(-1, int5, vector0));
                    }
                    this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, this.readOneResultExp_, string.Empty));
                    // The same experience amount shown by CreateGetExp is added to stateList[13].
                    this.ap_.player.stateList[13] = this.ap_.player.stateList[13] + this.readOneResultExp_;
                    // Confidence rises by one with no upper bound here. The evaluation is inserted
                    // at index 0 so it plays before the fan, state and experience windows appended
                    // above.
                    int int6 = this.resultPub_.confidence_;
                    this.resultPub_.confidence_ = this.resultPub_.confidence_ + 1;
                    if (this.ap_.CheckExeEvent(44)) {
                        this.ap_.ExeFixedEvent(44);
                    }
                    AppData.GetInstance().subEvent.InsertElementAt(EventWindow.CreateEvaluation(-1, this.winCom_, this.resultPub_, ints0[0]), 0);
                    if (int6 < this.resultPub_.confidence_) {
                        this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, this.resultPub_, 1));
                    }
                    this.dialog_ = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both stages of this event draw only the current talk or pay dialog.
        /// </summary>
        private void DrawReadOneResult(Graphics g) {
            this.dialog_.Draw(g);
        }

        /// <summary>
        /// The mover window starts moveBlackCount_ at 255 and passes int.MinValue as both portrait
        /// ids, unlike the publisher windows. The mover name is kept on the window and also given
        /// to the dialog.
        /// </summary>
        public static EventWindow CreateMove(int after) {
            EventWindow eventWindow = new EventWindow(TYPE_MOVE, after, 0);
            eventWindow.moveBlackCount_ = 255;
            string[] strings = new string[]{BririlinText.LT("毎度こんにちは\n森野引越しｾﾝﾀｰの者です。"), BririlinText.LT("この度は、数ある引越し会社からわが社を選定していただきありがとうございました。"), BririlinText.LT("それでは、作業をはじめたいと思います。しばらくお待ちください。")};
            eventWindow.moverName_ = BririlinText.LT("森野引越しｾﾝﾀｰ");
            eventWindow.dialog_ = EventWindow.CreateTalkWindow(-1, int.MinValue, int.MinValue, eventWindow.moverName_, strings, string.Empty);
            return eventWindow;
        }
    }
}
