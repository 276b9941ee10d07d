/*
 * Runs one frame of the outing flow as a state machine keyed on winExeNum_: 0 picks a destination
 * and pays for it, 1 runs the clock and rolls effects, 2 animates and applies one rolled effect, 3
 * either continues the clock or goes back to the list, and 4 wraps up. The method returns true
 * only from state 4 and false on every other path, so the caller keeps calling it until then. When
 * highSpeed is true only state 1 does any work, so the clock can be fast-forwarded without input
 * or animation. Progress lives in the window's fields and in ap_.
 */
using System;
using mySystem;
using mySystem.lib.counter;
using mySystem.ui;
using UnityEngine;
using bririlin.unity.ui;
using java.util;
using main;
using script;
using system;
using objects;

namespace resource{
	public partial class EventWindow{

		/// 各自の時刻が刻まれるときのパラメータ増減と確率チェック
		/// この時はFFWDで早送り
		bool ProGoOutHome( bool highSpeed ){
			if( winExeNum_ == 0 && !highSpeed ){
				bool dialogFlag = false;

				// A dialog opened on an earlier frame is driven here. Once it closes, pushState 0
				// counts as a confirmation and sets dialogFlag, which lets the start branch below
				// run without a key press on this frame.
				if( dialog_ != null ){
					if( dialog_.Process() ){
						if( dialog_.dialogPushState == 0 ){
							dialogFlag = true;
						} /*if*/
						else {
							dialogFlag = false;
						} /*if*/
						dialog_ = null;
					} /*if*/
				 } /*if*/

				gc_.SetSoftLabel( "" , BririlinText.LT("戻る" ) , null , null );  // ソフトキーラベル設定

				// メニューに戻る
				if( mySystem.ui.CanvasEx.GetKeyD( gc_, 4194304 ) ){
					// The back key leaves through state 4, which also marks browsed entries as
					// seen.
					winExeNum_ = 4;
					return false;
				} /*if*/

				// Number of visible rows passed to ScrollPro.
				int selNum = 3;

				// カーソル操作
				bool upKey = mySystem.ui.CanvasEx.GetKeyDtoA( gc_, 131072 );
				bool downKey = mySystem.ui.CanvasEx.GetKeyDtoA( gc_, 524288 );
				winFocus_[0] = FocusPro( winFocus_[0] , goOutList_.Size() , 0 );
				ScrollPro( winFocus_[0] , goOutList_.Size() , selNum , upKey , downKey );

				GoOutData selData =	(GoOutData)goOutList_.ElementAt( winFocus_[0] );

				// 出掛け初期化処理
				int i;
				// Each frame the highlighted entry's counter grows, and once it exceeds 10 (the
				// 11th frame on it) the entry is marked as seen. Other entries with a positive
				// counter drop back to 1, so they stay flagged for state 4 but must count up
				// again. selData.ID must be a valid index into goOutNewWait_ and goOutFirstFlag_.
				for( i = 0; i < goOutNewWait_.Length; i++ ){
					if( i == selData.ID ){
						goOutNewWait_[selData.ID]++;
						if( 10 < goOutNewWait_[selData.ID] ){
							ap_.goOutFirstFlag_[selData.ID] = 1;
						} /*if*/
					} /*if*/
					else {
						if( 0 < goOutNewWait_[i] ){
							goOutNewWait_[i] = 1;
						} /*if*/
					} /*if*/
				} /*for*/

			 	// True once stateList[8] has reached stateList[19]; starting then needs an extra
			 	// yes/no confirmation.
			 	bool lastFlag = ap_.player.stateList[8] >= ap_.player.stateList[19] ;

					
				// スタート
				if( ( CanvasEx.GetKeyD( gc_, 1048576 ) || dialogFlag ) ){
               	 	// The first press opens the dialog and returns. A later confirmation sets
               	 	// dialogFlag, which skips this block and goes on to the start checks.
               	 	if( lastFlag && dialog_ == null && !dialogFlag ){
                        dialog_ =
                            CreateDialogWindow( -1 , BririlinText.LT("知識が最大です。出かけますか?") , 1 );
                        return false;
                    } /*if*/	

                    GoOutData gDat = (GoOutData)goOutList_.ElementAt( winFocus_[0] );
					// 出かけ記録を設定
					ap_.goOutFirstFlag_[gDat.ID] = 1;

	                // Entry ID 0 skips the money check. Stamina is compared in tenths: with
	                // physicalPoint_ 45 and costTime_ 4, 45/10 = 4 is not above 4, so the trip is
	                // refused. Each refusal puts an error dialog at the front of subEvent and
	                // stays in state 0.
	                if( ap_.player.haveMoney - gDat.cost_ < 0 && gDat.ID != 0 ){
						// エラーメッセージ
						refreshBackImgFlag_ = true;

						ap_.subEvent.
                               InsertElementAt( CreateDialogWindow( -1 , BririlinText.LT("お金が足りません") , 0 ) , 0 );

					} /*if*/
					else if( ap_.player.physicalPoint_/10 <= gDat.costTime_ ){
						// エラーメッセージ
						refreshBackImgFlag_ = true;
						ap_.subEvent.
                               InsertElementAt( CreateDialogWindow( -1 , BririlinText.LT("体力が足りません") , 0 ) , 0 );

					} /*else*/
					else {
							// ビックリ初期化
						for( i = 0; i < ap_.human_.Size(); i++ ){
							Human h = (Human)ap_.human_.ElementAt( i );
							h.MoveStateInit();
						} /*for*/
						ap_.curLockHumanIndex_ = int.MinValue;

						// 下の画面に戻して
						ap_.cameraMode_ = 0;
						
						ap_.player.actionState[2] = 0;  // 椅子に座ってる判定
						
						// playNum counts trips to this destination; state 4 compares it with the
						// eventScr_ thresholds.
						gDat.playNum++;
						
						ap_.player.haveMoney -= gDat.cost_;
						int timeVal = gDat.costTime_;
						goOutHaveCarFlag_ = false;
						// 車補正
						Vector objVector = ap_.GetRoomAllObj();
   						// Each matching garden object halves timeVal again with integer division,
   						// so one turns 5 hours into 2 and two turn it into 1. goOutHaveCarFlag_
   						// also makes every elapsed hour eligible for an event roll.
   						for( i = 0; i < objVector.Size(); i++ ){
							RoomObject roO = (RoomObject)objVector.ElementAt( i );
					       if( roO.defType == 4 ){ // 庭オブジェ
							     if( ( ap_.objData_[roO.defType][roO.objType_].name.Equals( "駐車場" ) ||
                                         ap_.objData_[roO.defType][roO.objType_].name.Equals( BririlinText.LT("駐車場")) ) ){
									timeVal = timeVal/2;
									goOutHaveCarFlag_ = true;
								}
						   }
						} /*if*/


						// timeVal full hours of width TimeHourWidth, plus the rest of the current
						// hour, plus timeVal. With TimeHourWidth 60, stateList[6] 20 and timeVal 2
						// this gives 120 + 40 + 2 = 162. goOutNowMinute_ counts down from it by
						// one per state-1 pass.
						goOutAllMinute_
							= timeVal*Player.TimeHourWidth + ( Player.TimeHourWidth - ap_.player.stateList[6] )
							 + timeVal;
						goOutNowMinute_ = goOutAllMinute_; 
						// 座り開始
						goOutExeFlag_ = true;
						goOutTime_ = timeVal;
						winExeNum_ = 1;
					} /*else*/
				} /*if*/
			} /*if*/
			// GO 演算 
			else if( winExeNum_ == 1 ){
				// The clock stops while the early-return dialog is open. Confirming it ends the
				// trip: the remaining time becomes 0 and state 2 runs with goOutExePoint_ 0, so
				// the last effect type is applied with no change before state 3 offers the way
				// back.
				if( dialog_ != null ){
					if( dialog_.Process() ){
						if( dialog_.dialogPushState == 0 ){
							goOutTime_ = 0;
							goOutExeEventFlag_ = true;
							goOutExeFlag_ = true;
							goOutAnimCount_.SetInterval( 2 );
							goOutAnimPos_[0] = -16;
							goOutAnimPos_[1] = -32;
							goOutAnimStep_ = 0;
							goOutAnimCount_.Reset();
							ap_.player.forwardClockFlag = false;
							winFocus_[1] = 0;
							goOutExePoint_ = 0;
							winExeNum_ = 2;
							dialog_ = null;
							return false;
						} /*if*/
						dialog_ = null;
					} /*if*/
					return false;
				} /*if*/

				gc_.SetSoftLabel( "" , "" , null , null ); // ソフトキーラベル設定

				// forwardClockFlag lets the player clock run. Only passes where GetForwardHour
				// reports elapsed hours reach the hourly branch below.
				ap_.player.forwardClockFlag = true;
				goOutTime_ -= ap_.player.GetForwardHour();
				goOutNowMinute_ -= 1;
				
				if( goOutTime_ < 0 ){
					goOutTime_ = 0;
				} /*if*/

				// 時間経過
				if( 0 != ap_.player.GetForwardHour() ){
					GoOutData nDat = (GoOutData)goOutList_.ElementAt( winFocus_[0] );
					
					// 全常時：体力減少
					ap_.player.physicalPoint_ -= 10;
					if( ap_.player.physicalPoint_ < 0 ){
						ap_.player.physicalPoint_ = 0;
					} /*if*/

					// 疲労判定
					if( ap_.player.actionState[3] == 0 ){
						winExeNum_ = 4;
						return false;
					} /*if*/
					
					// 二時間毎判定
	                if( 0 == ( goOutTime_ % 2 ) || goOutHaveCarFlag_ ){
						if( CanvasEx.GetRandInt( gc_ , 100 ) <= nDat.exeRatio_ || goOutTime_ <= 0 ){
							int eNum = 0;
							int in2;
							int in1 = 0;
							// 確率０を引く場合のチェック
							while( true ){
								in1++;
								if( 300 < in1 ){
									break;
								} /*if*/
								in2 = AppData.Random( nDat.effectScr_.Length );

								// 不必要な進行条件を省く
								if( nDat.effectScr_[in2][1] == 3 ){
									if( ap_.comStage_[nDat.effectScr_[in2][4]].createNum == 0 ){
										continue;
									} /*if*/
								} /*if*/
								else if( nDat.effectScr_[in2][1] == 4 ){
									if( ap_.comTheme_[nDat.effectScr_[in2][4]].createNum == 0 ){
										continue;
									} /*if*/
								} /*if*/

								if( CanvasEx.GetRandInt( gc_ , 100 ) <= nDat.effectScr_[in2][0] ){
									eNum = in2;
									break;
								} /*if*/
							} /*while*/

							goOutExeStr_ = nDat.effectName_[eNum];
							goOutExeType_ = nDat.effectScr_[eNum][1];
							goOutExePoint_ = AppData.Random( nDat.effectScr_[eNum][2] , nDat.effectScr_[eNum][3] );
							if( 3 == goOutExeType_ || 4 == goOutExeType_ ){
								goOutExeTypeId_ = nDat.effectScr_[eNum][4];
							} /*if*/
							else {
								goOutExeTypeId_ = 0;
							} /*else*/


							// 家にあるオブジェを参照して補正
							bool cameraFlag = false;
							bool kazariFlag = false;
							Vector objVector = ap_.GetRoomAllObj();
   							for( int i = 0; i < objVector.Size(); i++ ){
								RoomObject roO = (RoomObject)objVector.ElementAt( i );
						       if( roO.defType == 2 ){ // オブジェ
								     if( ( ap_.objData_[roO.defType][roO.objType_].name.Equals( "ﾋﾞﾃﾞｵｶﾒﾗ" ) ||
	                                         ap_.objData_[roO.defType][roO.objType_].name.Equals( BririlinText.LT("ﾋﾞﾃﾞｵｶﾒﾗ")) ) ){
										cameraFlag = true;
									} /*if*/
								     if( ( ap_.objData_[roO.defType][roO.objType_].name.Equals( "ﾃﾞｼﾞﾀﾙｶﾒﾗ" ) ||
	                                         ap_.objData_[roO.defType][roO.objType_].name.Equals( BririlinText.LT("ﾃﾞｼﾞﾀﾙｶﾒﾗ") ) ) ){
										kazariFlag = true;
									} /*if*/
								} /*if*/
							} /*if*/
							if( 0 < goOutExePoint_ ){
								if( kazariFlag ){
									goOutExePoint_ = goOutExePoint_*12/10;
								} /*if*/
							
								if( cameraFlag ){
									goOutExePoint_ = goOutExePoint_*14/10;
								} /*if*/
							} /*if*/

				// 0金貨補正
				if( goOutExeType_ == 0 && 1000 <= ap_.player.haveMoney ){
					goOutExePoint_ = 1;
				} /*if*/
							


							// 座り開始
							goOutExeEventFlag_ = true;
							goOutExeFlag_ = true;
							goOutAnimCount_.SetInterval( 2 );
							goOutAnimPos_[0] = -16;
							goOutAnimPos_[1] = -32;
							goOutAnimStep_ = 0;
							goOutAnimCount_.Reset();
							ap_.player.forwardClockFlag = false;
							winFocus_[1] = 0;
							winExeNum_ = 2;

						} /*if*/
					} /*if*/
				} /*if*/
				else {
					// 自主的に帰宅するルート
					if( !highSpeed && CanvasEx.GetKeyD( gc_, 1048576 ) ){
                    	dialog_ =
                            CreateDialogWindow( -1 , BririlinText.LT("途中ですが帰宅しますか?") , 1 );
						ap_.player.forwardClockFlag = false;
					} /*if*/
				} /*else*/
			} /*else if*/
			// 各サブイベント表示 
			else if( winExeNum_ == 2 && !highSpeed ){
				// フレームが表示されるアニメ
				if( goOutAnimStep_ == 0 ){
					goOutAnimCount_.BlinkCount();
					if( 6 < goOutAnimCount_.GetPassCount() ){
						goOutAnimCount_.Reset();
						goOutAnimStep_++;
					} /*if*/

				} /*if*/
				// X座標動く
				if( goOutAnimStep_ == 1 ){
					int aNumX = 0;
					for( int i = 0; i < goOutAnimPos_.Length; i++ ){
						goOutAnimPos_[i]+=2;
					
						if( 0 < goOutAnimPos_[i] ){
							goOutAnimPos_[i] = 0; 	
						} /*if*/

						aNumX+=goOutAnimPos_[i];
					} /*for*/				


					// 全部終わり
					if( aNumX == 0 ){
						// The third offset starts at +20 for a gain and -20 for a loss or zero,
						// and step 3 brings it back.
						if( 0 < goOutExePoint_ ){
							goOutAnimPos_[2] = 20;
						} /*if*/
						else {
							goOutAnimPos_[2] = -20;
						} /*else*/
						goOutAnimStep_++;
						goOutAnimCount_.SetInterval( 2 );
						goOutAnimCount_.SetFlag( false );
						// 初期ウェイト入れとく
						goOutAnimWait_ = 5;
					} /*if*/
				} /*if*/
				
				// 数字表示
				if( goOutAnimStep_ == 2 ){
					// The wait of 5 is counted down to below zero, so blinking starts on the sixth
					// pass.
					goOutAnimWait_--;		
					if( goOutAnimWait_ < 0 ){
						goOutAnimCount_.BlinkCount();
						if( 6 < goOutAnimCount_.GetPassCount() ){
							// 数字変更
							if( goOutExeType_ == 0 ){
								ap_.player.haveMoney += goOutExePoint_;
								goOutExeAllMoney_ += goOutExePoint_;
							} /*if*/
							else if( goOutExeType_ == 1 ){
								// Stamina is stored in tenths, so a point of 3 adds 30. It is then
								// clamped between 0 and ten times GetTotalParam()[0].
								ap_.player.physicalPoint_ += goOutExePoint_*10;

								int[] tParam = ap_.player.GetTotalParam();
								if( ap_.player.physicalPoint_ < 0 ){
									ap_.player.physicalPoint_ = 0;
								} /*if*/
								if( tParam[0]*10 < ap_.player.physicalPoint_ ){
									ap_.player.physicalPoint_ = tParam[0]*10;
								} /*if*/
							} /*else*/
							else if( goOutExeType_ == 2  ){
								ap_.AddKnowPoint( goOutExePoint_ );
							} /*else if*/
							else if( goOutExeType_ == 3  ){
								// The old count is kept for display. Reaching LvUpTable[Lv] raises
								// the level by one and resets createNum to 0, which drops any
								// surplus, so one event gains at most one level. At the end of the
								// table no further levels are gained.
								goOutExeDispOldPoint_ = ap_.comStage_[goOutExeTypeId_].createNum;
								ap_.comStage_[goOutExeTypeId_].createNum += goOutExePoint_;
								if( ap_.comStage_[goOutExeTypeId_].Lv < script.ComicData.LvUpTable.Length &&
									   script.ComicData.LvUpTable[ap_.comStage_[goOutExeTypeId_].Lv] <= ap_.comStage_[goOutExeTypeId_].createNum ) {
									ap_.comStage_[goOutExeTypeId_].Lv++;
									ap_.comStage_[goOutExeTypeId_].createNum = 0;
								} /*if*/
							} /*else if*/
							else if( goOutExeType_ == 4  ){
								goOutExeDispOldPoint_ = ap_.comTheme_[goOutExeTypeId_].createNum;
								ap_.comTheme_[goOutExeTypeId_].createNum += goOutExePoint_;
								if( ap_.comTheme_[goOutExeTypeId_].Lv < script.ComicData.LvUpTable.Length &&
									   script.ComicData.LvUpTable[ap_.comTheme_[goOutExeTypeId_].Lv] <= ap_.comTheme_[goOutExeTypeId_].createNum ) {
									ap_.comTheme_[goOutExeTypeId_].Lv++;
									ap_.comTheme_[goOutExeTypeId_].createNum = 0;
								} /*if*/
							} /*else if*/

							ap_.sndMana_.PlaySe( 7 );
							goOutAnimCount_.Reset();
							goOutAnimStep_++;
						} /*if*/
					} /*if*/
				} /*if*/

				// 戻る
				if( goOutAnimStep_ == 3 ){
					// Step 3 moves the third offset back to 0 by 2 per pass. It then holds until
					// the count exceeds 2, or 5 for stage and theme effects, before going to state
					// 3.
					if( goOutAnimPos_[2] != 0 ){
						if( 0 < goOutAnimPos_[2] ){
							goOutAnimPos_[2] -= 2;
							if( goOutAnimPos_[2] < 0 ){
								goOutAnimPos_[2] = 0;
							} /*if*/
						} /*if*/
						else{
							goOutAnimPos_[2] += 2;
							if( 0 < goOutAnimPos_[2] ){
								goOutAnimPos_[2] = 0;
							} /*if*/
						} /*else*/
					} /*if*/
					else {
						goOutAnimCount_.Count();
						int tCount = 
							( goOutExeType_ != 3 && goOutExeType_ != 4 )
								? 2 : 5;
						if( tCount < goOutAnimCount_.GetPassCount() ){
							winExeNum_ = 3;
						} /*if*/
					} /*else*/
				} /*if*/
			} /*else if*/
			// 演算おわり
			else if( winExeNum_ == 3 && !highSpeed ){
				// 帰宅ボタン表示
				if( goOutTime_ <= 0 ){
					gc_.SetSoftLabel( "" , BririlinText.LT("帰宅" ) , null , null );  // ソフトキーラベル設定

					// もう一度演算へ戻る
					if( CanvasEx.GetKeyD( gc_, 4194304 ) ){
						winExeNum_ = 0;
					} /*if*/
					// 脱出ボタン
					if( CanvasEx.GetKeyD( gc_ , 1048576 ) ){
						winExeNum_ = 0;
					} /*if*/
				} /*if*/
				else {
					goOutExeEventFlag_ = false;

					gc_.SetSoftLabel( "" , "" , null , null ); // ソフトキーラベル設定

					winExeNum_ = 1;
				} /*else*/
			} /*else if*/
			// おわり
			else if( winExeNum_ == 4 && !highSpeed ){
				// ビックリ初期化
				if( goOutExeFlag_ ){	
					int i;
					for( i = 0; i < ap_.human_.Size(); i++ ){
						Human h = (Human)ap_.human_.ElementAt( i );
						h.moveWait_ = i * 5;
					} /*for*/ 
					Vector happenVector = new Vector();
					for( int k = 0; k < ap_.goOutData_.Length; k++ ){
						GoOutData gData = ap_.goOutData_[k];

						for( int j = 0; j < gData.eventScr_.Length; j++ ){
							int[] fScr = gData.eventScr_[j];
							if( 1 < fScr.Length && fScr[0] <= gData.playNum ){
								happenVector.AddElement( new int[]{ fScr[1] } );
							} /*if*/
						} /*for*/
					} /*for*/
					if( 0 < happenVector.Size() ){
						ap_.subEvent.AddElement( CreateNewFind( -1 , happenVector ) );
					} /*if*/
				} /*if*/

				// 新発見フラグ立て
				for( int i = 0; i < goOutNewWait_.Length; i++ ){
					if( 0 < goOutNewWait_[i] ){
						ap_.goOutFirstFlag_[i] = 1;
					} /*if*/
				} /*for*/

				// This is the only path that tells the caller the outing is finished.
				return true;
			} /*else if*/



			return false;

		} /*ProGoOutHome*/	
	}
}
