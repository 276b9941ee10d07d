/*
 * Drives an outing as a frame-by-frame state machine keyed on winExeNum_, returning true only when
 * the outing is finished. State 0 resets the town characters and sets the number of effects from
 * the chosen GoOutData. State 1 picks the next effect, or handles an open dialog. State 2 plays
 * its slide-in animation. State 3 either loops back to state 1 or waits for a key to go home.
 * State 4 queues follow-up events. The goOut* fields carry the chosen effect, its point value and
 * the animation positions between calls.
 */
using java.util;
using bririlin.unity.surface;
using main;
using mySystem.ui;
using objects;
using script;
using system;

namespace resource
{
    /// <summary>
    /// キャンバスに表示するウィンドウ。<br>
    /// あくまでもイベントを処理するためのもので、表示するだけならキャンバスのメソッドを直接使って表示可能。<br>
    /// </summary>
    public partial class EventWindow
    {
        /// <summary>
        /// イベントのタッチポイント。
        /// ※互換性維持のためpublicで宣言しています。
        /// </summary>
        public struct sEvTouchPoint {
            public int id;//ID
            public int x;//左の座標
            public int y;//上の座標
            public int w;//横幅 
            public int h;//縦サイズ
            public int val;//取る値
            public TouchOption opt;//タッチ判定オプション
        }

