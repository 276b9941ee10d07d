/*
 * Implements three EventWindow modes, each as a create, process and draw triple: a debug viewer
 * for Human animation frames, a big event screen that animates comic sales or movie attendance
 * with a crowd of mini humans, and a room object selection window. Each Create method builds the
 * window and seeds its fields. The Pro method runs once per frame, reads keys through CanvasEx on
 * gc_, updates those fields and returns true when the window should close. The Draw method renders
 * what the fields hold. In the big event, bigEventHumans_ is shared: Pro spawns, advances and
 * removes guests, and Draw depth-sorts and paints them. winExeNum_ selects sub-phases in both the
 * sales and the selection flows.
 */
namespace resource
{
	public partial class EventWindow
	{
		//---------------------------------------------------------

		public static EventWindow CreateDebugHumanAnime() {
			// Stays null unless DEBUG_INFO is set, so outside debug builds the caller gets no
			// window at all.
			EventWindow ret = null;
			if(main.AppData.DEBUG_INFO) {
				ret = new EventWindow(TYPE_DEBUG_HUMAN_ANIME, -1, 0);
				// Creates one counter per entry of Human.animList. The entry index decides the
				// constructor argument: entries 1, 3, 5 and 7 get 3 and every other entry gets 2.
				ret.debugHumanAnime_ = new mySystem.lib.counter.Counter[objects.Human.animList.Length];
				for(int i = 0; i < ret.debugHumanAnime_.Length; i++) {
					switch(i) {
					case 1:
					case 3:
					case 5:
					case 7:
						ret.debugHumanAnime_[i] = new mySystem.lib.counter.Counter(3);
						break;
					default:
						ret.debugHumanAnime_[i] = new mySystem.lib.counter.Counter(2);
						break;
					}
				}
				ret.debugHumanAnimeScroll_ = new mySystem.lib.geom.Vector2D();
			}
			return ret;
		}

