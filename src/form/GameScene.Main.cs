/*
 * Runs one frame of the game scene. Pending event windows in subEvent come first: only the head
 * one is processed each frame, and the rest of the frame is skipped until the queue is empty. With
 * no pending events and proState_ 0, the frame handles the queued money bonus, music, cursor and
 * camera, menu keys, and the animation counters. It then advances game time one or more steps,
 * refreshes the net-ranking figures, and runs the meeting and reader productions. proState_ 1 runs
 * only ProQualityUp until that method returns true. mainErrLine_ is raised step by step so that a
 * caught exception logs how far the frame got.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
namespace form {
	public partial class GameScene : MyFormBase {
		/// <summary>
		/// Every exit path, including early returns and the catch path, returns GetMyNum(). An
		/// early return skips everything after it for this frame, including the time steps.
		/// </summary>
		public int Main (int count) {
			// Reset at the start of each frame so a logged "main err" value always refers to a
			// checkpoint reached in this call.
			this.mainErrLine_ = 0;
			try {
				// Debug-only key check that ensures at most one type-11 window sits in the event
				// queue at a time.
				if (main.AppData.DEBUG_INFO && mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1024)) {
					bool addDebugWindow = false;
					if (this.ap_.subEvent.Size() == 0) {
						addDebugWindow = true;
					} else {
						int debugWindowNum = 0;
						for (int ind = 0; ind < this.ap_.subEvent.Size(); ind++) {
							resource.EventWindow evt = (resource.EventWindow)this.ap_.subEvent.ElementAt(ind);
							if (evt.GetWindowType() == 11) {
								debugWindowNum++;
							}
						}
						addDebugWindow = debugWindowNum == 0;
					}
					if (addDebugWindow) {
						// The window is inserted at index 0, so it is processed ahead of any
						// window already queued.
						this.ap_.subEvent.InsertElementAt(resource.EventWindow.CreateDebugWindow(-1), 0);
					}
				}
				this.mainErrLine_ = 1;
				// Only the head of the queue is processed this frame. A window added later waits
				// until every window before it has finished.
				if (0 < this.ap_.subEvent.Size()) {
					resource.EventWindow evt = (resource.EventWindow)this.ap_.subEvent.ElementAt(0);
					// Process returning true means the window has finished. Its follow-up effects
					// are applied before it is removed from the queue.
					bool endFlag_ = evt.Process();
					if (endFlag_) {
						if (evt.problemNewWait_ != null) {
							for (int ind = 0; ind < evt.problemNewWait_.Length; ind++) {
								// Each positive entry in problemNewWait_ sets the
								// problemFirstFlag_ entry at the same index to 1. Entries that are
								// zero or negative leave the flag as it is.
								if (0 < evt.problemNewWait_[ind]) {
									this.ap_.problemFirstFlag_[ind] = 1;
								}
							}
						}
						// afterExeNum -1 means the window leaves proState_ unchanged. Any other
						// value becomes the next state, for example 1, which routes later frames
						// to ProQualityUp.
						if (evt.afterExeNum != -1) {
							this.proState_ = evt.afterExeNum;
						}
						this.refreshFlag_ = true;
						this.ap_.subEvent.RemoveElement(evt);
					}
				} else {
					// The pending bonus is credited only on frames with no event window queued,
					// and then cleared so it is added exactly once.
					if (main.AppData.DEBUG_INFO && 0L < this.ap_.eventAfterAddMoney_) {
						global::bririlin.unity.util.Log.Info("eventAfterAddMoney=" + this.ap_.eventAfterAddMoney_, null);
					}
					this.ap_.player.haveMoney += this.ap_.eventAfterAddMoney_;
					this.ap_.eventAfterAddMoney_ = 0;
					this.mainErrLine_ = 2;
					// While debugWalkPointMode is on, each frame only runs ProAdjustWalkPoint and
					// returns. The mode switches itself off when that method reports true.
					if (main.AppData.DEBUG_INFO && this.debugWalkPointMode) {
						if (this.ProAdjustWalkPoint()) {
							this.debugWalkPointMode = false;
						}
						return this.GetMyNum();
					} else if (main.AppData.DEBUG_INFO && mySystem.ui.CanvasEx.GetKeyD(this.gc_, 64)) {
						if (this.debugWalkPointMode) {
							this.debugWalkPointMode = false;
						} else {
							this.debugWalkPointMode = true;
						}
					}
					this.mainErrLine_ = 3;
					if (this.proState_ == 0) {
						this.mainErrLine_ = 4;
						// requestIndex_ equal to int.MinValue means there is no current request.
						// BGM 1 plays only when the current request's state is 2; every other case
						// plays BGM 2.
						if (this.ap_.player.requestIndex_ != int.MinValue && this.ap_.player.requestState_[this.ap_.player.requestIndex_] != 0) {
							if (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 2) {
								this.ap_.sndMana_.PlayBgm(1, true);
							} else {
								this.ap_.sndMana_.PlayBgm(2, true);
							}
						} else {
							this.ap_.sndMana_.PlayBgm(2, true);
						}
						this.mainErrLine_ = 5;
						// addRoomFlag_ is set to 1 before the fixed event fires, so the event runs
						// once per publisher. The event number is offset by stateList[18], for
						// example 24 + 3 = 27.
						if (this.ap_.player.stateList[11] == 2 && (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3)) {
							script.Publisher publish = this.ap_.publishData_[this.ap_.player.myRoad_][this.ap_.player.requestIndex_];
							resource.Comic comic = this.ap_.GetComic(this.ap_.player.serialIndex_);
							if (publish.addRoomFlag_ == 0) {
								publish.addRoomFlag_ = 1;
								this.ap_.ExeFixedEvent(this.ap_.subEvent, 24 + this.ap_.player.stateList[18], true, string.Empty, comic, publish);
							}
						}
						this.mainErrLine_ = 6;
						int moonTime = this.ap_.player.stateList[5];
						// When stateList[5] is 0 to 5 or 18 and above, the position eases toward
						// 110592 by one sixth of the gap. Otherwise it eases toward -204800 by one
						// twelfth.
						if (0 <= moonTime && moonTime <= 5 || 18 <= moonTime) {
							int upVal = 110592 - this.moonPos_.y;
							// Integer division truncates toward zero, so the snap happens once the
							// gap is under 4096 either way. For example, a gap of 4095 snaps,
							// while 4096 moves by 4096/6 = 682. From y = 0, the first step is
							// 110592/6 = 18432.
							if (global::java.lang.JMath.Abs((upVal / 4096)) < 1) {
								this.moonPos_.y = 110592;
							} else {
								this.moonPos_.y += upVal / 6;
							}
						} else {
							int downVal = (-204800) - this.moonPos_.y;
							if (global::java.lang.JMath.Abs((downVal / 4096)) < 1) {
								this.moonPos_.y = -204800;
							} else {
								this.moonPos_.y += downVal / 12;
							}
						}
						this.mainErrLine_ = 7;
						// A change of stateList[4] or stateList[3] restarts the clock animation
						// counter. Only a change of stateList[3] also starts the month animation.
						if (this.oldDate_ != this.ap_.player.stateList[4]) {
							this.oldDate_ = this.ap_.player.stateList[4];
							this.clockMoveCount_.Reset();
						}
						if (this.oldMonth_ != this.ap_.player.stateList[3]) {
							this.oldMonth_ = this.ap_.player.stateList[3];
							this.clockMoveCount_.Reset();
							this.monthMoveFlag_ = true;
						}
						// monthMoveFlag_ stays on until the counter has run at least TJump.Length
						// passes.
						if (this.monthMoveFlag_ && TJump.Length <= this.clockMoveCount_.GetPassCount()) {
							this.monthMoveFlag_ = false;
						}
						this.clockMoveCount_.Count();
						this.mainErrLine_ = 8;
						this.mainErrLine_ = 9;
						// Both selections are cleared and rebuilt every frame. When several
						// objects hit the cursor, the last one in the list wins.
						this.selectObject_ = null;
						this.selectDesk_ = null;
						java.util.Vector allObj = this.ap_.GetRoomAllObj();
						for (int ind = 0; ind < allObj.Size(); ind++) {
							objects.RoomObject obj = (objects.RoomObject)allObj.ElementAt(ind);
							// defType 2 and 4 objects can become selectObject_, and defType 0
							// objects can become selectDesk_. Other types are never selected here.
							if (obj.defType == 2 || obj.defType == 4) {
								if (obj.HitCheck((this.ap_.mainCurPos_.x / 4096), (this.ap_.mainCurPos_.y / 4096))) {
									this.selectObject_ = obj;
								}
							} else if (obj.defType == 0) {
								if (obj.HitCheck((this.ap_.mainCurPos_.x / 4096), (this.ap_.mainCurPos_.y / 4096))) {
									this.selectDesk_ = obj;
								}
							}
						}
						this.mainErrLine_ = 10;
						// Input, menus, cursor and camera handling run only when no work window is
						// open.
						if (this.ap_.workWindow_ == null) {
							// The sale-animation countdown decreases by one per frame and is held
							// at 0 instead of going negative.
							this.ap_.player.maxSaleUpdataAnimCount_--;
							if (this.ap_.player.maxSaleUpdataAnimCount_ < 0) {
								this.ap_.player.maxSaleUpdataAnimCount_ = 0;
							}
							this.ap_.player.actionState[2] = 1;
							this.gc_.SetSoftLabel(LT("ｾｰﾌﾞ"), LT("ﾒﾆｭｰ"), null, null);
							// The menu list is rebuilt on every open. The assistant entry is added
							// only if some room cell has attribute_ 4, and the entries keep this
							// order.
							if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304)) {
								java.util.Vector list = new java.util.Vector();
								list.AddElement(resource.EventWindow.menuCreate);
								list.AddElement(resource.EventWindow.menuGoingOut);
								list.AddElement(resource.EventWindow.menuProblem);
								global::System.Boolean assistant = false;
								for (int ind = 0; ind < this.ap_.room_.Length; ind++) {
									for (int ind2 = 0; ind2 < this.ap_.room_[ind].Length; ind2++) {
										if (this.ap_.room_[ind][ind2].attribute_ == 4) {
											assistant = true;
										}
									}
								}
								if (assistant) {
									list.AddElement(resource.EventWindow.menuAssistant);
								}
								list.AddElement(resource.EventWindow.menuInfo);
								list.AddElement(resource.EventWindow.menuSystem);
								this.ap_.subEvent.AddElement(resource.EventWindow.CreateMainMenu(-1, list));
								// Returning right after queuing the menu skips the rest of this
								// frame, so the menu starts processing on the next call.
								return this.GetMyNum();
							} else if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 2097152)) {
								this.ap_.subEvent.AddElement(resource.EventWindow.CreateSystemMenuWindow(-1, 0));
								return this.GetMyNum();
							} else {
								this.mainErrLine_ = 11;
								// The arrow blink counter wraps at 40, so it
								// stays in the range 0 to 39.
								this.arrowMoveCount2_ = (this.arrowMoveCount2_ + 1) % 40;
								bool cursorMoveFlag = this.CursorPro();
								// When stateList[11] is 0, cursor movement is ignored for camera
								// purposes. The code then takes the branch that keeps following a
								// selected or locked human.
								if (this.ap_.player.stateList[11] == 0) {
									cursorMoveFlag = false;
								}
								if (cursorMoveFlag) {
									// A moving cursor releases any camera lock. A human is
									// re-locked only if it is hit while actionState[3] and
									// actionState[2] are both 1, its actionState is not 4, and its
									// moveWait_ is 0 or less.
									this.ap_.cameraMode_ = 0;
									this.ap_.subCurPos_.SetPos(int.MinValue, int.MinValue);
									this.ap_.curLockHumanIndex_ = int.MinValue;
									for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
										objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
										if (this.ap_.player.actionState[3] == 1 && this.ap_.player.actionState[2] == 1 && human.actionState != 4 && human.moveWait_ <= 0 && human.HitCheck((this.ap_.mainCurPos_.x / 4096), (this.ap_.mainCurPos_.y / 4096))) {
											this.ap_.subCurPos_.Copy(human.GetPos());
											this.ap_.curLockHumanIndex_ = ind;
										}
									}
								} else {
									// In free camera mode, a human under the cursor becomes the
									// lock target. If none is hit, subCurPos_ keeps following the
									// previously locked human, if there is one.
									if (this.ap_.cameraMode_ == 0) {
										int selectNum = int.MinValue;
										for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
											objects.Human selectHuman = (objects.Human)this.ap_.human_.ElementAt(ind);
											if (selectHuman.moveWait_ <= 0 && selectHuman.HitCheck((this.ap_.mainCurPos_.x / 4096), (this.ap_.mainCurPos_.y / 4096))) {
												this.ap_.subCurPos_.Copy(selectHuman.GetPos());
												selectNum = ind;
											}
										}
										if (selectNum != int.MinValue) {
											this.ap_.curLockHumanIndex_ = selectNum;
											objects.Human human = (objects.Human)this.ap_.human_.ElementAt(selectNum);
											this.ap_.subCurPos_.Copy(human.GetPos());
										} else {
											if (this.ap_.curLockHumanIndex_ != int.MinValue) {
												objects.Human human = (objects.Human)this.ap_.human_.ElementAt(this.ap_.curLockHumanIndex_);
												this.ap_.subCurPos_.Copy(human.GetPos());
											}
										}
									}
									// In follow mode, both cursors are pulled to the locked human,
									// so the main cursor tracks it every frame.
									if (this.ap_.cameraMode_ == 1) {
										objects.Human human = (objects.Human)this.ap_.human_.ElementAt(this.ap_.curLockHumanIndex_);
										this.ap_.subCurPos_.Copy(human.GetPos());
										this.ap_.mainCurPos_.Copy(this.ap_.subCurPos_);
									}
								}
								this.mainErrLine_ = 12;
								if (this.ap_.player.stateList[11] != 0 && mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1)) {
									this.ap_.cameraMode_ = 1;
									// The key cycles the lock through the humans. Starting from
									// int.MinValue, (int.MinValue + 1) % 3 is -1, and the clamp
									// turns that into 0.
									this.ap_.curLockHumanIndex_ = (this.ap_.curLockHumanIndex_ + 1) % this.ap_.human_.Size();
									if (this.ap_.curLockHumanIndex_ < 0) {
										this.ap_.curLockHumanIndex_ = 0;
									}
								}
								this.mainErrLine_ = 13;
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 33554432)) {
									this.ap_.subEvent.AddElement(resource.EventWindow.CreateChangeRhythm(-1));
								}
								// This menu opens only when actionState[1] is 1 and createType_ is
								// neither 2 nor 3. GetMenuWindow may return null, in which case
								// nothing is queued.
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 67108864) && this.ap_.player.actionState[1] == 1 && this.ap_.player.createType_ != 2 && this.ap_.player.createType_ != 3) {
									resource.EventWindow menu = resource.EventWindow.GetMenuWindow(0);
									if (menu != null) {
										this.ap_.subEvent.AddElement(menu);
									}
								}
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 134217728) && this.selectDesk_ != null) {
									this.ap_.curLockHumanIndex_ = int.MinValue;
									// A desk with deskRegistNum_ int.MaxValue locks onto human 0.
									// Otherwise it locks onto the last human whose assistantID_
									// matches the desk.
									if (this.selectDesk_.deskRegistNum_ == int.MaxValue) {
										this.ap_.curLockHumanIndex_ = 0;
									} else {
										for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
											objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
											if (human.assistantID_ == this.selectDesk_.deskRegistNum_) {
												this.ap_.curLockHumanIndex_ = ind;
											}
										}
									}
									// A successful lock switches to follow mode. Finding no match
									// falls back to free mode, and an existing follow lock stays
									// in follow mode.
									if (this.ap_.curLockHumanIndex_ != int.MinValue && this.ap_.cameraMode_ == 0) {
										this.ap_.cameraMode_ = 1;
									} else if (this.ap_.curLockHumanIndex_ == int.MinValue) {
										this.ap_.cameraMode_ = 0;
									}
								}
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 268435456)) {
									objects.Human playerHuman = this.ap_.GetPlayerHuman();
									// The player human is put to sleep, and every human with def
									// type 1 is told to rest.
									if (!playerHuman.GetSleepDown()) {
										playerHuman.SetSleepDown(true);
									}
									for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
										objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
										if (human.GetDefType() == 1) {
											human.SetRestDown(true);
										}
									}
								}
								// The delivery window is inserted at the head of the queue, ahead
								// of any queued window, but only if CheckDeliveryOK allows it.
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 536870912) && this.CheckDeliveryOK()) {
									this.ap_.subEvent.InsertElementAt(resource.EventWindow.CreateDelivery(-1), 0);
									return this.GetMyNum();
								} else if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1073741824)) {
									// The award race window opens only for createType_ 2 or 3. Any
									// other type falls through to the rest of the frame.
									if (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3) {
										script.Publisher publish = this.ap_.publishData_[this.ap_.player.myRoad_][this.ap_.player.requestIndex_];
										resource.Comic comic = this.ap_.GetComic(this.ap_.player.serialIndex_);
										this.ap_.subEvent.InsertElementAt(resource.EventWindow.CreateAwardRace(-1, publish, comic), 0);
										return this.GetMyNum();
									}
								}
								if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576)) {
									// A non-negative touchSelectValue_ holds a touched main-menu
									// entry. The menu is built and queued, and the entry is
									// applied at once. If MainMenuDecide returns true, the menu is
									// removed again. The value is then reset to -1 so the touch
									// acts only once.
									if (0 <= this.touchSelectValue_) {
										java.util.Vector list = new java.util.Vector();
										list.AddElement(resource.EventWindow.menuCreate);
										list.AddElement(resource.EventWindow.menuGoingOut);
										list.AddElement(resource.EventWindow.menuProblem);
										global::System.Boolean assistant = false;
										for (int ind = 0; ind < this.ap_.room_.Length; ind++) {
											for (int ind2 = 0; ind2 < this.ap_.room_[ind].Length; ind2++) {
												if (this.ap_.room_[ind][ind2].attribute_ == 4) {
													assistant = true;
												}
											}
										}
										if (assistant) {
											list.AddElement(resource.EventWindow.menuAssistant);
										}
										list.AddElement(resource.EventWindow.menuInfo);
										list.AddElement(resource.EventWindow.menuSystem);
										resource.EventWindow menuEvent = resource.EventWindow.CreateMainMenu(-1, list);
										this.ap_.subEvent.AddElement(menuEvent);
										if (menuEvent.MainMenuDecide(this.touchSelectValue_)) {
											this.ap_.subEvent.Remove(menuEvent);
										}
										this.touchSelectValue_ = -1;
										return this.GetMyNum();
									} else if (this.ap_.player.stateList[11] != 0) {
										// While following a locked human, a touch ends the frame.
										// A defType 0 human does nothing, and any other locked
										// human offers dismissal only if the cursor is on it.
										if (this.ap_.curLockHumanIndex_ != int.MinValue && this.ap_.cameraMode_ == 1) {
											objects.Human lockHuman = (objects.Human)this.ap_.human_.ElementAt(this.ap_.curLockHumanIndex_);
											if (lockHuman.GetDefType() == 0) {
												return this.GetMyNum();
											}
											if (lockHuman.HitCheck((this.ap_.mainCurPos_.x / 4096), (this.ap_.mainCurPos_.y / 4096))) {
												this.ap_.subEvent.AddElement(resource.EventWindow.CreateDismissAssistant(-1, lockHuman.assistantID_));
											}
											return this.GetMyNum();
										}
										if (this.selectObject_ != null) {
											// Fixed event 55 is run whenever CheckExeEvent allows
											// it, before the command window for the selected
											// object opens.
											if (this.ap_.CheckExeEvent(55)) {
												this.ap_.ExeFixedEvent(55);
											}
											if (this.selectObject_.defType == 2) {
												this.ap_.subEvent.AddElement(resource.EventWindow.CreateSelectCommand(-1, 1, null, this.selectObject_));
												return this.GetMyNum();
											} else if (this.selectObject_.defType == 4) {
												this.ap_.subEvent.AddElement(resource.EventWindow.CreateSelectCommand(-1, 2, null, this.selectObject_));
												return this.GetMyNum();
											}
										}
									}
								} else {
									bool camMove = false;
									// With no touch this frame, the camera is centred on
									// subCurPos_ in follow mode, or on mainCurPos_ in free mode
									// when forcusCameraFlag_ is set.
									if (this.ap_.cameraMode_ == 1) {
										this.curLockHumanTime_++;
										camMove = mySystem.ui.GraphicsEx.CenterCamera(this.ap_.mainCamera_, this.ap_.subCurPos_, 240, 240, 1000, 10);
									} else {
										this.curLockHumanTime_ = 0;
										// After 100 frames the count keeps climbing without
										// calling CenterCamera, because camMove is forced true.
										// Any cursor movement or still camera resets it to 0.
										if (this.cursorInvisibleCount_ < 100) {
											if (this.forcusCameraFlag_) {
												camMove = mySystem.ui.GraphicsEx.CenterCamera(this.ap_.mainCamera_, this.ap_.mainCurPos_, 240, 240, 200, 1);
											}
										} else {
											camMove = true;
										}
									}
									if (camMove && !cursorMoveFlag) {
										this.cursorInvisibleCount_++;
									} else {
										this.cursorInvisibleCount_ = 0;
									}
									if (this.touchDragCamera_) {
										// A touch drag pins the counter at 999, which keeps it
										// above the 100 threshold.
										this.cursorInvisibleCount_ = 999;
									}
								}
								this.mainErrLine_ = 14;
								this.mainErrLine_ = 15;
								// As with subEvent, only the first pop-up message is processed
								// each frame, and it is removed once it reports it has finished.
								if (0 < this.ap_.popUpMessasge.Size()) {
									resource.EventWindow popUpEvent = (resource.EventWindow)this.ap_.popUpMessasge.ElementAt(0);
									if (popUpEvent.Process()) {
										this.ap_.popUpMessasge.RemoveElement(popUpEvent);
									}
								}
								this.mainErrLine_ = 16;
								// The list is walked backwards so removing a finished icon does
								// not shift the indices still to be visited.
								for (int ind = this.ap_.moveIcon_.Size() - 1; 0 <= ind; ind--) {
									objects.ObjectBase obj = (objects.ObjectBase)this.ap_.moveIcon_.ElementAt(ind);
									if (obj.Process()) {
										this.ap_.moveIcon_.RemoveElement(obj);
									}
								}
								this.mainErrLine_ = 17;
								// While actionState[3] is 0, x moves 3 per frame and wraps from
								// 290 or more back to -60. The animation counter cycles through 0
								// to 5.
								if (this.ap_.player.actionState[3] == 0) {
									this.rescueCarPos_x_ += 3;
									if (290 <= this.rescueCarPos_x_) {
										this.rescueCarPos_x_ = -60;
									}
									this.rescueCarAnimeCount_++;
									if (5 < this.rescueCarAnimeCount_) {
										this.rescueCarAnimeCount_ = 0;
									}
								}
								this.mainErrLine_ = 18;
								java.util.Vector itemVec = this.ap_.GetRoomAllObj();
								for (int ind = 0; ind < itemVec.Size(); ind++) {
									objects.RoomObject obj = (objects.RoomObject)itemVec.ElementAt(ind);
									if (obj.item_ != null) {
										obj.item_.Process();
									}
								}
								this.mainErrLine_ = 19;
								this.mainErrLine_ = 20;
								// lifeRhythmCount_ counts consecutive frames in which
								// actionState[1] is 0, stateList[9] is 0 or 2, and the player's
								// animState_ is 8 to 11. Any other frame resets it to 0.
								if (this.ap_.player.actionState[1] == 0) {
									if (this.ap_.player.stateList[9] == 0 || this.ap_.player.stateList[9] == 2) {
										objects.Human playerHuman = this.ap_.GetPlayerHuman();
										if (playerHuman.animState_ == 8 || playerHuman.animState_ == 9 || playerHuman.animState_ == 10 || playerHuman.animState_ == 11) {
											this.lifeRhythmCount_++;
										} else {
											this.lifeRhythmCount_ = 0;
										}
									} else {
										this.lifeRhythmCount_ = 0;
									}
								} else {
									this.lifeRhythmCount_ = 0;
								}
								this.mainErrLine_ = 21;
								// Runs only while stateList[14] is 0. Index 0 is skipped when
								// counting def type 1 humans. If at least one exists and none has
								// assiMode_ set, the flag is raised so this happens once.
								if (this.ap_.player.actionState[1] == 0 && this.ap_.player.stateList[14] == 0) {
									bool assiOn = false;
									int number = 0;
									for (int ind = 1; ind < this.ap_.human_.Size(); ind++) {
										objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
										if (human.GetDefType() == 1) {
											number++;
											if (human.assiMode_ != 0) {
												assiOn = true;
											}
										}
									}
									if (!assiOn && number != 0) {
										this.ap_.player.stateList[14] = 1;
										if (1 < this.ap_.human_.Size()) {
											objects.Human selectHuman = null;
											// Random indices are drawn until one is not 0, so
											// human 0 is never picked. The chosen human gets
											// assiMode_ 1.
											while (selectHuman == null) {
												int selectNum = mySystem.ui.CanvasEx.GetRandInt(this.gc_, this.ap_.human_.Size());
												if (selectNum != 0) {
													selectHuman = (objects.Human)this.ap_.human_.ElementAt(selectNum);
												}
											}
											selectHuman.assiMode_ = 1;
										}
									}
								}
								this.mainErrLine_ = 22;
							}
						}
						// forwardNum is the number of time steps simulated this frame. It is 1
						// normally, 2 when systemSettingInfo_[0] is 1, and 6 while the debug fast
						// key is held.
						int forwardNum = 1;
						if (this.ap_.systemSettingInfo_[0] == 1) {
							forwardNum = 2;
						}
						if (bririlin.common.cfg.Config.DEBUG_FAST) {
							if (this.canvas_.CheckKeyState(16)) {
								forwardNum = 6;
							}
						}
						if (bririlin.common.cfg.Config.DEBUG) {
							if (this.canvas_.CheckKeyState(2)) {
								this.SetScale(this.ap_.scale_ + 1);
							}
							if (this.canvas_.CheckKeyState(8)) {
								this.SetScale(this.ap_.scale_ - 1);
							}
						}
						for (int i = 0; i < forwardNum; i++) {
							// The per-step flags are cleared at the start of each step, so they
							// describe only the step just run.
							this.ap_.player.forwardMinuteFlag_ = false;
							this.ap_.player.forwardHourFlag_ = false;
							this.ap_.player.forwardMinuteFlag2_ = false;
							int offsetHour = 1;
							bool firstResetFlag = false;
							this.mainErrLine_ = 23;
							if (this.ap_.workWindow_ != null) {
								// TimeHourWidth is 4 while a work window is open and 10 otherwise.
								// It drops to 4 during sleep time, and to 3 under debug flag 26
								// when actionState[1] is 0.
								resource.Player.TimeHourWidth = 4;
								if (this.ap_.player.actionState[2] == 0) {
									this.mainErrLine_ = 24;
									this.mainErrLine_ = 26;
								}
								this.mainErrLine_ = 27;
								if (this.ap_.workWindow_.GetWindowType() == resource.EventWindow.TYPE_GO_OUT_HOME) {
									this.mainErrLine_ = 28;
									// A go-out window is processed once when actionState[3] is 0,
									// then closed, and the clock is allowed to run again.
									if (this.ap_.player.actionState[3] == 0) {
										this.ap_.workWindow_.Process();
										this.ap_.workWindow_ = null;
										this.mainErrLine_ = 29;
										this.ap_.player.forwardClockFlag = true;
									}
									this.mainErrLine_ = 30;
								}
							} else {
								this.mainErrLine_ = 31;
								resource.Player.TimeHourWidth = 10;
								if (this.ap_.player.CheckSleepTime()) {
									resource.Player.TimeHourWidth = 4;
									firstResetFlag = true;
								}
								if (main.AppData.DEBUG_INFO) {
									if (main.AppData.GetDebugFlag(26) && this.ap_.player.actionState[1] == 0) {
										resource.Player.TimeHourWidth = 3;
									}
								}
								this.mainErrLine_ = 32;
							}
							// Comic parameter objects and the comics in state 1 or 12 are updated
							// only when no work window is open. The comics are additionally
							// limited to actionState[1] being 0.
							if (this.ap_.workWindow_ == null) {
								for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
									objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
									if (human.comicAddParamObj_ != null) {
										if (human.comicAddParamObj_.Process()) {
											human.comicAddParamObj_ = null;
										}
									}
								}
								if (this.ap_.player.actionState[1] == 0) {
									for (int ind = 0; ind < this.ap_.comicList_.Size(); ind++) {
										resource.Comic comic = (resource.Comic)this.ap_.comicList_.ElementAt(ind);
										if (comic.comicState_ == 1 || comic.comicState_ == 12) {
											comic.ParamPro();
										}
									}
								}
							}
							if (this.ap_.player.forwardClockFlag) {
								this.mainErrLine_ = 33;
								global::System.Boolean playerMove = false;
								// playerMove takes the MoveProcess result of the defType 0 human,
								// so the clock waits while that human is moving.
								for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
									objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
									this.mainErrLine_ = 34;
									human.FrmProcess();
									this.mainErrLine_ = 35;
									if (human.GetDefType() == 0) {
										playerMove = human.MoveProcess();
									} else {
										human.MoveProcess();
									}
								}
								this.mainErrLine_ = 36;
								java.util.Vector itemVec = this.ap_.GetRoomAllObj();
								for (int ind = 0; ind < itemVec.Size(); ind++) {
									objects.RoomObject obj = (objects.RoomObject)itemVec.ElementAt(ind);
									obj.Process();
								}
								this.mainErrLine_ = 37;
								global::System.Boolean allGot = true;
								if (this.ap_.workWindow_ == null && this.ap_.player.actionState[1] == 0) {
									resource.Comic workComic = null;
									for (int ind = 0; ind < this.ap_.comicList_.Size(); ind++) {
										resource.Comic comic = (resource.Comic)this.ap_.comicList_.ElementAt(ind);
										if (comic.comicState_ == 1 || comic.comicState_ == 12) {
											workComic = comic;
										}
									}
									if (workComic != null) {
										// Progress is a whole-number percentage. For example, 7 *
										// 100 / 7 = 100, and only at 100 or more does any human
										// with a pending parameter object hold the clock back.
										int tmpNow = workComic.createNowPeriod_;
										int tmpStep = workComic.createEndPeriod_;
										int tmpPer = tmpNow * 100 / tmpStep;
										if (100 <= tmpPer) {
											for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
												objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
												if (human.comicAddParamObj_ != null) {
													allGot = false;
												}
											}
										}
									}
								}
								this.mainErrLine_ = 38;
								if (!playerMove) {
									// The clock advances only when the player is not moving,
									// nothing is pending, and Player.ForwardClock agrees. A true
									// result from ForwardClockProcess(i) ends the frame.
									if (allGot && this.ap_.player.ForwardClock()) {
										this.mainErrLine_ = 39;
										objects.Human playerHuman = this.ap_.GetPlayerHuman();
										playerHuman.ForwardClockProcess();
										if (this.ForwardClockProcess(i)) {
											return this.GetMyNum();
										}
										this.mainErrLine_ = 40;
									}
								}
								this.mainErrLine_ = 41;
								// def type 1 humans get their clock step after the player's, and
								// only when no work window is open.
								if (this.ap_.workWindow_ == null) {
									for (int ind = 0; ind < this.ap_.human_.Size(); ind++) {
										objects.Human human = (objects.Human)this.ap_.human_.ElementAt(ind);
										if (human.GetDefType() == 1) {
											human.ForwardClockProcess();
										}
									}
								}
								this.mainErrLine_ = 42;
							}
							this.mainErrLine_ = 43;
							// The window's Process receives true only on the second step.
							// Finishing the window closes it and lets the clock run.
							if (this.ap_.workWindow_ != null && this.ap_.workWindow_.Process(i == 1)) {
								this.ap_.workWindow_ = null;
								this.ap_.player.forwardClockFlag = true;
							}
						}
						this.mainErrLine_ = 44;
						// maxMoney_ and maxHaveMoney_ are high-water marks and never decrease
						// here. maxSaleNum_ is the largest comicSaleAllNum_ among the comics.
						if (this.ap_.player.netRank_.maxMoney_ < this.ap_.player.haveMoney) {
							this.ap_.player.netRank_.maxMoney_ = this.ap_.player.haveMoney;
						}
						if (0 < this.ap_.comicList_.Size()) {
							for (int ind = 0; ind < this.ap_.comicList_.Size(); ind++) {
								resource.Comic comic = (resource.Comic)this.ap_.comicList_.ElementAt(ind);
								if (this.ap_.player.netRank_.maxSaleNum_ < comic.comicSaleAllNum_) {
									this.ap_.player.netRank_.maxSaleNum_ = comic.comicSaleAllNum_;
								}
							}
						}
						this.ap_.player.netRank_.comicRank_ = this.ap_.player.comicRank_;
						int openPlanNum = 0;
						for (int ind = 0; ind < this.ap_.player.openPlan_.Length; ind++) {
							// Index 0 is never counted. An entry counts when openPlan_ is 0 and
							// its plan attribute_ is 0.
							if (ind != 0 && this.ap_.player.openPlan_[ind] == 0 && this.ap_.planData_[ind].attribute_ == 0) {
								openPlanNum++;
							}
						}
						this.ap_.player.netRank_.openPlanNum_ = openPlanNum;
						if (0 < this.ap_.comicList_.Size()) {
							// createComicNum_ is taken from the last comic's createID_, or 0 when
							// the list is empty.
							resource.Comic comic = (resource.Comic)this.ap_.comicList_.LastElement();
							this.ap_.player.netRank_.createComicNum_ = comic.createID_;
						} else {
							this.ap_.player.netRank_.createComicNum_ = 0;
						}
						int setCount = 0;
						// winningBonus_ is the number of openTrophy_ entries equal to 0.
						for (int ind = 0; ind < this.ap_.player.openTrophy_.Length; ind++) {
							if (this.ap_.player.openTrophy_[ind] == 0) {
								setCount++;
							}
						}
						this.ap_.player.netRank_.winningBonus_ = setCount;
						if (this.ap_.player.maxHaveMoney_ < this.ap_.player.haveMoney) {
							this.ap_.player.maxHaveMoney_ = this.ap_.player.haveMoney;
						}
						this.mainErrLine_ = 45;
						// The first comic in state 2, 19 or 9 sets the meeting counter to 2 and
						// cancels the reader. The decrement below leaves it at 1 after ProMeeting
						// runs. With no such comic it stays at -1.
						this.meetingProduction_ = -1;
						for (int ind = 0; ind < this.ap_.comicList_.Size(); ind++) {
							resource.Comic comic = (resource.Comic)this.ap_.comicList_.ElementAt(ind);
							if (comic.comicState_ == 2 || comic.comicState_ == 19 || comic.comicState_ == 9) {
								this.meetingProduction_ = 2;
								this.meetingProductionType_ = ind;
								this.readingProduction_ = -1;
								break;
							}
						}
						if (0 <= this.meetingProduction_) {
							this.meetingProduction_--;
							this.ProMeeting();
						}
						// readingProduction_ counts down one per frame, with ProReader called each
						// time, until it goes negative.
						if (0 <= this.readingProduction_) {
							this.readingProduction_--;
							this.ProReader();
						}
						this.mainErrLine_ = 46;
					} else if (this.proState_ == 1) {
						// ProQualityUp runs every frame until it returns true, which returns the
						// scene to state 0.
						if (this.ProQualityUp()) {
							this.proState_ = 0;
						}
					}
				}
			} catch (System.Exception e) {
				// Exceptions are logged with the last checkpoint reached and then swallowed, so
				// the frame still returns GetMyNum().
				global::bririlin.unity.util.Log.Info("main err=" + this.mainErrLine_, null);
				global::bririlin.unity.util.Log.Info(e);
			}
			return this.GetMyNum();
		}
	}
}