        /// <summary>
        /// 外出処理。
        /// </summary>
        /// <param name="highSpeed"></param>
        /// <returns></returns>
        private bool ProGoOutHomeDebug(bool highSpeed) {
            // Setup runs once, when state 0 is entered without highSpeed; it moves straight to
            // state 1 on the same call.
            if (winExeNum_ == 0 && !highSpeed) {
                if (true) {
                    GoOutData gData = (GoOutData)goOutList_.ElementAt(winFocus_[0]);

                    // Every character's movement state is reset and the camera lock is cleared
                    // before the outing starts.
                    for (int i = 0; i < ap_.human_.Size(); i++) {
                        Human human = (Human)ap_.human_.ElementAt(i);
                        human.MoveStateInit();
                    }
                    ap_.curLockHumanIndex_ = int.MinValue;
                    ap_.cameraMode_ = 0;
                    //
                    ap_.player.actionState[2] = 0;
                    //
                    int costTime = gData.costTime_;
                    goOutHaveCarFlag_ = false;
                    // The effect count is the length of effectScr_; for example, 3 rows give
                    // goOutTime_ = 3, so state 1 runs three times before state 3 offers the way
                    // home.
                    goOutAllMinute_ = gData.effectScr_.Length;
                    goOutNowMinute_ = goOutAllMinute_;
                    //
                    goOutExeFlag_ = true;
                    goOutTime_ = goOutAllMinute_;
                    //
                    winExeNum_ = 1;

                    // debugGoOutCount picks which effect row is tried next, so it restarts from
                    // the first row on each outing.
                    debugGoOutCount = 0;
                }
            }
            else if (winExeNum_ == 1) {//ウィンド基本画面
                // While a dialog is open, state 1 only advances that dialog and returns false,
                // without picking an effect.
                if (dialog_ != null) {
                    if (dialog_.Process()) {
                        // The first button ends the outing at once: goOutTime_ = 0 and
                        // goOutExePoint_ = 0, so state 2 plays with the negative offset and state
                        // 3 then waits for the home key.
                        if (dialog_.dialogPushState == 0) {//はい
                            //
                            goOutTime_ = 0;
                            goOutExeEventFlag_ = true;
                            goOutExeFlag_ = true;
                            //
                            goOutAnimCount_.SetInterval(2);
                            goOutAnimPos_[0] = -16;
                            goOutAnimPos_[1] = - 32;
                            goOutAnimStep_ = 0;
                            goOutAnimCount_.Reset();
                            ap_.player.forwardClockFlag = false;
                            winFocus_[1] = 0;
                            goOutExePoint_ = 0;
                            //
                            winExeNum_ = 2;
                            dialog_ = null;
                            return false;
                        }
                        else {
                            dialog_ = null;
                        }
                    }
                    return false; 
                }
                // From here on, state 1 also runs when highSpeed is set, because its branch has no
                // highSpeed check.
                gc_.SetSoftLabel("", "", null, null);

                ap_.player.forwardClockFlag = true;

                goOutNowMinute_--;
                //
                goOutTime_--;
                if (goOutTime_ < 0) {
                    goOutTime_ = 0;
                }
                GoOutData gData = (GoOutData)(goOutList_.ElementAt(winFocus_[0]));
                int scrIndex = 0;
                int myLoopCount = 0;

                // Each pass tests the row at debugGoOutCount modulo the row count; the counter
                // only moves after a pick, so every try rolls again for the same row. The 300 cap
                // also counts skipped tries, so if nothing passes, scrIndex stays 0.
                while (true) {
                    myLoopCount++;
                    if (myLoopCount > 300) {// 300は適当な数字…
                        break;
                    }
                    int index = debugGoOutCount % gData.effectScr_.Length;
                    // Rows of type 3 or 4 are skipped when the stage or theme that column 4 points
                    // to has a createNum of 0.
                    if (gData.effectScr_[index][1] == 3 &&
                        ap_.comStage_[gData.effectScr_[index][4]].createNum == 0) {
                        continue;
                    }
                    if (gData.effectScr_[index][1] == 4 &&
                        ap_.comTheme_[gData.effectScr_[index][4]].createNum == 0) {
                        continue;
                        //createNumが0のものは当たらないようにする。
                    }
                    // Column 0 acts as a percent chance: with a value of 30, any roll up to 30
                    // picks this row.
                    if (CanvasEx.GetRandInt(gc_, 100) <= gData.effectScr_[index][0]) {
                        scrIndex = index;
                        break;
                    }
                }

                goOutExeStr_ = gData.effectName_[scrIndex];
                goOutExeType_ = gData.effectScr_[scrIndex][1];

                // Columns 2 and 3 give the range of the point value; column 4 is kept as the
                // target id only for types 3 and 4.
                goOutExePoint_ = AppData.Random(gData.effectScr_[scrIndex][2], gData.effectScr_[scrIndex][3]);
                if (goOutExeType_ == 3 ||
                   goOutExeType_ == 4) {
                    goOutExeTypeId_ = (gData.effectScr_[scrIndex][4]);
                }
                else {
                    goOutExeTypeId_ = (0);
                }
                // For type 0, a player holding at least 1000 money always gets a point value of 1,
                // whatever the roll gave.
                if (goOutExeType_ == 0 && ap_.player.haveMoney >= 1000) {//外食をした時の処理
                    goOutExePoint_ = 1;
                }
                //
                goOutExeEventFlag_ = true;
                goOutExeFlag_ = true;
                //            
                goOutAnimCount_.SetInterval(2);
                goOutAnimPos_[0] = -16;
                goOutAnimPos_[1] = -32;
                goOutAnimStep_ = 0;
                goOutAnimCount_.Reset();
                ap_.player.forwardClockFlag = false;
                winFocus_[1] = 0;
                //
                winExeNum_ = 2;
                debugGoOutCount++;
            }
            else if (winExeNum_ == 2 && !highSpeed) {
                // Step 0 is a short pause that lasts until the counter passes 6.
                if (goOutAnimStep_ == 0) {
                    goOutAnimCount_.BlinkCount();
                    if (goOutAnimCount_.GetPassCount() > 6) {
                        goOutAnimCount_.Reset();
                        goOutAnimStep_++;
                    }
                }
                // Step 1 slides every element of goOutAnimPos_ up by 2 and clamps it at 0. Since
                // all elements are then at most 0, a sum of 0 means all have arrived; -32 takes 16
                // frames.
                if (goOutAnimStep_ == 1) {
                    int flag = 0;
                    for (int i = 0; i < goOutAnimPos_.Length; i++) {
                        goOutAnimPos_[i] += 2;
                        if (goOutAnimPos_[i] > 0) {
                            goOutAnimPos_[i] = 0;
                        }
                        flag += goOutAnimPos_[i];
                    }
                    // The third position is set to +20 or -20 by the sign of the point value, so
                    // positive and non-positive results slide in from opposite sides.
                    if (flag == 0) {
                        if (goOutExePoint_ > 0) {
                            goOutAnimPos_[2] = 20;
                        }
                        else {
                            goOutAnimPos_[2] = -20;
                        }
                        goOutAnimStep_++;
                        //
                        goOutAnimCount_.SetInterval(2);
                        goOutAnimCount_.SetFlag(false);
                        goOutAnimWait_ = 5;
                    }
                }
                // Step 2 waits five frames plus a counter pass before the sound and the next step.
                if (goOutAnimStep_ == 2) {
                    goOutAnimWait_--;
                    if (goOutAnimWait_ < 0) {
                        goOutAnimCount_.BlinkCount();
                        if (goOutAnimCount_.GetPassCount() > 6) {
                            ap_.sndMana_.PlaySe(7);
                            goOutAnimCount_.Reset();
                            goOutAnimStep_++;
                        }
                    }
                }
                // Step 3 brings the third position back to 0 in steps of 2, which takes 10 frames
                // from ±20, and then holds for a short time.
                if (goOutAnimStep_ == 3) {
                    if (goOutAnimPos_[2] != 0) {
                        if (goOutAnimPos_[2] > 0) {
                            goOutAnimPos_[2] -= 2;
                            if (goOutAnimPos_[2] < 0) {
                                goOutAnimPos_[2] = 0;
                            }
                        }
                        else {
                            goOutAnimPos_[2] += 2;
                            if (goOutAnimPos_[2] > 0) {
                                goOutAnimPos_[2] = 0;
                            }
                        }
                    }
                    else {
                        goOutAnimCount_.Count();
                        int width;
                        // Stage and theme results (types 3 and 4) stay on screen longer: the
                        // counter must pass 5 rather than 2.
                        if (goOutExeType_ == 3 ||
                           goOutExeType_ == 4) {
                            width = 5;
                        }
                        else {
                            width = 2;
                        }
                        if (goOutAnimCount_.GetPassCount() > width) {
                            winExeNum_ = 3;
                        }
                    }
                }
            }
            else if (winExeNum_ == 3 && !highSpeed) {
                // With no effects left, the home label is shown and either key ends the outing by
                // returning true; otherwise the call keeps returning false.
                if (goOutTime_ <= 0) {
                    gc_.SetSoftLabel("", BririlinText.LT("帰宅"), null, null);
                    if (CanvasEx.GetKeyD(gc_, 4194304)) {
                        return true;
                    }
                    else if (CanvasEx.GetKeyD(gc_, 1048576)) {
                        return true;
                    }
                }
                else {
                    // Otherwise the event flag is cleared and control goes back to state 1 for the
                    // next effect.
                    goOutExeEventFlag_ = false;
                    gc_.SetSoftLabel("", "", null, null);
                    winExeNum_ = 1;
                }
            }
            else if (winExeNum_ == 4 && !highSpeed) {
                if (goOutExeFlag_) {
                    // Characters get staggered start delays of 0, 5, 10 and so on, so they do not
                    // all move on the same frame.
                    for (int i = 0; i < ap_.human_.Size(); i++) {
                        Human human = (Human)ap_.human_.ElementAt(i);
                        human.moveWait_ = i * 5;
                    }
                    //ここに追加イベント処理
                    Vector newChara = new Vector();
                    // Every event row across all outing data whose threshold in column 0 is at
                    // most that data's playNum adds its column 1 value. All of them are then
                    // queued together as a single find event.
                    for (int i = 0; i < ap_.goOutData_.Length; i++) {
                        GoOutData gData = ap_.goOutData_[i];
                        for (int j = 0; j < gData.eventScr_.Length; j++) {
                            int[] scripts = gData.eventScr_[j];
                            if (scripts.Length >= 2 &&
                                scripts[0] <= gData.playNum) {
                                newChara.AddElement(new int[] { scripts[1] });
                            }
                        }
                    }
                    if (newChara.Size() > 0) {
                        ap_.subEvent.AddElement(CreateNewFind(-1, newChara));
                    }
                }
                // Any slot with a positive goOutNewWait_ has its matching goOutFirstFlag_ set to
                // 1.
                for (int i = 0; i < goOutNewWait_.Length; i++) {
                    if (goOutNewWait_[i] > 0) {
                        ap_.goOutFirstFlag_[i] = 1;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
