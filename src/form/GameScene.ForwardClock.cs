/*
 * Runs one clock step for the game. ForwardClockProcess reads the current state from stateList[5]
 * and the day and month from stateList[4] and stateList[3]. It then walks a long, fixed sequence
 * of blocks, each firing only for certain states, dates or flags. Most blocks change data held by
 * ap_ (player, comics, publishers, trophies, rankings) and queue windows into ap_.subEvent or
 * ap_.popUpMessasge. Many blocks return true right after queuing an event, which skips every later
 * block for that call, so block order decides which event wins when several qualify.
 */
using System;
using java.lang;
using bririlin.unity.util;
using main;
using objects;
using resource;
using script;
using java.util;
using mySystem.ui;


namespace form
{
	public partial class GameScene : MyFormBase
	{
		/// <summary> 時刻を進める</summary>
		private bool ForwardClockProcess(int highSpeed)
		{
			// 描画の条件を決定
			int state = ap_.player.stateList[5];
			// lastDay and lastMonth are read once at the start, so the birthday, day-15 contest
			// and questionnaire tests use these saved values, while the first-day and fifth-day
			// checks read stateList[4] afresh.
			int lastDay = ap_.player.stateList[4];
			int lastMonth = ap_.player.stateList[3];

			// 進める時間が0ならば，処理無し。
			if (ap_.player.GetForwardHour() == 0) {
				// With nothing to forward, none of the checks run and the call reports that no
				// event was started.
				return false;
			}

			if (state == 10) {
				// Event 0 runs only when CheckExeEvent(0) allows it, the same check-then-execute
				// pattern most fixed events below follow.
				if (ap_.CheckExeEvent(0)){
					ap_.ExeFixedEvent(0);
				} 
			}

			if (state == 0) {
				if (ap_.player.stateList[16] == lastMonth && ap_.player.stateList[17] == lastDay) {
					ap_.player.stateList[2]++;
				}
			}

			bool birthday = false;
			// 主人公の誕生日だ!
			if (ap_.player.stateList[16] == lastMonth && ap_.player.stateList[17] == lastDay) {
				// birthday compares stateList[16] and stateList[17] with the saved month and day,
				// so it holds for every state of that day; the stateList[15] increase and the
				// greeting happen only on calls made at state 8.
				birthday = true;
				if (state == 8) {
					ap_.player.stateList[15]++;
					string talkStr = MyFormBase.LT("<0>先生\n<1>歳の誕生日\nおめでとうございます。", (ap_.player.GetFamilyName(true) + "\t" + ap_.player.stateList[15]));
					ap_.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 6, talkStr, "\n", -1, -1));
				}
			}

			if (ap_.player.stateList[2] != (ap_.player.stateList[15] - 20 + 1)) {
				// On each call past the zero-hour check, stateList[2] is forced to stateList[15] −
				// 19; e.g. 25 gives 6, the value the next-series check below waits for.
				ap_.player.stateList[2] = (ap_.player.stateList[15] - 20 + 1);
			}

			bool debugNextSerias = false;
			if (AppData.DEBUG_INFO && main.AppData.GetDebugFlag(45)) {
				// Because && binds tighter than ||, the following test reads (stateList[2] == 6
				// and birthday) or debug flag 45; that flag, read only with AppData.DEBUG_INFO,
				// also bypasses events 28's check and result, but state 9 is still required.
				debugNextSerias = true;
			}

			// 誕生日が参加OKの日ならば
			if (ap_.player.stateList[2] == 6 && birthday != false || debugNextSerias) {
				// The end-of-run sequence also needs state 9, so a qualifying birthday fires it
				// only at that state.
				if (state == 9) {
					if (ap_.CheckExeEvent(28) || debugNextSerias) {
						if (ap_.ExeFixedEvent(28) || debugNextSerias) {
							// The clear bonus, recomputed high score and cleared road flag are set
							// before UpdateHighPlayPoint and the score comparison read them.
							ap_.player.netRank_.clearBonus_ = 10000000;
							ap_.player.netRank_.hightScore = ap_.player.netRank_.ColHightScore();
							ap_.systemGameModeClearFlag_[ap_.player.myRoad_] = 0;

							// ハイスコア更新
							ap_.UpdateHighPlayPoint();

							// 今までの最高点を残す
							long lastScore = ap_.GetLocalHighscore(ap_.player.myRoad_);

							// Event 104 is chosen when the look high score is strictly below the
							// local one, otherwise 105, ties included.
							long lookScore = ap_.GetLookHighscore(ap_.player.myRoad_);
							if (lookScore < lastScore) {
								ap_.ExeFixedEvent(104);
							}
							else {
								ap_.ExeFixedEvent(105);
							}

							// 現在プレイのポイント紹介
							ap_.subEvent.AddElement(EventWindow.CreatePlayPoint(-1, ap_.player.netRank_, MyFormBase.LT("現在のﾌﾟﾚｲの詳細")));

							ap_.ExeFixedEvent(106);

							// 称号表示
							ap_.subEvent.AddElement(EventWindow.CreateTitle(-1, 1));

							ap_.ExeFixedEvent(107);

							// 引き継ぎ情報をセットする
							for(int i = 0; i < ap_.player.comicTheme_.Length; i++) {
								// Carry-over copies only entries whose current value is 0, so a
								// next-game entry can only be set to 0 here; where the player
								// value is nonzero the next-game array keeps what it held.
								if (ap_.player.comicTheme_[i] == 0) {
									ap_.nextGameComicTheme_[i] = ap_.player.comicTheme_[i];
								}
							}
							for (int i = 0; i < ap_.player.comicStage_.Length; i++) {
								if (ap_.player.comicStage_[i] == 0) {
									ap_.nextGameComicStage_[i] = ap_.player.comicStage_[i];
								}
							}
							for (int i = 0; i < ap_.player.comicCombiFirstFlag_.Length; i++) {
								for (int j = 0; j < ap_.player.comicCombiFirstFlag_[i].Length; j++) {
									if (ap_.player.comicCombiFirstFlag_[i][j] == 0) {
										ap_.nextGameComicCombiFirstFlag_[i][j] = ap_.player.comicCombiFirstFlag_[i][j];
									}
								}
							}

							for (int i = 0; i < ap_.player.openPlan_.Length; i++) {
								PlanData plan = ap_.planData_[i];
								// Plans follow the same zero rule and also need attribute_ 0;
								// planData_ is indexed over openPlan_'s range, so it must be at
								// least as long.
								if (plan.attribute_ == 0 && ap_.player.openPlan_[i] == 0) {
									ap_.nextGameOpenPlan_[i] = ap_.player.openPlan_[i];
								}
							}

							for (int i = 0; i < ap_.objData_[2].Length; i++) {
								// Object levels keep the higher of the stored and current level of
								// objData_[2]: stored 3 and current 5 gives 5, stored 5 and
								// current 3 stays 5.
								if (ap_.nextGameObjeLv_[i] < ap_.objData_[2][i].Lv) {
									ap_.nextGameObjeLv_[i] = (byte)(ap_.objData_[2][i].Lv);
								}
							}
							for (int i = 0; i < ap_.assiData_.Length; i++) {
								for (int j = 0; j < ap_.assiData_[i].param_.Length; j++) {
									// Assistant parameters and levels are copied outright as
									// bytes, with no comparison.
									ap_.nextGameAssiParam[i][j] = (byte)(ap_.assiData_[i].param_[j]);
								}
								ap_.nextGameAssiLv[i] = (byte)(ap_.assiData_[i].Lv_);
							}
							
							// Settings are saved before returning true, and the return skips every
							// later block, including sleep recovery and the monthly salary.
							ap_.SaveSettingData();

							return true;
						}
					}
				}
			}