		/// <summary>
		/// Per-frame step of the debug viewer. It returns true only on key 2048 to close, and false
		/// otherwise. Focus 0 edits the head image ID and focus 1 edits the body image ID. Each ID
		/// wraps within its image manager's count, so it always stays a valid index.
		/// </summary>
		private bool ProDebugHumanAnime() {
			if(main.AppData.DEBUG_INFO) {
				if(mySystem.ui.CanvasEx.GetKeyD(gc_, 2048)) {
					return true;
				}

				if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 131072)) {
					// Adding 2 before the modulo keeps the value non-negative. With focus 0 this
					// gives (0 - 1 + 2) % 2 = 1.
					debugHumanAnimeFocus_ = (debugHumanAnimeFocus_ - 1 + 2) % 2;
				}
				if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 524288)) {
					debugHumanAnimeFocus_ = (debugHumanAnimeFocus_ + 1) % 2;
				}

				if(debugHumanAnimeFocus_ == 0) {
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 65536)) {
						// Wraps backwards by adding the length first. For example, with 5 head
						// images, ID 0 becomes (0 - 1 + 5) % 5 = 4.
						debugHumanAnimeHeadID_ = (debugHumanAnimeHeadID_ - 1 + ap_.headImg_.GetImg().Length) % ap_.headImg_.GetImg().Length;
					}
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 262144)) {
						debugHumanAnimeHeadID_ = (debugHumanAnimeHeadID_ + 1) % ap_.headImg_.GetImg().Length;
					}
				}
				if(debugHumanAnimeFocus_ == 1) {
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 65536)) {
						debugHumanAnimeBodyID_ = (debugHumanAnimeBodyID_ - 1 + ap_.bodyImg_.GetImg().Length) % ap_.bodyImg_.GetImg().Length;
					}
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 262144)) {
						debugHumanAnimeBodyID_ = (debugHumanAnimeBodyID_ + 1) % ap_.bodyImg_.GetImg().Length;
					}
				}

				gc_.SetSoftLabel(system.BririlinText.LT("\u2190"), system.BririlinText.LT("\u2192"), null, null);//←, →

				// The scroll offset changes by 4 on every frame that GetKeyA reports the key.
				// DrawDebugHumanAnime later feeds it into SetOffsetPos.
				if(mySystem.ui.CanvasEx.GetKeyA(gc_, 64)) {
					debugHumanAnimeScroll_.y -= 4;
				}
				if(mySystem.ui.CanvasEx.GetKeyA(gc_, 512)) {
					debugHumanAnimeScroll_.y += 4;
				}
				if(mySystem.ui.CanvasEx.GetKeyA(gc_, 2097152)) {
					debugHumanAnimeScroll_.x += 4;
				}
				if(mySystem.ui.CanvasEx.GetKeyA(gc_, 4194304)) {
					debugHumanAnimeScroll_.x -= 4;
				}
				// Each counter is bounded by the last frame index of its own animation.
				// DrawDebugHumanAnime uses GetPassCount() directly as an index into animList[i].
				for(int i = 0; i < debugHumanAnime_.Length; i++) {
					debugHumanAnime_[i].CountTypePassCountLoop(false, objects.Human.animList[i].Length - 1);
				}
			}
			return false;
		}

		/// <summary>
		/// Fills the 240x240 area with magenta, prints the IDs and puts the arrow beside the
		/// focused row, 14 px apart. It then applies the scroll offset. Column x=50 shows the
		/// current frame of each animation, and the columns from x=100 show every frame side by
		/// side.
		/// </summary>
		private void DrawDebugHumanAnime(bririlin.unity.ui.Graphics g) {
			if(main.AppData.DEBUG_INFO) {
				g.SetColor(255, 0, 255);
				mySystem.ui.GraphicsEx.FillRectEx(g, 0, 0, 240, 240);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ハトメ<0>", debugHumanAnimeHeadID_), 10, 20, 1);
				mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ボディ<0>", debugHumanAnimeBodyID_), 10, 34, 1);
				mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("#ｷｰで戻ります"), 10, 48, 1);
				main.AppData.DrawMoveArrow(g, 1, 2, 2, 10 + debugHumanAnimeFocus_ * 14, 34);
				mySystem.ui.GraphicsEx.SetOffsetPos(debugHumanAnimeScroll_.x, debugHumanAnimeScroll_.y);
				// Chosen anew for each sprite by its imageID: 0 selects the head images with the
				// head ID, and 1 selects the body images with the body ID.
				mySystem.resource.ImageManager imageMana = null;
				for(int i = 0; i < objects.Human.animList.Length; i++) {
					// Row i sits at y = 20 + i * 47, so for example i = 2 is drawn at y = 114.
					mySystem.lib.graphics.MySprite[] sprArray = objects.Human.animList[i][debugHumanAnime_[i].GetPassCount()];
					mySystem.ui.GraphicsEx.DrawStringEx(g, "i=" + debugHumanAnime_[i].GetPassCount(), 10, 20 +i* 47, 1);
					// Only frames made of more than one sprite are composed in the current-frame
					// column.
					if(1 < sprArray.Length) {
						for(int j = 0; j < sprArray.Length; j++) {
							int pj = 0;
							int subY =20 +i* 47;
							if(sprArray[j].imageID == 0) {
								pj = debugHumanAnimeHeadID_;
								imageMana = ap_.headImg_;
								// Head sprites get their y adjusted by GetExHumanHead, using the
								// head ID, the animation index and the frame, so the head lines up
								// with the body for that pose.
								subY = objects.Human.GetExHumanHead(pj, i, debugHumanAnime_[i].GetPassCount(), subY);
							}
							if(sprArray[j].imageID == 1) {
								pj = debugHumanAnimeBodyID_;
								imageMana = ap_.bodyImg_;
							}
							mySystem.ui.GraphicsEx.DrawImageEx(g, imageMana.GetImg(pj), sprArray[j], 50, subY);
						}
					}
				}

				// Draws a grid with one row per animation and one column per frame.
				for(int i = 0; i < objects.Human.animList.Length; i++) {
					for(int j=0; j< objects.Human.animList[i].Length;j++) {
						for(int r = 0; r < objects.Human.animList[i][j].Length; r++) {
							mySystem.lib.graphics.MySprite[] sprArray = objects.Human.animList[i][j];
							if(1 < sprArray.Length) {
								for(int k = 0; k < sprArray.Length; k++) {
									int pj = 0;
									// Columns are 34 px apart. For example, frame j = 3 lands at x
									// = 202.
									int subX = 100 + j* 34;
									int subY =20 +i* 47;
									if(sprArray[k].imageID == 0) {
										pj = debugHumanAnimeHeadID_;
										imageMana = ap_.headImg_;
										subY = objects.Human.GetExHumanHead(pj, i, j, subY);
									}
									if(sprArray[k].imageID == 1) {
										pj = debugHumanAnimeBodyID_;
										imageMana = ap_.bodyImg_;
									}
									mySystem.ui.GraphicsEx.DrawImageEx(g, imageMana.GetImg(pj), sprArray[k], subX, subY);
								}
							} else {
								// A single-sprite frame is always drawn with the head image, at x
								// = j on the row's y.
								mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.headImg_.GetImg(debugHumanAnimeHeadID_), sprArray[r], j, 20 + i* 47);
							}
						}
					}
				}
			}
		}
		//---------------------------------------------------------

		public static EventWindow CreateBigEvent(int after, int type, Comic com, script.Publisher pub) {
			// Type 0 animates the comic's sales and type 1 animates its movie attendance.
			// bigEventEndWait_ is the frame budget for the sales phase, counted down in
			// ProBigEvent.
			EventWindow ret = new EventWindow(TYPE_BIG_EVENT, -1, 0);
			ret.winCom_ = com;
			ret.winPub_ = pub;
			ret.bigEventHumans_ = new java.util.Vector();
			ret.bigEventWindowType_ = type;
			ret.bigEventEndWait_ = 300;
			int serial = com.serialNum_;
			// Forces the divisor to at least 1, so a comic with no installments still gives a
			// finite count.
			if(serial <= 0) {
				serial = 1;
			}
			// Divides average sales per installment by 100 after scaling by a random 120..150
			// percent. For example, 100000 sold over 10 installments with a roll of 130 gives
			// 10000 * 130 / 100 = 13000 viewers to hand out.
			ret.bigEventMovieCount_ = com.comicSaleAllNum_ / serial * mySystem.ui.CanvasEx.GetRand(ret.gc_, 120, 150) / 100L;
			// Holds the starting total. The per-tick step and the half-way spawn cutoff in
			// ProBigEvent are both derived from it.
			ret.bigEventMovieSubRate_ = ret.bigEventMovieCount_;
			return ret;
		}


		private bool ProBigEvent() {
			// The flag makes sure the BGM switches to looping track 3 only on the first frame.
			if(bigEventBgmFlag_ == false) {
				bigEventBgmFlag_ = true;
				ap_.sndMana_.StopBgm();
				ap_.sndMana_.PlayBgm(3, true);
			}
			if(bigEventWindowType_ == 0) {
				if(winExeNum_ == 0) {
					// Counts down every frame of phase 0. Sales keep running while the sale rate
					// is non-negative and this wait is still positive.
					bigEventEndWait_--;

					if(0 <= winCom_.comicSaleRate_ && 0 < bigEventEndWait_) {
						gc_.SetSoftLabel("", "", null, null);
						// ずっと足し算だとでかくなりすぎなので 5回に一回処理
						bigEventSaleAddWait_++;
						// Runs five sale steps at once on every fifth frame. Each step adds the
						// rate to the total and then lowers the rate.
						if(bigEventSaleAddWait_ % 5 == 0) {
							for(int i = 0; i < 5; i++) {
								// 売上冊数 計算
								winCom_.comicSaleAllNum_ += winCom_.comicSaleRate_;

								// rateの変化
								int ave = 0;
								int j;
								// Averages the first value of every rankHistory entry except the
								// last one. For example, history [10],[20],[30] gives ave = 15 and
								// oldRate = 30, so the decrease is GetRand(30, 15).
								for(j = 0; j < winCom_.rankHistory.Size() - 1; j++) {
									ave += ((int [])winCom_.rankHistory.ElementAt(j))[0];
								}
								ave /= (winCom_.rankHistory.Size() - 1);
								int oldRate = ((int [])winCom_.rankHistory.LastElement())[0];
								bigEventSubRate_ = mySystem.ui.CanvasEx.GetRand(gc_, oldRate, ave);
								winCom_.comicSaleRate_ -= bigEventSubRate_;
								// お金の増加
								// とりあえず 160 = 1円という換算率を出す。
								if(0 < winCom_.comicSaleRate_ / 160) {
									ap_.player.haveMoney += winCom_.comicSaleRate_ / 160;
								} else {
									if(mySystem.ui.CanvasEx.GetRandInt(gc_, 4) == 0) {
										ap_.player.haveMoney += mySystem.ui.CanvasEx.GetRand(gc_, 1, 2);
									}
								}
							}
						}

						// お客さんは 1000単位に一人づつ 簡単に計算

						bigEventNextWait_ += winCom_.comicSaleRate_;

						// 複数時に繋がってしまうので、ループで抜けるようにする。
						while(1000 < bigEventNextWait_) {
							// Each frame adds the rate to bigEventNextWait_, and each spawned
							// guest uses up 1000 of it. A spawn also resets bigEventHumanWait_ to
							// GetRand(5, 20), and that reset makes the next loop pass break, so
							// normally at most one guest appears per frame.
							bigEventHumanWait_--;
							if(bigEventHumanWait_ < 0) {
								bigEventHumanWait_ = mySystem.ui.CanvasEx.GetRand(gc_, 5, 20);
								if(0 < bigEventNextWait_ - 1000) {
									bigEventNextWait_ -= 1000;
								}
								// The page is picked at random from 2 or 3 and passed to
								// CreateMiniHuman. The last argument is 0 here and 1 in the movie
								// branch.
								int[] page = {2, 3};
								script.ComicData theme = ap_.comTheme_[winCom_.setting_[1]];
								script.ComicData stage = ap_.comStage_[winCom_.setting_[2]];
								int pj = 0;
								// Rolls of 50 or less take a sprite from miniCharList_ for the
								// goodFan_ of either the theme or the stage, chosen with equal
								// odds. Other rolls take any guest image index.
								if(mySystem.ui.CanvasEx.GetRandInt(gc_, 100) <= 50) { // ファン人口
									if(mySystem.ui.CanvasEx.GetRandInt(gc_, 2) == 0) {
										pj = script.Publisher.miniCharList_[theme.goodFan_][mySystem.ui.CanvasEx.GetRandInt(gc_, script.Publisher.miniCharList_[theme.goodFan_].Length)];
									} else {
										pj = script.Publisher.miniCharList_[stage.goodFan_][mySystem.ui.CanvasEx.GetRandInt(gc_, script.Publisher.miniCharList_[stage.goodFan_].Length)];
									}
								} else {
									pj = mySystem.ui.CanvasEx.GetRandInt(gc_, ap_.guestImage.GetImg().Length);
								}
								objects.ObjectBase human = objects.ObjectBase.CreateMiniHuman(pj, page[mySystem.ui.CanvasEx.GetRandInt(gc_, page.Length)], 0);
								bigEventHumans_.AddElement(human);
							} else {
								break;
							}
						}
					} else if(bigEventHumans_.Size() <= 0) {
						// Once sales have stopped and the crowd is gone, key 1048576 queues fixed
						// event 36 on ap_.subEvent, passing this comic and publisher, and closes
						// the window.
						if(mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
							ap_.ExeFixedEvent(ap_.subEvent, 36, true, "", winCom_, winPub_);
							return true;
						}
					}
					// おきゃくさんのながれ
					for(int i = bigEventHumans_.Size() - 1; 0 <= i; i--) {
						objects.ObjectBase human = (objects.ObjectBase)bigEventHumans_.ElementAt(i);
						if(human.Process()) {
							bigEventHumans_.RemoveElement(human);
						}
					}
				} else if(winExeNum_ == 1) {
					// Phase 1 hands control to dialog_. The dialog's result becomes this window's
					// close signal.
					return dialog_.Process();
				}
			}

			if(bigEventWindowType_ == 1) {
				gc_.SetSoftLabel("", "", null, null);
				// The step is the starting total divided by a random 45..50. With 13000 and a roll
				// of 48, that is 270 viewers per tick.
				long tmp = bigEventMovieSubRate_ / mySystem.ui.CanvasEx.GetRand(gc_, 45, 50);
				bigEventMovieColWait_++;
				// On every fifth frame while viewers remain, the step moves from the remaining
				// count to the audience. The last tick can push the count below zero, and the <=
				// 0L checks below accept that.
				if(0 < bigEventMovieCount_ && bigEventMovieColWait_ % 5 == 0) {
					bigEventSubRate_ = (int)tmp;
					bigEventMovieColWait_ = 0;
					bigEventMovieCount_ -= tmp;
					// 観客動員数を増加
					bigEventMovieHumanNum_ += tmp;
				}
				// Guests keep arriving while at least half of the starting total is left. With
				// 13000, that means while the remaining count is 6500 or more.
				if(bigEventMovieSubRate_ * 50L / 100L <= bigEventMovieCount_) {
				bigEventNextWait_--;
					if(bigEventNextWait_ < 0) {
						// おきゃくさん登場
						bigEventNextWait_ = mySystem.ui.CanvasEx.GetRand(gc_, 4, 6);

						int[] page = {2, 3};
						script.ComicData theme = ap_.comTheme_[winCom_.setting_[1]];
						script.ComicData stage = ap_.comStage_[winCom_.setting_[2]];
						int pj = 0;
						if(mySystem.ui.CanvasEx.GetRandInt(gc_, 100) <= 50) { // ファン人口
							if(mySystem.ui.CanvasEx.GetRandInt(gc_, 2) == 0) {
								pj = script.Publisher.miniCharList_[theme.goodFan_][mySystem.ui.CanvasEx.GetRandInt(gc_, script.Publisher.miniCharList_[theme.goodFan_].Length)];
							} else {
								pj = script.Publisher.miniCharList_[stage.goodFan_][mySystem.ui.CanvasEx.GetRandInt(gc_, script.Publisher.miniCharList_[stage.goodFan_].Length)];
							}
						} else {
							pj = mySystem.ui.CanvasEx.GetRandInt(gc_, ap_.guestImage.GetImg().Length);
						}
						objects.ObjectBase human = objects.ObjectBase.CreateMiniHuman(pj, page[mySystem.ui.CanvasEx.GetRandInt(gc_, page.Length)], 1);
						// Later arrivals wait longer before leaving, 5 frames for every guest
						// already present, so the crowd leaves in a staggered way.
						human.miniHumanGoHomeWait_ = bigEventHumans_.Size() * 5;
						bigEventHumans_.AddElement(human);
					}  // end if
				} else {
					bigEventMovieWaitCount_++;
					int gohomeWait = 80;
					// After 80 frames in the second half, every guest's miniHumanGoHomeFlag_ is
					// set to 0.
					if(gohomeWait < bigEventMovieWaitCount_) {
						for(int i = bigEventHumans_.Size() - 1; 0 <= i; i--) {
							objects.ObjectBase human = (objects.ObjectBase)bigEventHumans_.ElementAt(i);
							human.miniHumanGoHomeFlag_ = 0;
						}
					}
				}

				// おきゃくさんのながれ
				for(int i = bigEventHumans_.Size() - 1; 0 <= i; i--) {
					objects.ObjectBase human = (objects.ObjectBase)bigEventHumans_.ElementAt(i);
					if(human.Process()) {
						bigEventHumans_.RemoveElement(human);
					}
				}

				// Once the audience is fully counted and every guest has gone, the push key stores
				// the audience on the comic. A new record also raises movieGuest_, adds 20000 to
				// eventAfterAddMoney_ and runs event 60; otherwise event 61 runs.
				if(bigEventHumans_.Size() <= 0 && bigEventMovieCount_ <= 0L) {
					if(mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
						winCom_.movieGuestNum_ = bigEventMovieHumanNum_;
						if(ap_.player.netRank_.movieGuest_ < bigEventMovieHumanNum_) {
							ap_.player.netRank_.movieGuest_ = bigEventMovieHumanNum_;
							// 観客動員数 を更新したときに賞金を追加
							ap_.eventAfterAddMoney_ += 20000L;
							ap_.ExeFixedEvent(60);
						} else {
							ap_.ExeFixedEvent(61);
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Paints the backdrop and the header, then the labels for the current type. The book or
		/// poster base image is drawn before the guests and images 153/154 after them at the same
		/// x, so the guests appear between the two layers.
		/// </summary>
		private void DrawBigEvent(bririlin.unity.ui.Graphics g) {
			g.SetColor(18, 71, 106);
			mySystem.ui.GraphicsEx.FillRectEx(g, 0, 0, 240, 240);
			g.SetColor(36, 138, 194);
			mySystem.ui.GraphicsEx.FillRectEx(g, 0, 23, 240, 196);
			mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(10), 0, 0);

			if(bigEventWindowType_ == 0) {
				g.SetColor(255, 255, 255);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, winCom_.name_, 120, 43, 2);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("ｺﾐｯｸｽ発売開始"), 120, 60, 2);
				mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("売上冊数"), 56, 202, 1);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>冊", mySystem.ui.CanvasEx.CommaSeparate(winCom_.comicSaleAllNum_)), 183, 202, 4);

				if(main.AppData.DEBUG_INFO) {
					if(main.AppData.GetDebugFlag(39)) {
						// Debug readout of the current rate and the last decrease, shown only when
						// debug flag 39 is set.
						mySystem.ui.GraphicsEx.DrawStringEx(g, "rate=" + winCom_.comicSaleRate_ + "sub=" + bigEventSubRate_, 56, 218, 1);
						mySystem.ui.GraphicsEx.DrawStringEx(g, "human num=" + bigEventHumans_.Size(), 56, 234, 1);
					}
				}
			}
			if(bigEventWindowType_ == 1) {
				g.SetColor(255, 255, 255);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, winCom_.name_, 120, 43, 2);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("映画化"), 120, 60, 2);
				mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("観客動員数"), 56, 202, 1);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>人", mySystem.ui.CanvasEx.CommaSeparate(bigEventMovieHumanNum_)), 203, 202, 4);

				if(main.AppData.DEBUG_INFO) {
					if(main.AppData.GetDebugFlag(39)) {
						mySystem.ui.GraphicsEx.DrawStringEx(g, "org=" + mySystem.ui.CanvasEx.CommaSeparate(winCom_.comicSaleAllNum_) + "rate=" + bigEventMovieCount_ + "sub=" + bigEventSubRate_, 6, 218, 1);
						mySystem.ui.GraphicsEx.DrawStringEx(g, "human num=" + bigEventHumans_.Size(), 56, 234, 1);
					}
				}

				blinkCount_.BlinkCount();
				// The record badge blinks while this run's audience is above the stored
				// movieGuest_.
				if(ap_.player.netRank_.movieGuest_ < bigEventMovieHumanNum_ && blinkCount_.GetFlag()) {
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), 143, 174, 111, 147, 38, 14);
				}

				// おきゃくさん全滅
				if(bigEventHumans_.Size() <= 0 && bigEventMovieCount_ <= 0L) {
					if(blinkCount_.GetFlag()) {
						mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 175, 207, 102, 21, 7, 6);
					}
				}


			}

			// 本の描画
			if(bigEventWindowType_ == 0) {
				int width = ap_.commonImg.GetImg(26).GetWidth();
				// GetAnchorPos centers the image width inside the 240 px screen. Only the x result
				// is used.
				int [] xy = mySystem.ui.GraphicsEx.GetAnchorPos(width, 0, 0, 0, 240, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(26), xy[0], 94);
			}
			if(bigEventWindowType_ == 1) {
				int width = ap_.commonImg.GetImg(27).GetWidth();
				int [] xy = mySystem.ui.GraphicsEx.GetAnchorPos(width, 0, 0, 0, 240, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(27), xy[0], 80);
			}

			// お客さんの描画
			ap_.ZSrotListClear();
			if(0 < bigEventHumans_.Size()) {
				for(int i = 0; i < bigEventHumans_.Size(); i++) {
					objects.ObjectBase human = (objects.ObjectBase)bigEventHumans_.ElementAt(i);
					// Each guest is registered as kind 7 with its vector index. The y passed is
					// the guest's y plus 84 * 1024, and it is used for the depth sort.
					ap_.InsertGameObject(7, i, human.pos_.x, human.pos_.y + 84 * 1024);
				}
				// ソート
				ap_.Zsort();
				// ここから 出力------
				for(int i = 0; i < ap_.ZSrotList.Length; i++) {
					int[] index = ap_.ZSrotList[i];
					// Kind 7 entries map back to bigEventHumans_ through index[1], so the guests
					// are drawn in the sorted order.
					if(index[0] == 7) {
						objects.ObjectBase human = (objects.ObjectBase)bigEventHumans_.ElementAt(index[1]);
						human.Draw(g);
					}
				}
			}

			// 本の描画 を上に表示
			if(bigEventWindowType_ == 0) {
				int width = ap_.commonImg.GetImg(26).GetWidth();
				int [] xy = mySystem.ui.GraphicsEx.GetAnchorPos(width, 0, 0, 0, 240, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(153), xy[0], 94);
			}
			if(bigEventWindowType_ == 1) {
				int width = ap_.commonImg.GetImg(27).GetWidth();
				int [] xy = mySystem.ui.GraphicsEx.GetAnchorPos(width, 0, 0, 0, 240, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(154), xy[0], 80);
			}

			// お客さんが最終的に全部いなくなったら
			if(0 <= winCom_.comicSaleRate_ && 0 < bigEventEndWait_) {
			} else if(bigEventHumans_.Size() <= 0) {
				if(blinkCount_.BlinkCount()) {
					mySystem.ui.GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), 175, 207, 102, 21, 7, 6);
				}
			}
			if(dialog_ != null) {
				dialog_.Draw(g);
			}
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		//-------------------------------------------------------------
		//------------インテリアWIN------------------------------------
		//-------------------------------------------------------------
		public static EventWindow CreateObjSelectWindow(int after, objects.RoomObject obj) {
			// Window type 12. winFocus_[0] holds the installed object type, and winFocus_[1] holds
			// the cursor position in selectObjList_.
			EventWindow ret = new EventWindow(12, after, 2);
			ret.roomObj_ = obj;
			ret.orgObjName_ = java.lang.JString.New(ret.ap_.objData_[obj.defType][obj.objType_].name);
			ret.winFocus_[0] = obj.objType_;
			ret.selectObjDefType_ = obj.defType;
			ret.selectObjList_ = new int[ret.ap_.player.itemList[ret.selectObjDefType_].Length];
			int i;
			// Unused slots are marked with int.MinValue, so the list can hold fewer valid indices
			// than the item count.
			for(i = 0; i < ret.selectObjList_.Length; i++) {
				ret.selectObjList_[i] = int.MinValue;
			}
			int num = 0;
			// Collects, in order, the item indices whose second field is 0. For example, flags
			// 0,1,0 give the list 0, 2, MinValue.
			for(int j = 0; j < ret.ap_.player.itemList[ret.selectObjDefType_].Length; j++) {
				if(ret.ap_.player.itemList[ret.selectObjDefType_][j][1] == 0) {
					ret.selectObjList_[num] = j;
					num++;
				}
			}
			// Both six-entry arrays are indexed like the array returned by GetTotalParam: one
			// holds each parameter's change and the other holds its sliding display offset.
			ret.selectObjPointPos_ = new int[6];
			ret.selectObjTmpPoint_ = new int[6];

			return ret;
		}

		/// <summary>
		/// winExeNum_ 0 is selection, 1 is a short blink while parameters changed, and 2 slides the
		/// change markers back to rest before the push key closes the window.
		/// </summary>
		private bool ProObjSelect() {
			if(winExeNum_ == 0) {
				if(winFocus_[1] == 0) {
					gc_.SetSoftLabel("", system.BririlinText.LT("\u623b\u308b"), null, null);//「戻る」
					if(mySystem.ui.CanvasEx.GetKeyD(gc_, 4194304)) {
						return true;
					}
				} else {
					// A detail view is offered only when the cursor is off entry 0. It inserts a
					// ParamUp window at the front of subEvent and returns false, so this window
					// stays open underneath.
					gc_.SetSoftLabel(system.BririlinText.LT("\u8a73\u7d30"), system.BririlinText.LT("\u623b\u308b"), null, null);
					if(mySystem.ui.CanvasEx.GetKeyD(gc_, 4194304)) {
						return true;
					}
					if(mySystem.ui.CanvasEx.GetKeyD(gc_, 2097152)) {
						script.ObjectData oj = ap_.objData_[selectObjDefType_][selectObjList_[winFocus_[1]]];
						ap_.subEvent.InsertElementAt(CreateParamUp(-1, oj.param, system.BririlinText.LT("機材の詳細"), oj.name, false, oj.effectWord_, selectObjDefType_, selectObjList_[winFocus_[1]], false), 0);
						return false;
					}
				}

				// num counts only the valid list entries, and the cursor wraps within that count.
				int num = 0;
				for(int i = 0; i < selectObjList_.Length; i++) {
					if(selectObjList_[i] != int.MinValue) {
						num++;
					}
				}
				if(0 < num) {
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 131072)) {
						// selectObjWorkFocus_ is the top of a five-row view. For example, with num
						// 8, moving up from 0 wraps to 7 and sets the top to 3, so rows 3..7 show.
						winFocus_[1] = (winFocus_[1] - 1 + num) % num;
						if(5 - 1 < num) {
							if(winFocus_[1] < selectObjWorkFocus_) {
								selectObjWorkFocus_--;
							}
							if(winFocus_[1] == num - 1) {
								selectObjWorkFocus_ = num - 5;
							}
						}
						if(winFocus_[1] == 0) {
							selectObjWorkFocus_ = 0;
						}
					}
					if(mySystem.ui.CanvasEx.GetKeyDtoA(gc_, 524288)) {
						winFocus_[1] = (winFocus_[1] + 1) % num;
						if(5 - 1 < num) {
							// Moving down scrolls the view once the cursor passes the bottom row,
							// at top + 4. Wrapping to 0 resets the top.
							if(selectObjWorkFocus_ + 5 - 1 < winFocus_[1]) {
								selectObjWorkFocus_++;
							}
						}
						if(winFocus_[1] == 0) {
							selectObjWorkFocus_ = 0;
						}
					}
				}

				if(mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
					// Nothing happens if the highlighted entry is the object already installed.
					// Entry 0 may be chosen even with a stock of 0.
					if(winFocus_[0] != selectObjList_[winFocus_[1]]) {
						// 変化を調べるために 変更前のパラメータを保存しておく
						if(0 < ap_.player.itemList[selectObjDefType_][selectObjList_[winFocus_[1]]][0] ||
						   selectObjList_[winFocus_[1]] == 0) {
							// Snapshots the totals before the swap, so the change per parameter
							// can be measured afterwards.
							int [] equipParamTmp = new int[6];
							int [] equipParam = ap_.player.GetTotalParam();
							int i;
							for(i = 0; i < equipParamTmp.Length; i++) {
								equipParamTmp[i] = equipParam[i];
							}

							// 所持数が ０のときは、変えない
							if(0 <= ap_.player.itemList[selectObjDefType_][selectObjList_[winFocus_[1]]][0] - 1 ||
							   selectObjList_[winFocus_[1]] == 0) {

							    // Takes one from the new item's stock and returns one to the old
							    // item's stock, then re-initialises the room object with the new
							    // type and the same angle.
							    ap_.player.itemList[selectObjDefType_][selectObjList_[winFocus_[1]]][0]--;
							    ap_.player.itemList[selectObjDefType_][winFocus_[0]][0]++;

							    // オブジェクトを変更し、新たなIDを与える
							    roomObj_.Init(roomObj_.defType, selectObjList_[winFocus_[1]], roomObj_.angle_);
							    winFocus_[0] = selectObjList_[winFocus_[1]];
							}
						    // refreshBackImgFlag_ and phase 2 are set even when the swap was
						    // skipped. A nonzero difference below then switches to phase 1.
						    refreshBackImgFlag_ = true;
						    winExeNum_ = 2;

							//------------
							ap_.player.UpdateEquip();
							int [] newEquipParam = ap_.player.GetTotalParam();
							for(i = 0; i < selectObjTmpPoint_.Length; i++) {
								selectObjTmpPoint_[i] = newEquipParam[i] - equipParamTmp[i];
								if(selectObjTmpPoint_[i] != 0) {
									if(0 < selectObjTmpPoint_[i]) {
										// Each changed parameter's marker starts 64 * 1024 away
										// from rest, positive for a gain and negative for a loss.
										selectObjPointPos_[i] = 64 * 1024;
									} else {
										selectObjPointPos_[i] = -64 * 1024;
									}
								}
							}
							for(i = 0; i < selectObjTmpPoint_.Length; i++) {
								if(selectObjTmpPoint_[i] != 0) {
									winExeNum_ = 1;
								}
							}

						}
					}
				}
			} else if(winExeNum_ == 1) {
				gc_.SetSoftLabel("", "", null, null);
				winBlinkCount_.BlinkCount();
				// The blink phase lasts until the blink counter's pass count goes above 8.
				if(8 < winBlinkCount_.GetPassCount()) {
					winExeNum_ = 2;
				}
			} else if(winExeNum_ == 2) {
				// Moves each offset 6 * 1024 toward zero per frame and clamps it at zero. From 64
				// * 1024 this takes 11 frames. The push key counts only once every offset is at
				// rest.
				bool exe = true;
				for(int i = 0; i < selectObjPointPos_.Length; i++) {
					if(selectObjPointPos_[i] < 0) {
						exe = false;
						selectObjPointPos_[i] += 6 * 1024;
						if(0 < selectObjPointPos_[i]) {
							selectObjPointPos_[i] = 0;
						}
					}
					if(0 < selectObjPointPos_[i]) {
						exe = false;
						selectObjPointPos_[i] -= 6 * 1024;
						if(selectObjPointPos_[i] < 0) {
							selectObjPointPos_[i] = 0;
						}
					}
				}
				gc_.SetSoftLabel("", "", null, null);


				if(exe) {
					if(mySystem.ui.CanvasEx.GetKeyD(gc_, 1048576)) {
						return true;
					}
				}
			}
			return false;
		}
	}
}
