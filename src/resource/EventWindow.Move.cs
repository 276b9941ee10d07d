/*
 * Runs two event sequences for EventWindow as step machines driven by winExeNum_ and dialog_. The
 * first is a room move: a talk window, a fade while the room is rebuilt with its sofas and desks
 * carried over, then a closing talk. The second is a serial's weekly end. CreateNextSerial pays
 * the fee, ranks the new chapter from publisher thresholds, random ranges and history rules, and
 * sets the start step. ProNextSerial then runs the publisher's talk or a menu to write, rest or
 * end the serial. Each Pro method is meant to be called repeatedly and returns true once its event
 * is finished.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using system;
using main;
using mySystem.ui;
using script;
using objects;
using java.util;

namespace resource
{
    public partial class EventWindow
    {
        /// <summary>
        /// Each call does one step of the move sequence and returns true only when the closing
        /// dialog finishes. Steps go 0 (opening talk), 1 (fade counter falls, then the room is
        /// rebuilt), 2 (fade counter rises) and 3 (closing talk).
        /// </summary>
        private bool ProMove()
        {
            // At this step dialog_ must already hold the opening talk window, because Process is
            // called on it without a null check.
            if (winExeNum_ == 0) {
                //初めに会話ウインドウが開くまで待機
                if (dialog_.Process() != false) {
                    // Background music drops to half the volume in systemSettingInfo_[1] for the
                    // move. It is restored to the full value when the closing talk is created.
                    ap_.sndMana_.SetVolBgm (mySystem.resource.SoundManager.ToVol (ap_.systemSettingInfo_[1] / 2));
                    //会話ウインドウ終了後、引っ越しシーン開始
                    winExeNum_ = 1;
                    // Dropping the dialog is fine here because DrawMove only draws dialog_ in
                    // steps 0 and 3.
                    dialog_ = null;
                }
            } else if (winExeNum_ == 1) {
                //会話ウインドウ終了後、暗転してから引っ越しデータに切り替え
                refreshBackImgFlag_ = true;
                // Falls by 25 per call until it is below -150. Values from -25 down to -150 are
                // drawn as alpha 0, so they act as a hold of six calls; the next value, -175,
                // starts the rebuild.
                moveBlackCount_ -= 25;
                if (moveBlackCount_ < -150) {
                    //引っ越し時にオブジェクトが初期化されてしまうので一時避難
                    moveBlackCount_ = 0;
                    winExeNum_ = 2;
                    // MoveInit reinitializes the room objects, so object types are copied out
                    // first. Sofas (defType 2) are kept only when objType_ is non-zero, while
                    // every desk (defType 4) is kept, including type 0.
                    Vector oldRoomObj = ap_.GetRoomAllObj();
                    Vector sofaList = new Vector();
                    Vector deskList = new Vector();
                    for (int i = 0; i < oldRoomObj.Size(); i++) {
                        RoomObject roomObj = (RoomObject)oldRoomObj.ElementAt(i);
                        if (roomObj.defType == 2 && roomObj.objType_ != 0) {
                            sofaList.AddElement(new int[] {roomObj.objType_});
                        }
                        if (roomObj.defType == 4) {
                            deskList.AddElement(new int[] {roomObj.objType_});
                        }
                    }
                    //引っ越し先に移動
                    ap_.player.stateList[11] = (ap_.player.stateList[11] + 1) % AppData.roomSet.Length;
                    // The running process is cast to GameScene. This assumes a move event only
                    // runs while GameScene is the active process.
                    GameScene gs = (GameScene)CanvasEx.GetExeProcess(gc_);
                    gs.MoveInit(ap_.player.stateList[11]);

                    // Each human's move state is reset, and their start is staggered by 5 per
                    // index. With three humans the waits are 5, 10 and 15.
                    for (int i = 0; i < ap_.human_.Size(); i++) {
                        Human human = (Human)ap_.human_.ElementAt(i);
                        human.MoveStateInit();
                        human.moveWait_ = (i+1) * 5;
                    }

                    // The list is fetched again because it now holds the new room's objects. The
                    // saved types are handed out in order to objects of the same defType. If the
                    // new room has fewer objects, the extra saved types are dropped. If it has
                    // more, those objects keep what MoveInit gave them.
                    oldRoomObj = ap_.GetRoomAllObj();
                    int sofaIndex = 0;
                    int deskIndex = 0;
                    for (int i = 0; i < oldRoomObj.Size(); i++) {
                        RoomObject roomObj = (RoomObject)oldRoomObj.ElementAt(i);
                        if (roomObj.defType == 2 && sofaIndex < sofaList.Size()) {
                            int[] sofa = (int[])sofaList.ElementAt(sofaIndex);
                            roomObj.Init(roomObj.defType, sofa[0], roomObj.angle_);
                            sofaIndex++;
                        }
                        if (roomObj.defType == 4 && deskIndex < deskList.Size()) {
                            int[] desk = (int[])deskList.ElementAt(deskIndex);
                            roomObj.Init(roomObj.defType, desk[0], roomObj.angle_);
                            deskIndex++;
                        }
                    }

                    // Moving into room index 1 changes two fields of itemList[4][2]. It also turns
                    // the first desk with objType_ 0 into type 2, and then the equipment is
                    // recomputed.
                    if (ap_.player.stateList[11] == 1) {
                        ap_.player.itemList[4][2][1] = 0;
                        ap_.player.itemList[4][2][2]++;
                        Vector roomObjAll = ap_.GetRoomAllObj();
                        bool objExeFlag = false;
                        for (int i = 0; i < roomObjAll.Size(); ++i) {
                            RoomObject obj = (RoomObject)roomObjAll.ElementAt(i);
                            if (obj.defType == 4 && obj.objType_ == 0) {
                                obj.Init(obj.defType, 2, obj.angle_);
                                objExeFlag = true;
                                break;
                            }
                        }
                        ap_.player.UpdateEquip();
                    }
                }
            } else if (winExeNum_ == 2) {
                //新しいデータになってから画面を明るく
                refreshBackImgFlag_ = true;
                // Rises by 25 from 0. The steps are 25 to 250, then 275 goes past 255, so after 11
                // calls it is clamped and the closing talk starts.
                moveBlackCount_ += 25;
                if (255 < moveBlackCount_) {
                    moveBlackCount_ = 255;
                    winExeNum_ = 3;
                    // The room index picks the line spliced into the closing speech. Index 0 gives
                    // an empty string, so the speech is only the opening word.
                    int scoreType = ap_.player.stateList[11];
                    string[] iyamiStr = new string[] {
                        "",
                        BririlinText.LT("初めて家具に傷をつけずに引っ越せました。\nホントよかったです。"),
                        BririlinText.LT("奇跡的に忘れ物せずに引っ越せました。\nホントよかったです。"),
                        BririlinText.LT("ここはデバッグルーム")
                    };
                    string[][] str = {
                        new string[] {BririlinText.LT("ふー、<0>", iyamiStr[scoreType]),
                                      BririlinText.LT("それでは、本日はありがとうございました。\n報酬は例の口座に頼むよ。")},
                        new string[] {BririlinText.LT("増築工事が無事に完了しました。")},
                    };
                    // int.MinValue is passed for both portrait IDs and moverName_ is the speaker,
                    // unlike the publisher talks, which pass headID_ and bodyID_.
                    dialog_ = CreateTalkWindow(-1, int.MinValue, int.MinValue, moverName_, str[0], "");
                    //音量変更
                    ap_.sndMana_.SetVolBgm (mySystem.resource.SoundManager.ToVol (ap_.systemSettingInfo_[1]));
                }
            }
            // This is a plain if, not part of the chain above. So the call that moves to step 3
            // also calls Process on the new dialog at once.
            if (winExeNum_ == 3) {
                if (dialog_.Process()) {
                    // The fixed event 64 is started only when CheckExeEvent(64) allows it, and
                    // this happens before the method reports completion.
                    if (ap_.CheckExeEvent(64)) {
                        ap_.ExeFixedEvent(64);
                    }
                    dialog_ = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws only for the move sequence. The talk window shows in the two dialog steps, and a
        /// black overlay shows in the two fade steps.
        /// </summary>
        private void DrawMove(Graphics g)
        {
            if (winExeNum_ == 0 || winExeNum_ == 3) {
                dialog_.Draw(g);
            }
            if (winExeNum_ == 1 || winExeNum_ == 2) {
                // moveBlackCount_ can go as low as -175 and as high as 275 before it is corrected,
                // so it is clamped to 0 to 255 before being used as alpha.
                int alpha = moveBlackCount_;
                if (alpha < 0) alpha = 0;
                if (255 < alpha) alpha = 255;
                ap_.FillScreen(g, Graphics.GetColorOfRGB(0, 0, 0), alpha);
            }
        }

        /// <summary>
        /// Builds the event window shown when a chapter is handed in. It runs all bookkeeping at
        /// once: payment, rank, rank history, know effects and the end-of-serial checks. It then
        /// sets winExeNum_ so that ProNextSerial either opens the menu (1) or just plays a closing
        /// talk (0). The after value is passed through to the constructor unchanged.
        /// </summary>
        public static EventWindow CreateNextSerial(int after)
        {
            EventWindow ew = new EventWindow(TYPE_NEXT_SERIAL, after, 1);
            Comic comic = ew.ap_.GetComic(ew.ap_.player.serialIndex_);
            Publisher publisher = ew.ap_.publishData_[ew.ap_.player.myRoad_][ew.ap_.player.requestIndex_];
            // The comic is marked as finished for this period. The end date is filled from
            // stateList[2], [3] and [4], joined by tabs for the <0>, <1> and <2> placeholders.
            comic.createEndFlag_ = 1;
            comic.createNowPeriod_ = 0;
            int[] stateList = ew.ap_.player.stateList;
            comic.serialEndDay_ = BririlinText.LT("<0>年<1>月<2>日", stateList[2] + "\t" + stateList[3] + "\t" + stateList[4]);

            bool roudou = false;
            // createType_ 3 is what ProNextSerial sets when the player rests. After a rest no fee
            // is paid, and roudou is set so the chapter is scored as a rest week and cannot reach
            // the top rank bracket.
            if (ew.ap_.player.createType_ != 3) {
                // The bonus grows with the publisher's serial count, and the floor of 0 covers a
                // count of 0. For example, exeSerialNum_ 3 gives (3-1)*50 = 100 added to
                // GetPayDefault.
                int add = (publisher.exeSerialNum_ - 1) * 50;
                if (add < 0) add = 0;
                if (AppData.DEBUG_INFO) Log.Info("add count=" + publisher.exeSerialNum_+ "pay=" + add);
                ew.ap_.player.haveMoney += publisher.GetPayDefault() + add;
                AppData.GetInstance().popUpMessasge.AddElement(CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_,
                    BririlinText.LT("こちら今回の原稿料…\n<0>万円になります。", publisher.GetPayDefault() + add), 0, 0));
            } else {
                roudou = true;
            }
            ew.ap_.player.createStep_ = 0;

            // Before the parameters are zeroed below, each one is added to the serial's running
            // totals and copied to oldSerialParam_. ProNextSerial passes that copy on to the
            // create-start dialog.
            ew.oldSerialParam_ = new int[comic.param_.Length];
            for (int i = 0; i < comic.param_.Length; i++) {
                comic.serialAveParam_[i] += comic.param_[i];
                ew.oldSerialParam_[i] = comic.param_[i];
            }

            int point = publisher.ColComicPoint(comic, roudou);
            //新連載データ作成
            int[] rankList = publisher.rankingList_;
            // int.MaxValue is only a placeholder. Every branch of the bracket chain below assigns
            // a real rank.
            int rank = int.MaxValue;
            //順位によって、判定を集計

            if (AppData.DEBUG_INFO) {
                Log.Info("rank judg point=" + point);
                {
                    string str = AppData.debugComicStr_;
                    AppData.debugComicStr_ = str + "rank judg point=" + point + "\n";
                }
                for (int i = 0; i < rankList.Length; i++) {
                    Log.Info("rank:" + i + ":" + rankList[i]);
                    {
                        string str = AppData.debugComicStr_;
                        AppData.debugComicStr_ = str + "rank:" + i + ":" + rankList[i] + "\n";
                    }
                }
                Log.Info("\n");
            }
            // With debug flag 40 set, the gathered debug text is shown in a dialog and then
            // cleared, so it does not keep growing across calls.
            if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40)) {
                CanvasEx.ShowDialog("", AppData.debugComicStr_);
                AppData.debugComicStr_ = "";
            }
            // rankingList_ is used as four thresholds checked from index 0 down. The first one the
            // point reaches picks the bracket number (19 to 23) and the random range the rank is
            // drawn from. A rest week skips index 0 and starts at bracket 20.
            int rankNum = -1;
            if (rankList[0] <= point && !roudou) {
                rankNum = 19;
                rank = CanvasEx.GetRand(ew.gc_, 1, 3);
            } else if (rankList[1] <= point) {
                rankNum = 20;
                rank = CanvasEx.GetRand(ew.gc_, 2, 7);
            } else if (rankList[2] <= point) {
                rankNum = 21;
                rank = CanvasEx.GetRand(ew.gc_, 6, 12);
            } else if (rankList[3] <= point) {
                rankNum = 22;
                rank = CanvasEx.GetRand(ew.gc_, 10, 15);
            } else {
                rankNum = 23;
                rank = CanvasEx.GetRand(ew.gc_, 15, 20);
                // A bottom-bracket result counts toward ending the serial, but only from the fifth
                // chapter onward.
                if (5 <= comic.serialNum_) {
                    comic.serialEndCount_++;
                }
            }
            //知識適正ありで順位が1位のもがでたり
            int knowHist = comic.knowEffectHistory_[comic.knowEffectHistory_.Length - 1];
            if (knowHist != int.MinValue && rankNum == 19) {
                //適性のあるものは2位以上
                if (ew.ap_.knowEffect_[knowHist].effectType_ == 1) {
                    if (AppData.DEBUG_INFO) Log.Info("rank_1_ok");
                    rank = 1;
                } else {
                    rank = CanvasEx.GetRand(ew.gc_, 2, 3);
                    if (AppData.DEBUG_INFO) Log.Info("rank_2_3_ok");
                }
            }
            // rankOneCount_ is a countdown for top-bracket chapters that miss first place. Each
            // miss takes 1 off it, and when it reaches 0 the rank is forced to 1 and the countdown
            // is reset to a value drawn from 3 to 5. Getting first place also resets it.
            if (rankNum == 19 && rank == 1) {
                ew.ap_.player.rankOneCount_ = CanvasEx.GetRand(ew.gc_, 3, 5);
            } else if (rankNum == 19 && rank != 1) {
                ew.ap_.player.rankOneCount_--;
                if (ew.ap_.player.rankOneCount_ <= 0) {
                    ew.ap_.player.rankOneCount_ = CanvasEx.GetRand(ew.gc_, 3, 5);
                    rank = 1;
                    if (AppData.DEBUG_INFO) Log.Info("強制1位");
                }
            }
            ew.nextRankDownFlag_ = false;
            //3回以上ランクが下がったとき
            if (0 < comic.rankHistory.Size()) {
                int maxRank = ((int[])comic.rankHistory.ElementAt(0))[0];
                int rankDownCount = 0;
                for (int i = 1; i < comic.rankHistory.Size(); i++) {
                    if (maxRank < ((int[])comic.rankHistory.ElementAt(i))[0]) {
                        maxRank = ((int[])comic.rankHistory.ElementAt(i))[0];
                        rankDownCount++;
                        if (3 <= rankDownCount) {
                            ew.nextRankDownFlag_ = true;
                            break;
                        }
                    } else {
                        rankDownCount = 0;
                    }
                }
            }
            //前回より順位が大きく下がることがないように修正
            if (0 < comic.rankHistory.Size()) {
                // When the new rank is more than 7 places worse than the last one, it is drawn
                // again. For example, a last rank of 3 and a new rank of 11 (11 > 10) trigger
                // this. The second scoring passes true as if it were a rest week, and the
                // thresholds are re-read after that call. The redraw skips the top bracket and
                // does not promise a result within 7 places.
                int lastRank = ((int[])comic.rankHistory.LastElement())[0];
                if (lastRank + 7 < rank) {
                    if (AppData.DEBUG_INFO) Log.Info("順位が下がったので再計算");
                    point = publisher.ColComicPoint(comic, true);
                    rankList = publisher.rankingList_;
                    if (rankList[1] <= point) {
                        rankNum = 20;
                        rank = CanvasEx.GetRand(ew.gc_, 2, 7);
                    } else if (rankList[2] <= point) {
                        rankNum = 21;
                        rank = CanvasEx.GetRand(ew.gc_, 6, 12);
                    } else if (rankList[3] <= point) {
                        rankNum = 22;
                        rank = CanvasEx.GetRand(ew.gc_, 10, 15);
                    } else {
                        rankNum = 23;
                        rank = CanvasEx.GetRand(ew.gc_, 15, 20);
                        if (5 <= comic.serialNum_) {
                            comic.serialEndCount_++;
                        }
                    }
                }
            }

            // Read again because the same last entry now decides whether the know effect is the
            // bad type 2. A bad effect turns off the know-increase rule below.
            knowHist = comic.knowEffectHistory_[comic.knowEffectHistory_.Length - 1];
            bool knowBad = false;
            if (knowHist != int.MinValue) {
                if (ew.ap_.knowEffect_[knowHist].effectType_ == 2) {
                    knowBad = true;
                    if (AppData.DEBUG_INFO) Log.Info("know bad check");
                }
            }

            //知識が前回から上がっていた場合、順位下がる
            if (comic.oldSettingKnow_ < comic.setting_[3] && !knowBad && 0 < comic.rankHistory.Size()) {
                int diffKnow = comic.setting_[3] - comic.oldSettingKnow_;
                int oldRank = ((int[])comic.rankHistory.LastElement())[0];
                // The range bounds overlap at 5, 20 and 100, and the earlier branch wins. So a
                // rise of 5 uses the first band. For example, an old rank of 8 with a rise of 30
                // becomes 8 minus a draw from 2 to 4 when GetRandInt(gc_, 2) returns 0, and stays
                // 8 otherwise. Rises above 200 always improve the rank by a draw from 4 to 8.
                if (oldRank <= rank) {
                    if (0 <= diffKnow && diffKnow <= 5) {
                        if (CanvasEx.GetRandInt(ew.gc_, 10) == 0) {
                            rank = oldRank - CanvasEx.GetRand(ew.gc_, 1, 2);
                        } else {
                            rank = oldRank;
                        }
                    } else if (5 <= diffKnow && diffKnow <= 20) {
                        if (CanvasEx.GetRandInt(ew.gc_, 5) == 0) {
                            rank = oldRank - CanvasEx.GetRand(ew.gc_, 1, 2);
                        } else {
                            rank = oldRank;
                        }
                    } else if (20 <= diffKnow && diffKnow <= 100) {
                        if (CanvasEx.GetRandInt(ew.gc_, 2) == 0) {
                            rank = oldRank - CanvasEx.GetRand(ew.gc_, 2, 4);
                        } else {
                            rank = oldRank;
                        }
                    } else if (100 <= diffKnow && diffKnow <= 200) {
                        if (CanvasEx.GetRandInt(ew.gc_, 2) == 0) {
                            rank = oldRank - CanvasEx.GetRand(ew.gc_, 3, 5);
                        } else {
                            rank = oldRank;
                        }
                    } else {
                        rank = oldRank - CanvasEx.GetRand(ew.gc_, 4, 8);
                    }
                    // Subtracting can go below 1, so the result is clamped to first place.
                    if (rank <= 1) {
                        rank = 1;
                    }
                    if (AppData.DEBUG_INFO) Log.Info("old=" + oldRank + "now=" + rank);
                }
            }
            // Saved every call, even when the rule above did not apply, so the next chapter
            // measures its rise from this one.
            comic.oldSettingKnow_ = comic.setting_[3];

            // The final rank is recorded only after all the rules above have read the previous
            // history, and the chapter parameters are zeroed for the next chapter.
            comic.rankHistory.AddElement(new int[] {rank});
            for (int i = 0; i < comic.param_.Length; i++) {
                comic.param_[i] = 0;
            }

            ew.winExeNum_ = 1;

            bool jumpFlag = false;
            ew.grandFinal_ = false;
            //最大連載数に達したとき
            if (comic.serialState_ == 2) {
                if (comic.serialNum_ < publisher.maxSerialNum_) {
                    //競合多数で終了
                    string[] str;
                    str = new string[] {
                        BririlinText.LT("お疲れ様でした。\nこれにて<0>は連載終了となります。", comic.name_),
                        BririlinText.LT("次回はさらに連載数を伸ばせるといいですね。"),
                        BririlinText.LT("失礼します。"),
                    };
                    ew.dialog_ = CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.name, str, "");
                } else {
                    // Reprint bonus, rounded down to whole 10000 copies with a floor of 50000.
                    // Each serial event that happened (serialEventFlag_ 0) raises it by (i/3+1)*10%,
                    // e.g. at i=0, 60000*11/10 = 66000. Half is added to sales, and the fee is that
                    // half divided by 220.
                    long cs = comic.comicSaleAllNum_ / 3 / 10000 * 10000;
                    // The floor is applied after rounding, so any total of 150000 or less gives
                    // 50000.
                    if (cs <= 50000) cs = 50000;
                    for (int i = 0; i < comic.serialEventFlag_.Length; i++) {
                        if (comic.serialEventFlag_[i] == 0) {
                            // The multiplier grows with the event index, 11 for i = 0 to 2 and 12
                            // for i = 3 to 5. Each product is divided by 10 with integer division,
                            // so the rounding happens at every step.
                            int serialSet = i / 3 + 1 + 10;
                            cs = (cs * serialSet / 10);
                        }
                    }
                    comic.comicSaleAllNum_ += cs / 2;
                    ew.ap_.player.haveMoney += (cs / 2) / 220;
                    string[] str;
                    str = new string[] {
                        BririlinText.LT("最大連載回数までお疲れさまでした。"),
                        BririlinText.LT("<0>は、その後\n<1>冊の増刷が行われ", comic.name_+"\t"+CanvasEx.CommaSeparate(cs/2)),
                        BririlinText.LT("<0>冊を記録しました。", CanvasEx.CommaSeparate(comic.comicSaleAllNum_)),
                        BririlinText.LT("次回連載も、うちでよろしくお願いしますね。"),
                        BririlinText.LT("それでは失礼します。"),
                    };
                    // Confidence is set to 5 on a full run. The confidence-change event is queued
                    // only when this is an increase.
                    int beforeConfidence = publisher.confidence_;
                    comic.serialNum_ = publisher.maxSerialNum_;
                    ew.dialog_ = CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.name, str, "");
                    ew.grandFinal_ = true;
                    publisher.confidence_ = 5;
                    if (beforeConfidence < publisher.confidence_) {
                        AppData.GetInstance().subEvent.AddElement(CreateConfidenceChange(-1, publisher, 1));
                    }
                }
                // Both endings close the request and mark the comic state 13. They set the
                // publisher's visit wait and clear serialIndex_, which ProNextSerial uses to look
                // up the comic. winExeNum_ 0 makes ProNextSerial only play the closing talk.
                ew.ap_.player.requestState_[ew.ap_.player.requestIndex_] = 0;
                ew.ap_.player.createType_ = 0;
                comic.comicState_ = 13;
                publisher.visitWait_ = 2;
                ew.ap_.player.serialIndex_ = int.MinValue;
                ew.winExeNum_ = 0;
                jumpFlag = true;
            }
            // One chapter before the maximum, a warning talk is put at the front of subEvent and
            // serialState_ is set to 1. ProNextSerial turns 1 into 2 when the next chapter is
            // started, and that makes the following CreateNextSerial end the serial.
            if (comic.serialNum_ == publisher.maxSerialNum_ - 1 && !jumpFlag) {
                string[] str;
                str = new string[] {
                    BririlinText.LT("次週で最大連載回数の<0>話になります。", publisher.maxSerialNum_),
                    BririlinText.LT("いい原稿を期待していますよ!"),
                };
                ew.ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.name, str, ""), 0);
                comic.serialState_ = 1;
            }
            return ew;
        }

        /// <summary>
        /// Each call does one step of the hand-in event set up by CreateNextSerial and returns true
        /// when the event is done. The comic and publisher are looked up again on every call from
        /// serialIndex_ and requestIndex_. In step 0, serialIndex_ may already have been set to
        /// int.MinValue.
        /// </summary>
        private bool ProNextSerial()
        {
            Comic comic = ap_.GetComic(ap_.player.serialIndex_);
            Publisher publisher = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
            if (winExeNum_ == 0) {
                //初めに会話ウインドウが開くまで待機
                if (dialog_.Process() != false) {
                    //会話ウインドウ終了
                    if (grandFinal_) {
                        // After a full run, every rankData_ entry for the player's road whose
                        // rank_ the player's comicRank_ has reached adds its list to vec. A
                        // get-state event is queued only if anything was gathered.
                        Vector vec = new Vector();
                        for (int i = 0; i < ap_.rankData_.Length; i++) {
                            if (ap_.rankData_[i].mode_ == ap_.player.myRoad_
                                && ap_.player.comicRank_ >= ap_.rankData_[i].rank_) {
                                ap_.rankData_[i].GetList(vec, 3);
                            }
                        }
                        if (0 < vec.Size()) {
                            ap_.subEvent.AddElement(CreateGetState(-1, 1, vec));
                        }
                    }
                    dialog_ = null;
                    return true;
                }
            } else if (winExeNum_ == 1) {
                //選択肢の処理
                gc_.SetSoftLabel("", "", (string)null, (string)null);
                // The focus is updated for a three-item menu: 0 writes the next chapter, 1 rests
                // and 2 ends the serial.
                winFocus_[0] = FocusPro (winFocus_[0], 3, 0);
                winFocus_[0] = FocusPro (winFocus_[0], 3, 1);

                if (CanvasEx.GetKeyD(gc_, 1048576) == true) {
                    if (winFocus_[0] == 0) {
                        dialog_ = CreateCreateStart(-1, comic, -1);
                        // The parameter snapshot taken in CreateNextSerial is passed on, so the
                        // create dialog can show the last chapter's values.
                        dialog_.oldSerialParam_ = oldSerialParam_;
                        winExeNum_ = 2;
                    }
                    if (winFocus_[0] == 1) {
                        string[][] str = new string[][] {
                            new string[] {BririlinText.LT("休載？\nなにを言ってるんですか!?"),
                                          BririlinText.LT("もう一度考え直してください。")},
                            new string[] {BririlinText.LT("わかりました・・・\n<0>は今週はお休みです。", comic.name_),
                                          BririlinText.LT("次週は頑張って下さい。")},
                            new string[] {BririlinText.LT("先週休んだので今週は休めません。")},
                        };
                        // After a rest week (createType_ 3) the third talk, which refuses a second
                        // rest in a row, is always chosen.
                        if (ap_.player.createType_ == 3) {
                            // restCheck_ indexes the talk: 0 is the first refusal and 1 is
                            // acceptance. Step 3 raises it from 0 to 1, so a rest needs the option
                            // to be chosen twice.
                            restCheck_ = str.Length - 1;
                        }
                        refreshBackImgFlag_ = true;
                        dialog_ = CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.name,
                            str[restCheck_], "");
                        winExeNum_ = 3;
                    }
                    if (winFocus_[0] == 2) {
                        string[][] str = new string[][] {
                            new string[] {BririlinText.LT("終了？\nな、なにを言ってるんですか!?<page>もう一度考え直してください。")},
                            new string[] {BririlinText.LT("わかりました・・・\n<0>これにて終了となります。", comic.name_),
                                BririlinText.LT("残念です。")},
                        };
                        refreshBackImgFlag_ = true;
                        // serialEndCheck_ works the same way: index 0 is the refusal, and step 4
                        // raises it to 1 so that choosing the option again accepts the end.
                        dialog_ = CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.name,
                            str[serialEndCheck_], "");
                        winExeNum_ = 4;
                    }
                }
            } else if (winExeNum_ == 2) {
                if (dialog_.Process()) {
                    // createReturnState_ 0 means the create dialog was cancelled, so the menu
                    // comes back. Any value other than 0 or 1 keeps the finished dialog, and it is
                    // processed again on the next call.
                    if (dialog_.createReturnState_ == 0) {
                        winExeNum_ = 1;
                        dialog_ = null;
                        return false;
                    } else if (dialog_.createReturnState_ == 1) {
                        // Starting the chapter turns the last-chapter warning state 1 into 2, so
                        // the next hand-in ends the serial.
                        if (comic.serialState_ == 1) {
                            comic.serialState_ = 2;
                        }
                        ap_.player.createType_ = 2;
                        if (comic.serialNum_ == publisher.maxSerialNum_ - 3) {
                            ap_.ExeFixedEvent(38);
                        }

                        // Event 40 is started when the latest rank is 1, there is more than one
                        // entry, and the first recorded rank was not 1. It is queued on subEvent
                        // with the comic and publisher.
                        int lastRank = ((int[])comic.rankHistory.LastElement())[0];
                        if (lastRank == 1 && 1 < comic.rankHistory.Size()) {
                            int beforeRank = ((int[])comic.rankHistory.FirstElement())[0];
                            if (beforeRank != 1 && ap_.CheckExeEvent(40)) {
                                ap_.ExeFixedEvent(ap_.subEvent, 40, true, "", comic, publisher);
                            }
                        }
                        if (ap_.CheckExeEvent(83)) {
                            ap_.ExeFixedEvent(83);
                        }

                        // The chapter count and a deadline of 7 are set only after the events
                        // above, which have already been given the unchanged count.
                        comic.serialNum_ += 1;
                        publisher.deadLine_ = 7;
                        dialog_ = null;
                        return true;
                    }
                }
            } else if (winExeNum_ == 3) {
                if (dialog_.Process()) {
                    if (restCheck_ == 0) {
                        restCheck_++;
                        winExeNum_ = 1;
                    } else if (restCheck_ == 1) {
                        // Rest is accepted. createType_ 3 makes the next CreateNextSerial pay
                        // nothing and score the chapter as a rest week. The deadline is also reset
                        // to 7, as it is for a written chapter.
                        ap_.player.createType_ = 3;
                        comic.restCount_++;
                        publisher.deadLine_ = 7;
                        int lastRank = ((int[])comic.rankHistory.LastElement())[0];
                        if (lastRank == 1 && 1 < comic.rankHistory.Size()) {
                            int beforeRank = ((int[])comic.rankHistory.FirstElement())[0];
                            if (beforeRank != 1 && ap_.CheckExeEvent(40)) {
                                ap_.ExeFixedEvent(ap_.subEvent, 40, true, "", comic, publisher);
                            }
                        }
                        // nextRankDownFlag_ comes from CreateNextSerial, where it is set after
                        // three rank drops in a row.
                        if (nextRankDownFlag_ && ap_.CheckExeEvent(41)) {
                            ap_.ExeFixedEvent(41);
                        }
                        return true;
                    } else {
                        winExeNum_ = 1;
                    }
                    dialog_ = null;
                }
            } else if (winExeNum_ == 4) {
                if (dialog_.Process()) {
                    if (serialEndCheck_ == 0) {
                        serialEndCheck_++;
                        winExeNum_ = 1;
                    } else {
                        // The player ends the serial: the request is closed, the comic is marked
                        // state 13, publisher confidence drops by 2 and the publisher waits before
                        // visiting again. A confidence-change event is queued when the value went
                        // down.
                        ap_.player.requestState_[ap_.player.requestIndex_] = 0;
                        ap_.player.createType_ = 0;
                        comic.comicState_ = 13;
                        int beforeConfidence = publisher.confidence_;
                        publisher.confidence_ -= 2;
                        publisher.visitWait_ = 2;
                        ap_.player.serialIndex_ = int.MinValue;
                        if (beforeConfidence > publisher.confidence_) {
                            ap_.subEvent.AddElement(CreateConfidenceChange(-1, publisher, 2));
                        }
                        return true;
                    }
                    dialog_ = null;
                }
            }
            return false;
        }
    }
}