			// 就寝中ならば生命力が回復する。
			if (state == 9 && ap_.player.actionState[2] == 1 && ap_.player.actionState[3] == 1) {
				// The cap is ten times the first total parameter; recovery runs only at state 9
				// when actionState[2] and actionState[3] are both 1.
				int[] param = ap_.player.GetTotalParam();
				// 生命力がMAXでないならば回復する・
				if ((param[0] * 10) > ap_.player.physicalPoint_) {
					// 回復率の計算
					ap_.player.CalcDreamingRecover();
					// A dreamingRecverId_ of 0 or less means no recovery this call: no sound,
					// physicalPoint_ untouched.
					if (0 < ap_.player.dreamingRecverId_) {
						ap_.sndMana_.PlaySe(7);
						int totalRecover = (int)ap_.player.dreamingRecoverData_[ap_.player.dreamingRecverId_][0];
						ap_.player.physicalPoint_ += totalRecover * 10;
						// Worked case: param[0] 50 gives a cap of 500; at 470 with a recovery
						// value of 5 the sum is 520, clamped back to 500.
						if ((param[0] * 10) <= ap_.player.physicalPoint_) {
							ap_.player.physicalPoint_ = param[0] * 10;
						}
					}
				}
			}

			if (state == 10) {
				// 映画の環境だ。
				bool cincamaCondition = 50000L <= ap_.player.netRank_.movieGuest_;
				// 往年の大監督
				if (ap_.CheckExeEvent(59)) {
					// movieGuest_ of at least 50000 is tested only while event 59 may still run.
					if (cincamaCondition) {
						ap_.ExeFixedEvent(59);
						// Trophy award pattern, repeated for trophies 22 and 23: show the effect
						// script in a new-find window, set openTrophy_ to 0 (won), stamp the date
						// from stateList[2], [3] and [4], then queue the trophy window.
						int trophyID = 21;
						Vector info = new Vector();
						info.AddElement(new int[] { ap_.trophyList_[trophyID].effectScr_ });
						ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, info));
						ap_.player.openTrophy_[trophyID] = 0;
						ap_.trophyList_[trophyID].getYear_ = ap_.player.stateList[2];
						ap_.trophyList_[trophyID].getMonth_ = ap_.player.stateList[3];
						ap_.trophyList_[trophyID].getDate_ = ap_.player.stateList[4];
						ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, trophyID));
					}
				}
			}

			bool checkRank = false;
			// 1日になった
			if (ap_.player.stateList[4] == 1 && state == 9) {
				// This monthly block tests the current stateList[4], not the saved lastDay, and
				// needs state 9.
				ap_.popUpMessasge.AddElement(EventWindow.CreatePopUpMessage(-1, 8, 5, MyFormBase.LT("資産ﾗﾝｷﾝｸﾞの更新が\nありました。")));
				ap_.UpDataRanking();
				if (ap_.CheckExeEvent(51)) {
					ap_.ExeFixedEvent(51);
				}

				// １位か
				checkRank = true;
				// checkRank stays true only when no ranking entry has more money than
				// maxHaveMoney_, so ties still count as first and an empty ranking counts as
				// first.
				for (int i = 0; i < ap_.ranking_.Length; i++) {
					if (ap_.player.maxHaveMoney_ < ap_.ranking_[i].money_) {
						checkRank = false;
					}
				}
				// moneyRank_ is recomputed only while stateList[2] is 6 or less.
				if (ap_.player.stateList[2] <= 6) {
					// ランキング計算の便利式－－
					int downCount = 0;
					for (int i = 0; i < ap_.ranking_.Length; i++) {
						if (ap_.ranking_[i].money_ < ap_.player.maxHaveMoney_) {
							downCount++;
						}
					}
					// Rank is Length + 1 minus the entries strictly below the player; 10 entries
					// with 7 below gives 4, and tied entries push the player down.
					ap_.player.netRank_.moneyRank_ = ap_.ranking_.Length + 1 - downCount;
				}

				// アジアの大富豪
				if (ap_.CheckExeEvent(58)) {
					if (checkRank) {
						ap_.ExeFixedEvent(58);
						int trophyID = 22;
						Vector info = new Vector();
						info.AddElement(new int[] { ap_.trophyList_[trophyID].effectScr_ });
						ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, info));
						ap_.player.openTrophy_[trophyID] = 0;
						ap_.trophyList_[trophyID].getYear_ = ap_.player.stateList[2];
						ap_.trophyList_[trophyID].getMonth_ = ap_.player.stateList[3];
						ap_.trophyList_[trophyID].getDate_ = ap_.player.stateList[4];
						ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, trophyID));
					}
				}
			}

			// 5日になった
			if (ap_.player.stateList[4] == 5 && state == 9) {
				// firstShopSkip_ makes the first qualifying call only clear the flag, so the shop
				// refresh and event 52 start from the next fifth-day call.
				if (!firstShopSkip_) {
					ap_.popUpMessasge.AddElement(EventWindow.CreatePopUpMessage(-1, 8, 5, MyFormBase.LT("買い物ﾘｽﾄが更新されました。")));
					ap_.UpDataShopList();
					if (ap_.CheckExeEvent(52)) {
						ap_.ExeFixedEvent(52);
					}
				}
				else {
					firstShopSkip_ = false;
				}
			}

			// コンテストの発表
			if (state == 11) {
				// Dreaming recovery is reset on every state 11 call, before any date check.
				ap_.player.ResetDreamingRecover();
				// 15日
				if (lastDay == 15) {
					// Nomination results use day 15 of odd months and winner results day 15 of
					// even months, so a nominated comic is judged the month after.
					if (lastMonth == 1 || lastMonth == 3 || lastMonth == 5 || lastMonth == 7 || lastMonth == 9 || lastMonth == 11) {
						if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
							// 連載完結時のコンテスト発表
							Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
							Comic comic = ap_.GetComic(ap_.player.serialIndex_);
							if (pub.getTrophyFlag_[2] == 1) {
								// Passing nominatTerm_ sets both flags to 0, the value the
								// even-month block looks for; failing sets them to 1, which
								// excludes the comic there.
								if (SerialEvent.TermAnalysis(ap_.subEvent, pub.nominatTerm_, pub.nominatTermStr_, comic, pub)) {
									SerialEvent.MoveAnalysis(ap_.subEvent, pub.nominatOKMove_, pub.nominatOKStr_, comic, pub, false);
									pub.nominatFlag_ = 0;
									comic.nominationFlag_ = 0;
								}
								else {
									SerialEvent.MoveAnalysis(ap_.subEvent, pub.nominatNGMove_, pub.nominatNGStr_, comic, pub, false);
									pub.nominatFlag_ = 1;
									comic.nominationFlag_ = 1;
								}
							}
						}
					}
				}
			}

			// 返却月の出版社イベント
			if (state == 11 && lastDay == 15) {
				if (lastMonth == 2 || lastMonth == 4 || lastMonth == 6 || lastMonth == 8 || lastMonth == 10 || lastMonth == 12) {
					for (int i = 0; i < ap_.comicList_.Size(); i++) {
						Comic comic = (Comic)ap_.comicList_.ElementAt(i);
						// publisherIndex_ is range-checked against the current road's publishers,
						// so comics without a valid publisher are skipped.
						if (0 <= comic.publisherIndex_ && comic.publisherIndex_ < ap_.publishData_[ap_.player.myRoad_].Length) {
							Publisher pub = ap_.publishData_[ap_.player.myRoad_][comic.publisherIndex_];
							// Either outcome sets the flags to 1, so each nomination leads to at
							// most one winner check; only a win passes true to MoveAnalysis.
							if (pub.getTrophyFlag_[2] == 1 && comic.nominationFlag_ == 0) {
								if (SerialEvent.TermAnalysis(ap_.subEvent, pub.winnigTerm_, pub.winnigTermStr_, comic, pub)) {
									SerialEvent.MoveAnalysis(ap_.subEvent, pub.winnigOKMove_, pub.winnigOKStr_, comic, pub, true);
									pub.nominatFlag_ = 1;
									comic.nominationFlag_ = 1;
								}
								else {
									SerialEvent.MoveAnalysis(ap_.subEvent, pub.winnigNGMove_, pub.winnigNGStr_, comic, pub, false);
									pub.nominatFlag_ = 1;
									comic.nominationFlag_ = 1;
								}
							}
						}
					}
				}
			}

			if (state == 0) {
				ap_.UpdateHighPlayPoint();
			}

			// 夜が終わった
			if (state == 0) {
				// Every serial event's dayRandCheck_ goes back to 1 at state 0, allowing one
				// passing random draw per event until the next state-0 call.
				for (int i = 0; i < ap_.seEvent_.Length; i++) {
					SerialEvent seEvent = ap_.seEvent_[i];
					seEvent.dayRandCheck_ = 1;
				}
			}

			// シリアルイベント
			if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
				// Serial events need createType_ 2 or 3 and pick publisher and comic through
				// requestIndex_ and serialIndex_; the first event that fires returns true.
				Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
				Comic comic = ap_.GetComic(ap_.player.serialIndex_);
				for (int i = 0; i < ap_.seEvent_.Length; i++) {
					SerialEvent seEvent = ap_.seEvent_[i];
					// An event is eligible while the comic's count for it is below exeNum_ and
					// state lies within exeTime_[0]..exeTime_[1], inclusive.
					if (comic.serialEventCount_[i] < seEvent.exeNum_ && seEvent.exeTime_[0] <= state && state <= seEvent.exeTime_[1]) {
						// 力学実行かの確認
						if (seEvent.exeRatio_[0] == 0) {
							// exeRatio_[0] 0 is a fixed chance: the draw must be at most
							// exeRatio_[1]. dayRandCheck_ is cleared once a draw passes, even if
							// TermAnalysis then fails.
							if (CanvasEx.GetRandInt(gc_, 100) <= seEvent.exeRatio_[1] && seEvent.dayRandCheck_ == 1) {
								seEvent.dayRandCheck_ = 0;
								if (SerialEvent.TermAnalysis(seEvent.scrWindow_, seEvent.termScr_, seEvent.repParam_, comic, pub)) {
									comic.serialEventCount_[i]++;
									ap_.subEvent.AddElement(EventWindow.CreateSerialEvent(-1, seEvent, comic, pub));
									return true;
								}
							}
						}
						else if (seEvent.exeRatio_[0] == 1) {
							// exeRatio_[0] 1 scales with the publisher: commodityRatio_ minus
							// exeRatio_[1], plus the event's serialEventUp_ slot; e.g. 60, 20 and
							// a slot value 5 give 45.
							int ratio = pub.commodityRatio_ - seEvent.exeRatio_[1];

							// 発生レベル上昇
							int upThema = int.MinValue;
							if (seEvent.attribute_ == 0) {
								if (i == 13) {// （好評）
									ratio += ap_.player.serialEventUp_[4];
									upThema = 4;
								}
								else if (i == 11) {// （打切）
									ratio += ap_.player.serialEventUp_[2];
									upThema = 2;
								}
								else if (i == 9) {// アンチ
									ratio += ap_.player.serialEventUp_[1];
									upThema = 1;
								}
								else {
									// Other attribute-0 events get a flat 20 when a defType 4 room
									// object has the fixed room name, compared both raw and
									// through LT.
									int officeUp = 0;
									Vector allObj = ap_.GetRoomAllObj();
									for (int j = 0; j < allObj.Size(); j++){
										RoomObject obj = (RoomObject)allObj.ElementAt(j);
										if (obj.defType == 4) {
											if (
												ap_.objData_[obj.defType][obj.objType_].name.Equals("応接室") ||
												ap_.objData_[obj.defType][obj.objType_].name.Equals(MyFormBase.LT("応接室")))
											{
												officeUp = 20;
											}
										}
									}
									ratio += officeUp;
									ratio += ap_.player.serialEventUp_[0];
									upThema = 0;
								}
							}
							if (seEvent.attribute_ == 1) {
								// Attribute 1 events use slot 3.
								ratio += ap_.player.serialEventUp_[3];
								upThema = 3;
							}

							if (CanvasEx.GetRandInt(gc_, 100) <= ratio && seEvent.dayRandCheck_ == 1) {
								seEvent.dayRandCheck_ = 0;
								if (SerialEvent.TermAnalysis(seEvent.scrWindow_, seEvent.termScr_, seEvent.repParam_, comic, pub)) {
									// 発生したので上昇レベルを0にする
									if (upThema != int.MinValue) {
										if (AppData.DEBUG_INFO) {
											Log.Info("up event type=" + upThema + "addRate=" + ap_.player.serialEventUp_[upThema], null);
										}
										// Resetting the slot after a successful event restarts its
										// build-up from 0.
										ap_.player.serialEventUp_[upThema] = 0; 
									}
									comic.serialEventCount_[i]++;
									ap_.subEvent.AddElement(EventWindow.CreateSerialEvent(-1, seEvent, comic, pub));
									return true;
								}
							}
						}
					}
				}
			}

			// 月の始まり
			if (ap_.player.forwardMonth_) {
				// アシスタントの給料は月単位にする
				int totalSalary = 0;
				// When forwardMonth_ is set, pay_ of every human whose GetDefType() is 1, found
				// through assistantID_, is summed and taken from haveMoney in one step; a total of
				// 0 shows no popup.
				for (int i = 0; i < ap_.human_.Size(); i++) {
					Human human = (Human)ap_.human_.ElementAt(i);
					if (human.GetDefType() == 1) {
						totalSalary += ap_.assiData_[human.assistantID_].pay_;
					}
				}
				if (0 < totalSalary) {
					ap_.popUpMessasge.AddElement(
						EventWindow.CreatePopUpMessage(-1, ap_.player.headID_, ap_.player.bodyID_, MyFormBase.LT("今月のｱｼｽﾀﾝﾄの給料\n<0>万円が引かれました。", CanvasEx.CommaSeparate(totalSalary))));
					ap_.player.haveMoney -= totalSalary;
				}
			}

			// 全てのコミックの状態を更新させる
			for (int i = 0; i < ap_.comicList_.Size(); i++) {
				Comic comic = (Comic)ap_.comicList_.ElementAt(i);
				// Comics in state 1 gain one createDay_ per call that gets this far; calls that
				// returned early above don't count.
				if (comic.comicState_ == 1) {
					comic.createDay_++;
				}
			}

			// ++++ファンレター・アンケートイベント
			bool letterFlag = false;
			// 以前のレターの時間を減少させていく
			for (int i = ap_.player.fanLetterStack_.Size() - 1; 0 <= i; i--) {
				// Every queued fan letter loses one wait_ per call, whatever the state.
				FanLetterEvent flEvent = (FanLetterEvent)ap_.player.fanLetterStack_.ElementAt(i);
				flEvent.wait_--;
			}
			if (10 < state && state < 16) {
				// 条件を満たしているのならば、実行し、呼んでいるスタックからすぐに削除する。
				for (int i = 0; i < ap_.player.fanLetterStack_.Size(); i++) {
					FanLetterEvent letterData = (FanLetterEvent)ap_.player.fanLetterStack_.ElementAt(i);
					if (letterData.wait_ <= 0) {
						letterFlag = true;
						letterData.Execute();
						ap_.player.fanLetterStack_.RemoveElementAt(i);
						break;
					}
				}
			}
			// アンケートイベント
			if (!letterFlag && (lastDay % 14) == 4 && state == 12) {
				// 連載を持っているならば、ｱﾝｹｰﾄ開始ｲﾍﾞﾝﾄを発生させる。
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
					// Published at state 12 when no letter ran this call and lastDay % 14 is 4,
					// e.g. days 4 and 18.
					Comic comic = ap_.GetComic(ap_.player.serialIndex_);
					Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
					ap_.player.PublishFanLetter(1, comic, pub);
				}
			}
			// 期限を更新する・
			if (state == 0) {
				// Each publisher's deadLine_ on the current road drops by one per state 0 call;
				// the state 18 block reacts once it reaches 0 or less.
				for (int i = 0; i < ap_.publishData_[ap_.player.myRoad_].Length; i++) {
					Publisher pub = ap_.publishData_[ap_.player.myRoad_][i];
					pub.deadLine_--;
				}
			}

			// オートセーブ
			if (state == 6 && ap_.subEvent.Size() <= 0 && ap_.workWindow_ == null && autoSaveCount_ < 0) {
				// Auto-save needs state 6, an empty sub-event queue, no work window and
				// autoSaveCount_ below 0; setting it to 10 blocks the next save until the counter
				// is lowered again.
				ap_.Save(true);
				autoSaveCount_ = 10;
			}

			if (state == 10) {
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
					Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
					Comic comic = ap_.GetComic(ap_.player.serialIndex_);

					// These three events pass the running serial's comic and publisher to
					// ExeFixedEvent.
					if (0L < comic.movieGuestNum_) {
						if (ap_.CheckExeEvent(88)) {
							ap_.ExeFixedEvent(ap_.subEvent, 88, true, string.Empty, comic, pub);
						}
					}
					if (comic.serialEventFlag_[9] == 0) {
						if (ap_.CheckExeEvent(89)) {
							ap_.ExeFixedEvent(ap_.subEvent, 89, true, string.Empty, comic, pub);
						}
					}
					if (pub.getTrophyFlag_[2] == 0) {
						if (ap_.CheckExeEvent(90)) {
							ap_.ExeFixedEvent(ap_.subEvent, 90, true, string.Empty, comic, pub);
						}
					}
				}

				// 天才
				if (ap_.CheckExeEvent(91) && ap_.player.stateList[18] != 0) {
					ap_.ExeFixedEvent(91);
				}

				// オワコン
				if (ap_.CheckExeEvent(92)) {
					bool allTrophies = true;
					// The event fires only once every trophy is won: no entry is still 1, the unwon value.
					for (int i = 0; i < ap_.player.openTrophy_.Length; i++) {
						if (ap_.player.openTrophy_[i] == 1) {
							allTrophies = false;
						}
					}
					if (allTrophies) {
						ap_.ExeFixedEvent(92);
					}
				}

				// The milestones are separate ifs, so several can run in one call when
				// gameAllDate_ has passed more than one threshold and their events are still
				// allowed.
				if (5 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(8)) {
						ap_.ExeFixedEvent(8);
					}
				}

				if (182 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(77)) {
						ap_.ExeFixedEvent(77);
					}
				}

				if (365 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(78)) {
						ap_.ExeFixedEvent(78);
					}
				}

				if (547 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(79)) {
						ap_.ExeFixedEvent(79);
					}
				}

				if (730 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(80)) {
						ap_.ExeFixedEvent(80);
					}
				}

				if (1095 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(81)) {
						ap_.ExeFixedEvent(81);
					}
				}

				if (1460 <= ap_.player.gameAllDate_) {
					if (ap_.CheckExeEvent(82)) {
						ap_.ExeFixedEvent(82);
					}
				}
			}

			if (state == 12) {
				// ランクアップイベント
				for (int i = 0; i < ap_.rankData_.Length; i++) {
					RankData data = ap_.rankData_[i];
					// Only rank data for the current road and the rank one above comicRank_ is
					// tested, so ranks rise one at a time.
					if (data.mode_ == ap_.player.myRoad_ && data.rank_ == ap_.player.comicRank_ + 1) {
						// すべての条件が満たされているかチェックする
						bool[] termSerial = new bool[data.termScr_.Length];
						for (int j = 0; j < data.termScr_.Length; j++)
						{
							termSerial[j] = false;
							int[] termParam = data.termScr_[j];
							// Condition types: 0 always passes, 1 passes if any comic's
							// comicSaleAllNum_ reaches termParam[1], 2 if any publisher on the
							// road has confidence_ of at least termParam[1]; any other type stays
							// false and blocks the rank-up.
							if (termParam[0] == 0) {
								termSerial[j] = true;
							}
							if (termParam[0] == 1) {
								for (int k = 0; k < ap_.comicList_.Size(); k++) {
									Comic comic = (Comic)ap_.comicList_.ElementAt(k);
									if (termParam[1] <= comic.comicSaleAllNum_) {
										termSerial[j] = true;
									}
								}
							}
							if (termParam[0] == 2) {
								for (int k = 0; k < ap_.publishData_[ap_.player.myRoad_].Length; k++) {
									if (ap_.publishData_[ap_.player.myRoad_][k].confidence_ >= termParam[1]) {
										termSerial[j] = true;
									}
								}
							}
						}

						// All conditions must pass; rank data with no conditions passes at once.
						bool conditionCome = true;
						for (int j = 0; j < termSerial.Length; j++)
						{
							if (!termSerial[j]) {
								conditionCome = false;
							}
						}

						if (conditionCome) {
							ap_.ExeFixedEvent(7);
							ap_.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 4, data.name_, "\n", 0, -1));
							ap_.player.comicRank_++;
							Vector vector = new Vector();
							for (int j = 0; j < data.moveScr_.Length; j++) {
								int[] scr = data.moveScr_[j];
								// Only move entries whose first value is 1 become new finds, using
								// their second value.
								if (scr[0] == 1) {
									vector.AddElement(new int[] { scr[1] });
								}
							}
							ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, vector));
							if (ap_.CheckExeEvent(47)) {
								ap_.ExeFixedEvent(47);
							}
							if (ap_.player.comicRank_ == 10) {
								ap_.ExeFixedEvent(57);
								int trophyID = 23;
								Vector info = new Vector();
								info.AddElement(new int[] { ap_.trophyList_[trophyID].effectScr_ });
								ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, info));
								ap_.player.openTrophy_[trophyID] = 0;
								ap_.trophyList_[trophyID].getYear_ = ap_.player.stateList[2];
								ap_.trophyList_[trophyID].getMonth_ = ap_.player.stateList[3];
								ap_.trophyList_[trophyID].getDate_ = ap_.player.stateList[4];
								ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, trophyID));
							}

							// stateList[19] follows the new rank as (rank − 1) × 100 + 50, e.g.
							// rank 3 gives 250, with rank 10 using 999 instead of 950; old and new
							// values go into a report before returning.
							int upPinchScalePadding = ((ap_.player.comicRank_ - 1) * 100) + 50;
							if (ap_.player.comicRank_ == 10) {
								upPinchScalePadding = 999;
							}
							upPinchScalePadding = AppData.ClampMax(upPinchScalePadding, 999);
							ap_.subEvent.AddElement(EventWindow.CreateGeneralReport(-1, 1,
								new int[] { ap_.player.stateList[19], upPinchScalePadding }));
							ap_.player.stateList[19] = upPinchScalePadding;
							return true;
						}
					}
				}
			}

			if (state == 13) {
				// With || evaluated left to right, an int.MinValue requestIndex_ never reaches the
				// requestState_ index.
				if (ap_.player.requestIndex_ == int.MinValue ||
					ap_.player.requestState_[ap_.player.requestIndex_] == 0) {
					// 出版社からの依頼を断るか連載終了後に依頼が再び入ってこないかチェックする。
					for (int i = 0; i < ap_.publishData_[ap_.player.myRoad_].Length; i++) {
						Publisher pub = ap_.publishData_[ap_.player.myRoad_][i];
						// Only publishers whose release day matches today, who have some
						// confidence and who are not in no-request mode (flag 1) can visit.
						if (pub.releaseDate_[0] == ap_.player.stateList[10] && 0 < pub.confidence_ && pub.noRequestModeFlag_ == 1) {
							// Confidence above 3 counts as a serial offer and uses
							// serialAutoDenial_, otherwise readOneAutoDenial_; a 0 in the matching
							// flag skips the publisher.
							bool serialOk = (3 < pub.confidence_);
							if (serialOk && pub.serialAutoDenial_ == 0) {
								continue;
							}
							if (!serialOk && pub.readOneAutoDenial_ == 0) {
								continue;	
							}

							pub.visitCount_++;
							// 乱数で訪ねて来る
							if (CanvasEx.GetRandInt(gc_, 4) == 0 || 1 <= pub.visitCount_) {
								pub.visitCount_ = 0;
								// A visit happens only when visitWait_ drops below 0; the popup
								// and request window are queued and the call ends, so at most one
								// publisher visits per call.
								pub.visitWait_--;
								if (pub.visitWait_ < 0) {
									string talkStr = MyFormBase.LT("こんにちは\n<0>の者です。", pub.name);
									ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, pub.headID_, pub.bodyID_, talkStr, 1));
									ap_.subEvent.AddElement(EventWindow.CreateRequest(-1, pub));
									return true;
								}
							}
						}
					}
				}
			}

			if (state == 14) {
				int counter = 0;

				for (int i = 0; i < ap_.comicList_.Size(); i++) {
					Comic comic = (Comic)ap_.comicList_.ElementAt(i);
					// Each state 9 comic counts readOneWait_ down once per state 14 call; the
					// first to drop below 0 gets its result window and ends the call.
					if (comic.comicState_ == 9) {
						counter++;
						comic.readOneWait_--;
						if (AppData.DEBUG_INFO) {
							Log.Info(i + ":読切結果まで=" + comic.readOneWait_, null);
						}
						if (comic.readOneWait_ < 0) {
							Publisher pub = ap_.publishData_[ap_.player.myRoad_][comic.publisherIndex_];
							string talkStr = MyFormBase.LT("こんにちは\n<0>の者です。", pub.name);
							ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, pub.headID_, pub.bodyID_, talkStr, 1));
							ap_.subEvent.AddElement(EventWindow.CreateReadOneResult(-1, comic));
							return true;
						}
					}
				}

				// With no comic in state 9, a request left at state 3 is reset to 0; the bounds
				// check runs first so an out-of-range requestIndex_ is never used.
				if (counter <= 0) {
					// ステートが変なことになっているのかもしれない・・・
					if (0 <= ap_.player.requestIndex_ && ap_.player.requestIndex_ < ap_.player.requestState_.Length &&
						 ap_.player.requestState_[ap_.player.requestIndex_] == 3) {
						ap_.player.requestState_[ap_.player.requestIndex_] = 0;
					}
				}
			}

			if (state == 15) {

				for (int i = 0; i < ap_.comicList_.Size(); i++) {
					Comic comic = (Comic)ap_.comicList_.ElementAt(i);
					if (comic.comicState_ == 2 || comic.comicState_ == 19) {
						Publisher pub = ap_.publishData_[ap_.player.myRoad_][comic.publisherIndex_];
						// Judging happens when the publisher's release day equals
						// contributeJudgeDay_; state 19 comics use term 0, state 2 comics term 1.
						if (pub.releaseDate_[0] == comic.contributeJudgeDay_) {
							int judgeTerm = 1;
							if (comic.comicState_ == 19) {
								judgeTerm = 0;
							}
							// 採用作品が評価に回る
							int[] point = pub.GetPointJudgment(judgeTerm, pub.ColComicPoint(comic, false), comic);

							// ﾃﾞﾊﾞｯｸﾞ
							if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40)) {
								CanvasEx.ShowDialog(string.Empty, AppData.debugComicStr_);
								AppData.debugComicStr_ = string.Empty;
							}

							string talkStr = MyFormBase.LT("こんにちは\n<0>の者です。", pub.name);
							ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, pub.headID_, pub.bodyID_, talkStr,1));

							// 新人大賞
							if (pub.exeSerialNum_ == 0 && pub.getTrophyFlag_[0] == 1) {
								// The newcomer award applies while the publisher has no serial and
								// getTrophyFlag_[0] is 1; confidence before judging is kept to
								// decide on the change window.
								int lastConfidence = pub.confidence_;
								int trophyIndex = int.MinValue;
								string[] msg = new string[] { 
									MyFormBase.LT("なんと…\n新人大賞を受賞しました!\nこのあと表彰式が行われます。\n\nおめでとうございます。"),
									MyFormBase.LT("佳作を受賞しました!\nこちらが賞金になります。\n\nおめでとうございます。"),
									MyFormBase.LT("最終候補賞を受賞しました!\nこちらが賞金になります。")
								};
								int point2 = 0;
								// Grades 4, 3 and 2 map to award 0, 1 and 2, confidence_ 3, 2 and
								// 1 (assigned, not added), comic state 17, 16 and 15, and
								// experience 15, 9 and 6; any other grade leaves trophyIndex at
								// int.MinValue and the rejection branch runs.
								if (point[0] == 4) {
									trophyIndex = 0;
									pub.confidence_ = 3;
									comic.comicState_ = 17;
									point2 = 15;
								} else if (point[0] == 3) {
									trophyIndex = 1;
									pub.confidence_ = 2;
									comic.comicState_ = 16;
									point2 = 9;
								} else if (point[0] == 2) {
									trophyIndex = 2;
									pub.confidence_ = 1;
									comic.comicState_ = 15;
									point2 = 6;
								}

								if (trophyIndex != int.MinValue) {
									string[] talkText3 = new string[]{
										MyFormBase.LT("この度は、<0>に投稿ありがとうございます。", pub.magazineName),
										MyFormBase.LT("今回の選考では<0>先生の作品が…", ap_.player.GetFamilyName(true)),
										msg[trophyIndex]
									};
									ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, pub.headID_, pub.bodyID_, pub.GetName(), talkText3));
									if (trophyIndex == 0) {
										string talkTextName = MyFormBase.LT("<0>新人大賞を\n受賞しました", pub.magazineName);
										// Award trophies sit at pub.ID * 3, e.g. ID 2 uses 6;
										// getTrophyFlag_[0] is cleared so this publisher's
										// newcomer award can't repeat.
										ap_.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 3, talkTextName, "\n", 4, ap_.trophyList_[pub.ID * 3].imgID_));
										EventWindow windowData2 = EventWindow.CreateEventWindow(-1, 2, MyFormBase.LT("賞金<0>万円を入手", (long)point[1]), "\n", -1, -1);
										windowData2.eventPayPrice_ = point[1];
										// Prize money point[1] goes to eventAfterAddMoney_ and the
										// window, not to haveMoney here.
										ap_.eventAfterAddMoney_ += point[1];
										ap_.subEvent.AddElement(windowData2);
										ap_.player.stateList[13] += point2;
										pub.getTrophyFlag_[0] = 0;
										ap_.player.openTrophy_[pub.ID * 3] = 0;
										int counterA = pub.ID * 3;
										ap_.trophyList_[counterA].getYear_ = ap_.player.stateList[2];
										ap_.trophyList_[counterA].getMonth_ = ap_.player.stateList[3];
										ap_.trophyList_[counterA].getDate_ = ap_.player.stateList[4];
										ap_.trophyList_[counterA].getCompany_ = pub.ID;
										ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, counterA));
										Vector info = new Vector();
										info.AddElement(new int[] { ap_.trophyList_[counterA].effectScr_ });
										ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, info));
										ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, point2));
									}
									if (trophyIndex == 1) {
										EventWindow windowData3 = EventWindow.CreateEventWindow(-1, 2, MyFormBase.LT("賞金<0>万円を入手", (long)point[1]), "\n", -1, -1);
										windowData3.eventPayPrice_ = point[1];
										ap_.eventAfterAddMoney_ += point[1];
										ap_.subEvent.AddElement(windowData3);
										ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, point2));
										ap_.player.stateList[13] += point2;
									}
									if (trophyIndex == 2) {
										EventWindow windowData4 = EventWindow.CreateEventWindow(-1, 2, MyFormBase.LT("賞金<0>万円を入手", (long)point[1]), "\n", -1, -1);
										windowData4.eventPayPrice_ = point[1];
										ap_.eventAfterAddMoney_ += point[1];
										ap_.subEvent.AddElement(windowData4);
										ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, point2));
										ap_.player.stateList[13] += point2;
									}
									int counter1 = 0;
									// Publishers with nonzero confidence_ are counted after the
									// update; one or none runs events 16 and 9 when allowed, more
									// runs event 17 without a check.
									for (int counterB = 0; counterB < ap_.publishData_[ap_.player.myRoad_].Length; counterB++) {
										if (ap_.publishData_[ap_.player.myRoad_][counterB].confidence_ != 0) {
											counter1 = counter1 + 1;
										}
									}
									if (counter1 <= 1) {
										if (ap_.CheckExeEvent(16)) {
											 ap_.ExeFixedEvent(ap_.subEvent, 16, true, string.Empty, comic, pub);
										}
										if (ap_.CheckExeEvent(9)) {
											ap_.ExeFixedEvent(9);
										}
									}
									else {
										ap_.ExeFixedEvent(ap_.subEvent, 17, true, string.Empty, comic, pub);
									}
									if (trophyIndex == 0) {
										int[] arg3 = new int[] { 3, 4 };
										// The top award also picks mode 3 or 4 at random, gathers
										// that list from every road rank entry at or below
										// comicRank_, and shows it with flag 1 or 2 only when the
										// list isn't empty.
										int modeIndex = arg3[CanvasEx.GetRandInt(gc_, arg3.Length)];
										Vector v = new Vector();
										for (int j = 0; j < ap_.rankData_.Length; j++) {
											if (ap_.rankData_[j].mode_ == ap_.player.myRoad_ && ap_.player.comicRank_ >= ap_.rankData_[j].rank_) {
												ap_.rankData_[j].GetList(v, modeIndex);
											}
										}
										int flag1 = -1;
										if (modeIndex == 3) {
											flag1 = 1;
										}
										if (modeIndex == 4) {
											flag1 = 2;
										}
										if (0 < v.Size()) {
											ap_.subEvent.AddElement(EventWindow.CreateGetState(-1, flag1, v));
										}
									}
									// 評判を更新する
									if (lastConfidence < pub.confidence_) {
										ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, pub, 1));
									}
								}
								else {
									// State 18 marks an entry with no award; the call still
									// returns true after the talk window.
									comic.comicState_ = 18;
									string[] talkText2_1 = new string[]{
										MyFormBase.LT("この度は、<0>に投稿ありがとうございます。", pub.magazineName),
										MyFormBase.LT("今回の選考では<0>先生の作品は…", ap_.player.GetFamilyName(true)),
										MyFormBase.LT("残念ながら最終候補賞にも残りませんでした…。\n才能はあると思いますので頑張ってください。")
									};
									ap_.subEvent.AddElement(
										EventWindow.CreateTalkWindow(-1, pub.headID_, pub.bodyID_, pub.GetName(), talkText2_1));
								}
								return true;
							} else {

								// 新人以外
								int pointType = 0;
								string[] talkText2 = new string[] { MyFormBase.LT("とてつもなく好評でしたよ！\n\nこの人気は、本物かもしれません。\nこちらが原稿料になります。"), 
									MyFormBase.LT("なかなかの評判でしたよ。\n\nファンが少しずつ着いてきていますね。\nこちらが原稿料になります。"),
									MyFormBase.LT("そうですね。\nまぁまぁな評判でした。\n可もなく不可もなくといった所でしょうか。\nこちらが原稿料になります。"),
									MyFormBase.LT("出来が良くないので、不採用となりました。\nもう少し知識を入れてほしかったですね…。\nそれでは失礼します。")
								};
								int point4 = 0;
								// Grades 4, 3, 2 and anything else give talk 0 to 3 and experience
								// 15, 9, 6 and 3; talk 3 is the rejection, which pays no fee.
								if (point[0] == 4) {
									pointType = 0;
									point4 = 15;
								}
								else if (point[0] == 3) {
									pointType = 1;
									point4 = 9;
								}
								else if (point[0] == 2) {
									pointType = 2;
									point4 = 6;
								}
								else {
									pointType = 3;
									point4 = 3;
								}
								string[] talkText5 = new string[] {
									MyFormBase.LT("この間は原稿をありがとうございました。\n先生は新人ではないので読切作品として掲載しました。"),
									MyFormBase.LT("その結果…"),
									talkText2[pointType]
								};
								ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, pub.headID_, pub.bodyID_, pub.GetName(), talkText5));

								if (pointType != 3) {
									EventWindow windowData5 = EventWindow.CreateEventWindow(-1, 2, MyFormBase.LT("原稿料<0>万円を入手", (long)point[1]), "\n", -1, -1);
									windowData5.eventPayPrice_ = point[1];
									ap_.eventAfterAddMoney_ += point[1];
									ap_.subEvent.AddElement(windowData5);

									// 新人以外が好反応を最初の一回だけ得たならば経験値を獲得する
									if (pub.addExpFirstFlag_ == 1)
									{
										// Experience comes only with a publisher's first paid
										// result, tracked by addExpFirstFlag_.
										pub.addExpFirstFlag_ = 0;
										ap_.player.stateList[13] += point4;
										ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, point4));
									}
								}

								// Each non-newcomer result sets the comic to state 20 and returns,
								// so one comic at most is judged per call.
								comic.comicState_ = 20;
								ap_.subEvent.AddElement(EventWindow.CreateEvaluation(-1, comic, pub, point[0]));
								return true;
							}
						}
					}
				}
			}

			if (state == 16) {
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
					Comic comicData = ap_.GetComic(ap_.player.serialIndex_);
					// serialNum_ / 7 is integer division, e.g. 20 gives 2; the sale window and
					// reading effect start while comicSaleNum_ is below it.
					if (comicData.comicSaleNum_ < comicData.serialNum_/7) {
						ap_.subEvent.AddElement(EventWindow.CreateSaleComic(-1, comicData));
						readingProduction_ = 600;
						readingProductionType_ = AppData.Random(2);
						return true;
					}
				}
			}

			// 印刷所のチェック
			if (state == 18) {
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
					Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];

					// Printing needs the publisher's deadLine_ and stateList[8] both at 0 or
					// below.
					if (pub.deadLine_ <= 0 && ap_.player.stateList[8] <= 0) {
						Vector rObjs = ap_.GetRoomAllObj();
						// 印刷所があるのか？
						RoomObject chosen = null;
						for (int j = 0; j < rObjs.Size(); j++){
							RoomObject rObj = (RoomObject)rObjs.ElementAt(j);
							// The first room object whose item has an effect entry starting with 8
							// is chosen; chosen == null skips later objects and the break skips
							// later entries.
							if (rObj.item_ != null && chosen == null){
								int[][] data = ap_.dataList_[rObj.item_.effectNum_];
								foreach (int[] effectData in data) {
									if (effectData[0] == 8){
										chosen = rObj;
										break;
									}
								}
							}
						}

						// 印刷所使用ｲﾍﾞﾝﾄ
						if (chosen != null) {
							ap_.ExeFixedEvent(42);
							ap_.subEvent.AddElement(EventWindow.CreateUseItem(-1, chosen, 2));
						}
					}
				}
			}

			// 盗作発覚
			if (state == 19) {
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
					Publisher pub = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
					Comic comic = ap_.GetComic(ap_.player.serialIndex_);
					// Discovery is possible only while serialNum_ is at least 6 below
					// maxSerialNum_ and serialState_ is 0.
					if (comic.serialNum_ <= (pub.maxSerialNum_ - 6) && comic.serialState_ == 0) {
						if (AppData.DEBUG_INFO) {
							Log.Info("盗作wait=" + ap_.plagiarismWait_, null);
						}
						bool fateTime = false;
						// plagiarismWait_ counts down only while positive and fateTime is true
						// only on the call that brings it to 0, so each countdown gives one draw,
						// which must be at most 5.
						if (0 < ap_.plagiarismWait_) {
							ap_.plagiarismWait_--;
							if (ap_.plagiarismWait_ <= 0) {
								fateTime = true;
							}
						}
						int judge = CanvasEx.GetRandInt(gc_, 100);
						if (fateTime && AppData.DEBUG_INFO) {
							Log.Info("発覚確率=" + judge + "<=5", null);
						}
						// 発覚前になると確率で発覚す。
						if (fateTime && judge <= 5) {
							TalkData townData = ap_.talkList_[109];
							string name = pub.GetName(); // 編集部名 
							int head = pub.headID_; // 編集部の中の人
							int body = pub.bodyID_; // 編集部の中の人
							ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, head, body, name, townData.talkList));
							// serialState_ 1 marks the discovery and stops further checks for this
							// comic.
							comic.serialState_ = 1;
						}
					}
				} else {
					// Without a running serial the countdown is cleared.
					ap_.plagiarismWait_ = 0;
				}
			}

			if (state == 20) {
				// A true result from DeadLineExe(false) ends the call.
				bool flag = DeadLineExe(false);
				if (flag) {
					return true;
				}
			}

			// ランダム依頼オンリーモードチェック
			if (state == 21) {
				int counter1 = 0;
				int counter2 = 0;
				// counter1 counts open companies (openCompany_ 0) with positive confidence,
				// counter2 those whose noRequestModeFlag_ is 0; openCompany_'s length indexes
				// publishData_, so the road list must be at least as long.
				for (int i = 0; i < ap_.player.openCompany_.Length; i++) {
					if (ap_.player.openCompany_[i] == 0 && 0 < ap_.publishData_[ap_.player.myRoad_][i].confidence_) {
						counter1++;
						if (ap_.publishData_[ap_.player.myRoad_][i].noRequestModeFlag_ == 0) {
							counter2++;
						}
					}
				}
				// The count rises only when every such company has flag 0; otherwise it restarts
				// at 0. The advice talk comes on the call that takes it past 120, then it
				// restarts.
				if (0 < counter1 && 0 < counter2 && counter1 == counter2) {
					ap_.noRequestModeCount_++;
					if (AppData.DEBUG_INFO) { 
						Log.Info("依頼来ないｶｳﾝﾄ" + (120 - ap_.noRequestModeCount_), null); 
					}
					if (120 < ap_.noRequestModeCount_) {
						ap_.noRequestModeCount_ = 0;

						string[] talkStr = new string[] { 
							MyFormBase.LT("<0>先生。\n ここのところ読切や連載の依頼が来ないですが…", ap_.player.GetFamilyName(true)),
							MyFormBase.LT("出版社に作品を持ちこんでみてはいかがでしょうか。"),
							MyFormBase.LT("親密度が向上すれば、また依頼をもらえると思いますよ。")
						};
 						ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, 8, 5, MyFormBase.LT("落合川ひつじ"), talkStr));
						return true;
					}
				} else {
					ap_.noRequestModeCount_ = 0;
				}
			}

			// 連載中の場合にのみ実行
			if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3) {
				Comic comic = ap_.GetComic(ap_.player.serialIndex_);
				// saleRate_ is taken before the update and again after the reduction below.
				saleRate_ = comic.comicSaleRate_;

				if (0 < comic.comicSaleNum_) {
					if (0 < comic.comicSaleRate_) {
						// A positive rate is added to the total sold; the record popup needs more
						// than one comic in state 12 or 13 and the comic's flag at 1, which it
						// clears, so it shows once per comic.
						comic.comicSaleAllNum_ += comic.comicSaleRate_;

						// ｺﾐｯｸｽ総数最大記録更新
						if (ap_.player.netRank_.maxSaleNum_ < comic.comicSaleAllNum_) {
							ap_.player.netRank_.maxSaleNum_ = comic.comicSaleAllNum_;

							int updateCount = 0;
							for (int i = 0; i < ap_.comicList_.Size(); i++) {
								Comic comicE = (Comic)ap_.comicList_.ElementAt(i);
								if (comicE.comicState_ == 12 || comicE.comicState_ == 13) {
									updateCount++;
								}
							}

							if (1 < updateCount && comic.comicMaxSaleUpdataFlag_ == 1) {
								ap_.player.maxSaleUpdataAnimCount_ = 500;
								comic.comicMaxSaleUpdataFlag_ = 0;
								ap_.popUpMessasge.AddElement(EventWindow.CreatePopUpMessage(-1, 8, 5, MyFormBase.LT("コミックス売上新記録を達成しました。")));
							}
						}

						// The average covers every rankHistory entry but the last, using element
						// [0]; subRate_ is a random value between the last entry and that average
						// and is taken off the rate.
						int totalAverage = 0;
						int counterA;
						for (counterA = 0; counterA < comic.rankHistory.Size() - 1; counterA++) {
							totalAverage += ((int[]) comic.rankHistory.ElementAt(counterA))[0];
						}
						totalAverage /= (comic.rankHistory.Size() - 1);

						int last = ((int[]) comic.rankHistory.LastElement())[0];
						subRate_ = CanvasEx.GetRand(gc_, last, totalAverage);
						comic.comicSaleRate_ -= subRate_;
						saleRate_ = comic.comicSaleRate_;
						// Income is the rate divided by 220 in integer steps, e.g. 1100 gives 5;
						// below 220 a small amount is paid only when GetRandInt(gc_, 4) returns 0.
						if (0 < comic.comicSaleRate_ / 220) {
							ap_.player.haveMoney += comic.comicSaleRate_ / 220;
						} else {
							if (CanvasEx.GetRandInt(gc_, 4) == 0) {
								ap_.player.haveMoney += CanvasEx.GetRand(gc_, 1, 2);
							}
						}
					} else {
						// A rate of 0 or less still adds a small random amount to the total, with
						// money paid only when GetRandInt(gc_, 20) returns 0.
						comic.comicSaleAllNum_ += CanvasEx.GetRand(gc_, 1, 2);
						if (CanvasEx.GetRandInt(gc_, 20) == 0) {
							ap_.player.haveMoney += CanvasEx.GetRand(gc_, 1, 2);
						}
					}
				}

				// 実績獲得のチェック
				CheckComicAchieve(comic);
			}

			// ｺﾐｯｸｽ売り上げの実績獲得のカウントダウン
			if (comicSaleAchieveCount_ >= 0) {
				// -1 means idle: while the count is 0 or more it drops by one per call, and on
				// reaching 0 or less both count and value return to -1.
				comicSaleAchieveCount_--;
				if (comicSaleAchieveCount_ <= 0) {
					comicSaleAchieveValue_ = -1;
					comicSaleAchieveCount_ = -1;
				}
			}

			// Reaching here means no block ended the call early.
			return false;
		}
	}
}
