/*
 * Drives a hidden debug menu for the event window. The menu runs only while AppData.DEBUG_INFO is
 * set, and its entries are laid out in pages of 15. Each frame DebugProcess reads keys through
 * CanvasEx, works out which numbered entry has focus, and runs that entry's action. Actions flip
 * AppData.debugFlag entries, edit player, publisher, assistant and equipment data in ap_, or
 * insert a preview EventWindow at position 0 of ap_.subEvent. Choices that an entry keeps between
 * frames live in the winFocus_ slots, with one slot per entry. The method returns true only when
 * the key that closes the menu is pressed.
 */
using System;

using system;

using java.lang;

using mySystem;
using mySystem.ui;

using main;
using form;
using bririlin.unity.util;

using ResourceFactory = bririlin.unity.io.ResourceFactory;
using Publisher = script.Publisher;
using Human = objects.Human;
using ObjectData = script.ObjectData;
using ObjectBase = objects.ObjectBase;
using AssistantData = script.AssistantData;
using SerialEvent = script.SerialEvent;
using TalkData = script.TalkData;
using Assert = bririlin.Assert;

namespace resource
{
	public partial class EventWindow
	{
		/// <summary>
		/// Called once per frame; returns true to leave debug mode and false otherwise, including
		/// every frame where DEBUG_INFO is off. Every entry below is tested on its own, so only the
		/// entry whose number matches debugFocus reacts during a given frame.
		/// </summary>
		private bool DebugProcess()
		{
			//テスト用機能
			if( AppData.DEBUG_INFO ){
				// The soft labels are set again every frame so they stay correct while the menu is
				// open.
				gc_.SetSoftLabel(BririlinText.LT("次ﾍﾟｰｼﾞ"), BririlinText.LT("戻る"), null, null);
				// This is checked before any entry runs, so pressing this key leaves at once and
				// no entry acts in that frame.
				if ( CanvasEx.GetKeyD(gc_, 4194304) ) {
					//デバッグモード終了
					return true;
				}
				if ( CanvasEx.GetKeyD(gc_, 2097152) ) {
					// Gets a page count from the length of debugStr_, then adds one page whenever
					// that quotient is not a multiple of 15. With 57 entries this gives 57/15 = 3,
					// and 3 % 15 is not 0, so there are 4 pages; the focus then cycles 0,1,2,3,0.
					int debugPageMax = debugStr_.Length/15;
					if ( debugPageMax % 15 != 0 ) debugPageMax++;
					debugPageFocus_ = (debugPageFocus_+1)%debugPageMax;
				}
				if ( CanvasEx.GetKeyDtoA(gc_, 131072) ) {
					// Adding 15 before the modulo keeps the row in 0..14, so moving up from row 0
					// wraps to row 14 and does not go negative.
					debugFocus_ = (debugFocus_-1+15)%15;
				}
				if ( CanvasEx.GetKeyDtoA(gc_, 524288) ) {
					debugFocus_ = (debugFocus_+1)%15;
				}
				// Turns page and row into the entry number that every branch below compares
				// against. For example, page 2 row 3 gives 2*15+3 = 33.
				int debugFocus = debugPageFocus_*15+debugFocus_;
				// Entries 0, 1, 20, 21, 26, 35, 39 and 40 all follow this pattern: a press of
				// 1048576 switches the matching debugFlag slot between 0 and 1, and any nonzero
				// value becomes 0.
				if( debugFocus == 0 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[0] == 0 ){
						AppData.debugFlag[0] = 1;
					}else{
						AppData.debugFlag[0] = 0;
					}
				}
				if( debugFocus == 1 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[1] == 0 ){
						AppData.debugFlag[1] = 1;
					}else{
						AppData.debugFlag[1] = 0;
					}
				}
				if( debugFocus == 2 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					ap_.subEvent.InsertElementAt(CreateDebugHumanAnime(), 0);
				}
				// FocusPro is given winFocus_[1] with a count of 2, and the result picks which big
				// event is created when the entry is confirmed.
				if( debugFocus == 3 ) {
					winFocus_[1] = FocusPro(winFocus_[1], 2, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						ap_.subEvent.InsertElementAt(CreateBigEvent(-1, winFocus_[1],null,null), 0);
					}
				}
				// Keeps stateList[3] within 1..12. Key 65536 lowers it and 262144 raises it, and a
				// value already at the limit is left unchanged.
				if( debugFocus == 4 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( ap_.player.stateList[3] > 1 ){
							ap_.player.stateList[3]--;
						}
					}
					else if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( ap_.player.stateList[3] < 12 ){
							ap_.player.stateList[3]++;
						}
					}
				}
				// Same stepping as entry 4, but stateList[4] is kept within 1..30.
				if( debugFocus == 5 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( ap_.player.stateList[4] > 1 ){
							ap_.player.stateList[4]--;
						}
					}
					else if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( ap_.player.stateList[4] < 30 ){
							ap_.player.stateList[4]++;
						}
					}
				}
				if( debugFocus == 6 ) {
					//---お金
					if ( CanvasEx.GetKeyDtoA(gc_, 1048576) ) {
						// The amount grows with how long the key has been held. Under 50 it adds
						// 1000 and under 100 it adds 5000. Above that the formula is used: at 250
						// it gives (25)*2*1000*(3)*(1) = 150000 per frame.
						int waitTime = CanvasEx.GetKeyWaitTime(gc_, 1048576);
						if( waitTime < 50 ){
							ap_.player.haveMoney += 1000;
						}else if( waitTime < 100 ){
							ap_.player.haveMoney += 5000;
						}else{
							ap_.player.haveMoney += (waitTime/10) * 2 * 1000 * ((waitTime/100)+1) * ((waitTime/1000)+1);
						}
					}
					else if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						int waitTime = CanvasEx.GetKeyWaitTime(gc_, 65536);
						if( waitTime < 50 ){
							ap_.player.haveMoney += 1000;
						}else if( waitTime < 100 ){
							ap_.player.haveMoney += 5000;
						}else{
							ap_.player.haveMoney += (waitTime/10) * 2 * 1000 * ((waitTime/100)+1) * ((waitTime/1000)+1);
						}
					}
					else if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						int waitTime = CanvasEx.GetKeyWaitTime(gc_, 262144);
						if( waitTime < 50 ){
							ap_.player.haveMoney -= 1000;
						}else if( waitTime < 100 ){
							ap_.player.haveMoney -= 5000;
						}else{
							ap_.player.haveMoney -= (waitTime/10) * 2 * 1000 * ((waitTime/100)+1) * ((waitTime/1000)+1);
						}
					}
				}
				if( debugFocus == 7 ) {
					//---画力
					if ( CanvasEx.GetKeyDtoA(gc_, 1048576) || CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						// The larger step is used only when both keys have been held at least 50,
						// because a short hold on either one keeps the step at 10.
						if( CanvasEx.GetKeyWaitTime(gc_, 1048576) < 50
						   || CanvasEx.GetKeyWaitTime(gc_, 65536) < 50 ){
							ap_.player.stateList[8] += 10;
						}else{
							ap_.player.stateList[8] += 50;
						}
						// After raising, the value is capped at 999. Lowering it in the branch
						// below floors it at 0.
						int personMaxRate = 999;
						if( personMaxRate < ap_.player.stateList[8] ){
							ap_.player.stateList[8] = personMaxRate;
						}
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 262144) < 50 ){
							ap_.player.stateList[8] -= 10;
						}else{
							ap_.player.stateList[8] -= 50;
						}
						if( ap_.player.stateList[8] < 0 ){
							ap_.player.stateList[8] = 0;
						}
					}
				}
				// This entry only raises its value, by 10 or 50, up to 999. It has no key that
				// lowers it.
				if( debugFocus == 10 ) {
					//---画力介入
					if ( CanvasEx.GetKeyDtoA(gc_, 1048576) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 1048576) < 50 ){
							ap_.player.stateList[13] += 10;
						}else{
							ap_.player.stateList[13] += 50;
						}
						int personMaxRate = 999;
						if( personMaxRate < ap_.player.stateList[13] ){
							ap_.player.stateList[13] = personMaxRate;
						}
					}
				}
				// Entries 8 and 9 step stateList[19] and stateList[20] by 1 or by 5 once a key is
				// held, capped at 999. Unlike entry 7, lowering stops at 1 and not at 0.
				if( debugFocus == 8 ) {
					//---体力
					if ( CanvasEx.GetKeyDtoA(gc_, 1048576) || CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 1048576) < 50
						   || CanvasEx.GetKeyWaitTime(gc_, 65536) < 50 ){
							ap_.player.stateList[19]++;
						}else{
							ap_.player.stateList[19] += 5;
						}
						int personMaxRate = 999;
						if( personMaxRate < ap_.player.stateList[19] ){
							ap_.player.stateList[19] = personMaxRate;
						}
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 262144) < 50 ){
							ap_.player.stateList[19]--;
						}else{
							ap_.player.stateList[19]-=5;
						}
						if( ap_.player.stateList[19] < 1 ){
							ap_.player.stateList[19] = 1;
						}
					}
				}
				if( debugFocus == 9 ) {
					//---奮闘
					if ( CanvasEx.GetKeyDtoA(gc_, 1048576) || CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 1048576) < 50
						   || CanvasEx.GetKeyWaitTime(gc_, 65536) < 50 ){
							ap_.player.stateList[20]++;
						}else{
							ap_.player.stateList[20] += 5;
						}
						int personMaxRate = 999;
						if( personMaxRate < ap_.player.stateList[20] ){
							ap_.player.stateList[20] = personMaxRate;
						}
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( CanvasEx.GetKeyWaitTime(gc_, 262144) < 50 ){
							ap_.player.stateList[20]--;
						}else{
							ap_.player.stateList[20]-=5;
						}
						if( ap_.player.stateList[20] < 1 ){
							ap_.player.stateList[20] = 1;
						}
					}
				}
				// Changes the player's head image index, bounded by the number of head images. The
				// new value is copied onto the on-screen player Human so the change shows at once;
				// entry 12 does the same for the body.
				if( debugFocus == 11 ) {
					ap_.player.headID_ = FocusPro( ap_.player.headID_, ap_.headImg_.GetImg().Length, 1 );
					Human myHuman = ap_.GetPlayerHuman();
					myHuman.headID_ = ap_.player.headID_;
				}
				if( debugFocus == 12 ) {
					ap_.player.bodyID_ = FocusPro( ap_.player.bodyID_, ap_.bodyImg_.GetImg().Length, 1 );
					Human myHuman = ap_.GetPlayerHuman();
					myHuman.bodyID_ = ap_.player.bodyID_;
				}
				// Entries 13, 14, 15, 18, 25, 27 and 33 write 0 to every slot of one player array,
				// then show a confirmation dialog.
				if( debugFocus == 13 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---設定統一解放
					for( int i_=0; i_<ap_.player.comicSetting_.Length; i_++ ){
						ap_.player.comicSetting_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("設定が全て解放されました"));
				}
				if( debugFocus == 14 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---テーマ統一解放
					for( int i_=0; i_<ap_.player.comicTheme_.Length; i_++ ){
						ap_.player.comicTheme_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("テーマが全て解放されました"));
				}
				if( debugFocus == 15 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---舞台統一解放
					for( int i_=0; i_<ap_.player.comicStage_.Length; i_++ ){
						ap_.player.comicStage_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("舞台が全て解放されました"));
				}
				// winFocus_[0] moves in steps of 5 within 5..800. Lowering from 5 gives 0, which
				// wraps to 800, and raising from 800 gives 805, which wraps to 5.
				if( debugFocus == 16 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						winFocus_[0] -= 5;
						if( winFocus_[0] <= 0 ) winFocus_[0] = 800;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						winFocus_[0] += 5;
						if( 800 < winFocus_[0] ) winFocus_[0] = 5;
					}
					if ( CanvasEx.GetKeyD(gc_, 1048576) ) {
						//---ﾊﾟﾗﾒｰﾀ統一
						for( int i_=0; i_<ap_.player.skillState.Length; i_++ ){
							// Slot 0 of skillState is skipped; every other skill gets the chosen
							// value.
							if( i_ != 0 ){
								ap_.player.skillState[i_] = winFocus_[0];
							}
						}
						CanvasEx.ShowDialog("", BririlinText.LT("全パラメータが<0>になりました", winFocus_[0]));
					}
				}
				// Keeps comicRank_ within 0..10.
				if( debugFocus == 17 ) {//--ﾗﾝｸ
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( 0 < ap_.player.comicRank_ )
							ap_.player.comicRank_--;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( 10 > ap_.player.comicRank_ )
							ap_.player.comicRank_++;
					}
				}
				if( debugFocus == 18 && CanvasEx.GetKeyD(gc_, 1048576) ) {//--出版社
					//---出版解放
					for( int i_=0; i_<ap_.player.openCompany_.Length; i_++ ){
						ap_.player.openCompany_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("出版社が全て解放されました"));
				}
				// Clears the player's trophy array, then every getTrophyFlag_ slot of each
				// publisher on the current road (ap_.player.myRoad_).
				if( debugFocus == 19 && CanvasEx.GetKeyD(gc_, 1048576) ) {//--ﾄﾛﾌｨｰ
					//---ﾄﾛﾌｨｰ解放
					for( int i_=0; i_<ap_.player.openTrophy_.Length; i_++ ){
						ap_.player.openTrophy_[i_] = 0;
					}
					for( int j_=0; j_<ap_.publishData_[ap_.player.myRoad_].Length; j_++ ){
						for( int i_=0; i_<ap_.publishData_[ap_.player.myRoad_][j_].getTrophyFlag_.Length; i_++ ){
							ap_.publishData_[ap_.player.myRoad_][j_].getTrophyFlag_[i_] = 0;
						}
					}
					CanvasEx.ShowDialog("", BririlinText.LT("トロフィーを全て取得しました"));
				}
				if( debugFocus == 20 && CanvasEx.GetKeyD(gc_, 1048576) ) {//--ﾄﾞｯﾄ表示
					if( AppData.debugFlag[20] == 0 ){
						AppData.debugFlag[20] = 1;
					}else{
						AppData.debugFlag[20] = 0;
					}
				}
				if( debugFocus == 21 && CanvasEx.GetKeyD(gc_, 1048576) ) {//--制作ﾃﾞﾊﾞｯｸﾞﾓｰﾄﾞ
					if( AppData.debugFlag[21] == 0 ){
						AppData.debugFlag[21] = 1;
					}else{
						AppData.debugFlag[21] = 0;
					}
				}
				// Entries 22, 23 and 24 choose a level through FocusPro with a count of 6. On
				// confirm they apply that level to every setting, theme or stage and reset its
				// createNum count to 0.
				if( debugFocus == 22 ) {
					winFocus_[2] = FocusPro( winFocus_[2], 6, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						for( int i_=0; i_<ap_.comSetting_[ap_.player.myRoad_].settingLv.Length; i_++ ){
							ap_.comSetting_[ap_.player.myRoad_].settingLv[i_] = winFocus_[2];
							ap_.comSetting_[ap_.player.myRoad_].settingCreateNum[i_] = 0;
						}
						CanvasEx.ShowDialog("", BririlinText.LT("全設定のLvが<0>になりました", winFocus_[2]));
					}
				}
				if( debugFocus == 23 ) {
					winFocus_[3] = FocusPro( winFocus_[3], 6, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						for( int i_=0; i_<ap_.comTheme_.Length; i_++ ){
							ap_.comTheme_[i_].Lv = winFocus_[3];
							ap_.comTheme_[i_].createNum = 0;
						}
						CanvasEx.ShowDialog("", BririlinText.LT("全テーマのLvが<0>になりました", winFocus_[3]));
					}
				}
				if( debugFocus == 24 ) {
					winFocus_[4] = FocusPro( winFocus_[4], 6, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						for( int i_=0; i_<ap_.comStage_.Length; i_++ ){
							ap_.comStage_[i_].Lv = winFocus_[4];
							ap_.comStage_[i_].createNum = 0;
						}
						CanvasEx.ShowDialog("", BririlinText.LT("全テーマのLvが<0>になりました", winFocus_[4]));
					}
				}
				if( debugFocus == 25 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---外出ｵｰﾌﾟﾝ
					for( int i_=0; i_<ap_.player.openGoOut_.Length; i_++ ){
						ap_.player.openGoOut_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("全ての外出先が解放されました"));
				}
				if( debugFocus == 26 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[26] == 0 ){
						AppData.debugFlag[26] = 1;
					}else{
						AppData.debugFlag[26] = 0;
					}
				}
				if( debugFocus == 27 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---読切ｵｰﾌﾟﾝ
					for( int i_=0; i_<ap_.player.openPlan_.Length; i_++ ){
						ap_.player.openPlan_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("全てのプランが解放されました"));
				}
				if( debugFocus == 28 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					// Entries 28 to 30 insert fixed sample event windows. Entry 30 also shows the
					// image of a random trophy from the first 24 entries of trophyList_.
					ap_.subEvent.InsertElementAt(CreateEventWindow(-1, 0, BririlinText.LT("やったー"), "\n", 0, -1), 0);
				}
				if( debugFocus == 29 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					ap_.subEvent.InsertElementAt(CreateEventWindow(-1, 1, BririlinText.LT("かなしい"), "\n", 2, -1), 0);
				}
				if( debugFocus == 30 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					ap_.subEvent.InsertElementAt(CreateEventWindow(-1, 3, BririlinText.LT("とてもうれしい"), "\n", 4, ap_.trophyList_[AppData.Random(24)].imgID_), 0);
				}
				// Adds one to the first column of every row in problemList, so each press raises
				// them again.
				if( debugFocus == 31 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					for( int i_=0; i_<ap_.player.problemList.Length; i_++ ){
						ap_.player.problemList[i_][0]++;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("全ての課題が解放されました"));
				}
				// Sets confidence_ on every publisher of the current road to the value chosen
				// through FocusPro with a count of 6.
				if( debugFocus == 32 ) {
					winFocus_[5] = FocusPro( winFocus_[5], 6, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						for( int j_=0; j_<ap_.publishData_[ap_.player.myRoad_].Length; j_++ ){
							ap_.publishData_[ap_.player.myRoad_][j_].confidence_ = winFocus_[5];
						}
						CanvasEx.ShowDialog("", BririlinText.LT("全社の親密度が<0>になりました", winFocus_[5]));
					}
				}
				if( debugFocus == 33 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					//---原ｵｰﾌﾟﾝ
					for( int i_=0; i_<ap_.player.openAssi_.Length; i_++ ){
						ap_.player.openAssi_[i_] = 0;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("全てのアシスタントが解放されました"));
				}
				if( debugFocus == 34 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					ap_.systemSettingInfo_[23] = 0;
					CanvasEx.ShowDialog("", BririlinText.LT("高速化が解放されました"));
				}
				if( debugFocus == 35 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[35] == 0 ){
						AppData.debugFlag[35] = 1;
					}else{
						AppData.debugFlag[35] = 0;
					}
				}
				// debugFlag[36] is a 0..2 selector here, not an on/off switch. 1 makes the preview
				// winning window a new-get one, 2 makes it a big award, and 0 makes it neither.
				// The first publisher of the current road is passed in.
				if( debugFocus == 36 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						if( AppData.debugFlag[36] > 0 ){
							AppData.debugFlag[36]--;
						}
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						if( AppData.debugFlag[36] < 2 ){
							AppData.debugFlag[36]++;
						}
					}
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						bool isGetNew = AppData.debugFlag[36]==1?true:false;
						bool isBigAward = AppData.debugFlag[36]==2?true:false;
						ap_.subEvent.InsertElementAt(CreateWinning(-1,isGetNew,null,ap_.publishData_[ap_.player.myRoad_][0], isBigAward), 0);
					}
				}
				if( debugFocus == 37 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					// Moves to the next room in AppData.roomSet and wraps to room 0 after the last
					// one. The running GameScene is then re-initialised for that room.
					ap_.player.stateList[11] = (ap_.player.stateList[11]+1)%AppData.roomSet.Length;
					GameScene gameScene = (GameScene)CanvasEx.GetExeProcess(gc_);
					gameScene.MoveInit(ap_.player.stateList[11]);
					for( int i_=0; i_<ap_.human_.Size(); i_++ ){
						Human human = (Human)ap_.human_.ElementAt(i_);
						human.MoveStateInit();
						// Each human's movement is reset and given a wait of 5 more frames than
						// the one before it (5, 10, 15, ...).
						human.moveWait_ = (i_+1)*5;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("<0>部屋目に引越しました", ap_.player.stateList[11]));
				}
				if( debugFocus == 38 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					// Sets physical points to ten times the first entry of the player's total
					// parameters.
					int[] totalParam = ap_.player.GetTotalParam();
					ap_.player.physicalPoint_ = totalParam[0]*10;
					CanvasEx.ShowDialog("", BririlinText.LT("体力が回復しました"));
				}
				if( debugFocus == 39 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[39] == 0 ){
						AppData.debugFlag[39] = 1;
					}else{
						AppData.debugFlag[39] = 0;
					}
				}
				if( debugFocus == 40 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					if( AppData.debugFlag[40] == 0 ){
						AppData.debugFlag[40] = 1;
					}else{
						AppData.debugFlag[40] = 0;
					}
				}
				// Unlike entries 4 and 5, key 65536 raises the fan count here and 262144 lowers
				// it, kept within 0..9999.
				if( debugFocus == 41 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						ap_.player.playerFan_++;
						if( 9999 < ap_.player.playerFan_ ) ap_.player.playerFan_ = 9999;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ) {
						ap_.player.playerFan_--;
						if( ap_.player.playerFan_ < 0 ) ap_.player.playerFan_ = 0;
					}
				}
				// Sets column 1 of every fan layer row to 999 for each publisher on the current
				// road.
				if( debugFocus == 42 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					for( int cId_=0; cId_<ap_.publishData_[ap_.player.myRoad_].Length; cId_++ ){
						Publisher man = ap_.publishData_[ap_.player.myRoad_][cId_];
						for( int i_=0; i_<man.fanLayer_.Length; i_++ ){
							man.fanLayer_[i_][1] = 999;
						}
					}
					CanvasEx.ShowDialog("", BririlinText.LT("ファン層が最大になりました"));
				}
				// Copies each assistant's maxParam values into param_.
				if( debugFocus == 43 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					for( int i_=0; i_<ap_.assiData_.Length; i_++ ){
						AssistantData assiData = ap_.assiData_[i_];
						for( int j_=0; j_<assiData.param_.Length; j_++ ){
							assiData.param_[j_] = assiData.maxParam[j_];
						}
					}
					CanvasEx.ShowDialog("", BririlinText.LT("アシの能力が最大になりました"));
				}
				if( debugFocus == 44 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					for( int i_=0; i_<ap_.objData_[2].Length; i_++ ){
						ObjectData objData = ap_.objData_[2][i_];
						for( int j_=0; j_<objData.param.Length; j_++ ){
							if( objData.param[j_] != 0 ){
								// Only nonzero parameters change. Each one becomes its default
								// plus its index plus one, so index 0 gets defPram[0]+1 and index
								// 2 gets defPram[2]+3. Lv is then set to the length of LvUpScr_.
								objData.param[j_] = objData.defPram[j_]+(j_+1);
							}
						}
						objData.Lv = objData.LvUpScr_.Length;
					}
					CanvasEx.ShowDialog("", BririlinText.LT("機材の能力が最大になりました"));
				}
				if( debugFocus == 45 && CanvasEx.GetKeyD(gc_, 1048576) ) {
					// Sets debugFlag[45] to 0 on every press; this entry has no toggle back.
					AppData.debugFlag[45] = 0;
					CanvasEx.ShowDialog("", BririlinText.LT("9時になるとエンディングを迎えます"));
				}
				if( debugFocus == 46 ) {//連載以外の設定
					// FocusPro steps winFocus_[6] over the indices of comicSetting_. On confirm,
					// that one setting switches between 0 and 1, and the dialog names it using the
					// current road's settingName list.
					winFocus_[6] = FocusPro( winFocus_[6], ap_.player.comicSetting_.Length, 1);
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						string settingName = ap_.comSetting_[ap_.player.myRoad_].settingName[winFocus_[6]];
						if( ap_.player.comicSetting_[winFocus_[6]] == 0 ){
							ap_.player.comicSetting_[winFocus_[6]] = 1;
							CanvasEx.ShowDialog("", BririlinText.LT("<0>が使用禁止になりました", settingName));
						}else{
							ap_.player.comicSetting_[winFocus_[6]] = 0;
							CanvasEx.ShowDialog("", BririlinText.LT("<0>が使用できるようになりました", settingName));
						}
					}
				}
				if( debugFocus == 47 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						// Lowering stops at 0. Raising goes from the last talk entry back to 0
						// through the modulo, so the index stays a valid talkList_ index.
						winFocus_[7] = winFocus_[7] <= 0 ? winFocus_[7] : winFocus_[7] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[7] = winFocus_[7] >= ap_.talkList_.Length ? winFocus_[7] : (winFocus_[7]+1) % ap_.talkList_.Length;
					}
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						TalkData talkData = ap_.talkList_[winFocus_[7]];
						// Tab-separated sample data for the talk script's parameters. Talk entries
						// 149 to 169 get a shorter record that starts with 3.
						string sendData = JString.New(ap_.player.GetFullName()+"\t"+ap_.player.GetFamilyName(true)+"\tサンプル本\tサンプル会社\t");
						if( 149<=winFocus_[7] && winFocus_[7] <=169 ){
							sendData = 3+"\t"+ap_.player.GetFamilyName(true)+"\tサンプル会社";
						}
						string charName = talkData.charName;
						int headID = talkData.headID;
						int bodyID = talkData.bodyID;
						// The speaker's name and images come from the talk data by default. The
						// player and the current road's first publisher can replace them. The
						// checks run in order, so a later match overrides an earlier one.
						if( AppData.isTalkPlayer(talkData.charName) ){
							charName = ap_.player.GetFullName();
							headID   = ap_.player.headID_;
							bodyID   = ap_.player.bodyID_;
						}
						if( AppData.isTalkCharge(talkData.charName) ){
							charName = ap_.publishData_[ap_.player.myRoad_][0].GetName();
							headID   = ap_.publishData_[ap_.player.myRoad_][0].headID_;
							bodyID   = ap_.publishData_[ap_.player.myRoad_][0].bodyID_;
						}
						if( talkData.charName.Equals("アシスタント") || talkData.charName.Equals(BririlinText.LT("Assistant")) ){
							// assiID_ -99 asks for a random hired assistant. Humans whose
							// GetDefType() returns 1 are counted first, so the random retry loop
							// below runs only when at least one such human exists and so always
							// ends.
							if( talkData.assiID_ == -99 ){
								int ableVal=0;
								for( int i_=0; i_<ap_.human_.Size(); i_++ ){
									Human human = (Human)ap_.human_.ElementAt(i_);
									if(human.GetDefType() == 1){
										ableVal++;
									}
								}
								if( 0 < ableVal ){
									int num = 0;
									do{
										num = CanvasEx.GetRandInt(gc_, ap_.human_.Size());
									}while( ((Human)ap_.human_.ElementAt(num)).GetDefType() != 1 );
									// ableVal is reused here to hold the chosen human's
									// assistantID_, which indexes assiData_.
									ableVal = ((Human)ap_.human_.ElementAt(num)).assistantID_;
									AssistantData assiData = ap_.assiData_[ableVal];
									charName = assiData.name;
									headID = assiData.headID;
									bodyID = assiData.bodyID;
								}else{
									if( AppData.DEBUG_INFO ){
										CanvasEx.ShowDialog("", BririlinText.LT("アシスタントランダム会話\nアシスタントが0人です"));
									}
									// With no assistant available the preview is dropped and the
									// menu stays open.
									return false;
								}
							}else{
								AssistantData assiData = ap_.assiData_[talkData.assiID_];
								charName = assiData.name;
								headID = assiData.headID;
								bodyID = assiData.bodyID;
							}
						}
						ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, headID, bodyID, charName, talkData.talkList,sendData), 0);
					}
				}
				if( debugFocus == 48 ) {
					// The sample data string is rebuilt on every frame while this entry has focus,
					// even when no key is pressed.
					string sendData = JString.New(ap_.player.GetFullName()+"\t"+ap_.player.GetFamilyName(true)+"\tｻﾝﾌﾟﾙ本\tｻﾝﾌﾟﾙ会社\t");
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						winFocus_[8] = winFocus_[8] <= 0 ? winFocus_[8] : winFocus_[8] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[8] = winFocus_[8] >= ap_.newsHeadLine_.Length ? winFocus_[8] : (winFocus_[8]+1) % ap_.newsHeadLine_.Length;
					}
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						ap_.subEvent.InsertElementAt(CreateNewsWindow(-1,ap_.newsAttribute_[winFocus_[8]],ap_.newsHeadLine_[winFocus_[8]],ap_.newsTxt_[winFocus_[8]],sendData), 0);
					}
				}
				if( debugFocus == 49 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						winFocus_[9] = winFocus_[9] <= 0 ? winFocus_[9] : winFocus_[9] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[9] = winFocus_[9] >= ap_.fanLetter_.Length ? winFocus_[9] : (winFocus_[9]+1) % ap_.fanLetter_.Length;
					}
					if( CanvasEx.GetKeyD(gc_, 1048576) ){
						Comic comic = ap_.GetComic(1);
						Publisher publisher = ap_.publishData_[ap_.player.myRoad_][0];
						// The fan letter preview needs at least one comic and a publisher on the
						// current road; otherwise only a dialog is shown.
						if(comic == null || publisher == null){
							CanvasEx.ShowDialog("", BririlinText.LT("1コミック以上作成してから実行してください"));
						}else{
							try{
								FanLetterEvent send = new FanLetterEvent();
								send.Init(winFocus_[9],0,null,null);

								AppData gm = AppData.GetInstance();

								// Every argument slot gets a label in place of real data, so the
								// preview shows which placeholder each slot of the letter fills.
								send.args_[0] = "[0]主人公フルネーム";
								send.args_[1] = "[1]主人公名字 ";
								send.args_[2] = "[2]現在の連載作品";
								send.args_[3] = "[3]連載中の担当出版社名";
								send.args_[4] = "[4]一番最初の作品名";
								send.args_[5] = "[5]過去の作品名をランダム";
								send.args_[6] = "[6]最新の読切作品名(掲載済み)";
								send.args_[7] = "[7]連載中の作品のﾃｰﾏ";
								send.args_[8] = "[8]連載中の作品の舞台";
								send.args_[9] = "[9]連載中の作品の設定 ";
								send.args_[10]="[10]連載中の雑誌名";

								// Joins the arguments with tabs, the same layout used for sendData
								// in the other previews.
								String argStr="";
								for(int i_=0;i_<send.args_.Length;i_++){
									if(i_!=0)argStr+="\t";
									argStr+=send.args_[i_];
								}

								script.FanLetter fanData = gm.fanLetter_[send.fanLetterId_];
								String letter="";
								for(int i_=0;i_<fanData.letter_.Length;i_++){
									// Builds the letter from table lines. Entries of -1 are
									// skipped, a newline follows the first line, and a newline
									// comes before the last line. For [a,-1,b,c] outside English
									// this gives "a\nb\nc"; in English a newline also follows
									// every line.
									if(fanData.letter_[i_]==-1)continue;//-1は間隔調整用
									if(i_==fanData.letter_.Length-1)letter+="\n";
									letter += gm.fanLetterTable_[fanData.letter_[i_]].text_;
									if( Language.English() ) letter+="\n";
									if(i_==0)letter+="\n";
								}

								EventWindow win = CreateNewsWindow(-1,1,fanData.name_,letter,argStr);
								gm.subEvent.InsertElementAt(win, 0);
							}catch(Exception){
								CanvasEx.ShowDialog("", BririlinText.LT("ｴﾗｰが発生しました。連載等を創作状況を変えてお試しください"));
							}
						}
					}
				}
				if( debugFocus == 50 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ) {
						winFocus_[10] = winFocus_[10] <= 0 ? winFocus_[10] : winFocus_[10] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						// Clamps the index to 0..goOutData_.Length-1, without wrapping.
						winFocus_[10] = winFocus_[10] >= ap_.goOutData_.Length-1 ? winFocus_[10] : winFocus_[10]+1;
					}
					if( CanvasEx.GetKeyDtoA(gc_, 1048576) ){
						ap_.subEvent.InsertElementAt(CreateDebugGoOutHome(-1, winFocus_[10]), 0);
					}
				}
				if( debugFocus == 51 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						// Keeps winFocus_[11] within 25..56, the range of knowEffect_ entries that
						// this entry previews.
						winFocus_[11] = winFocus_[11] <= 25 ? 25 : winFocus_[11] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[11] = winFocus_[11] >= 56 ? 56 : winFocus_[11]+1;
					}
					if( CanvasEx.GetKeyDtoA(gc_, 1048576) ){
						// Builds a throwaway Comic whose history slots 4 to 6 hold the chosen
						// effect's three termScr_ values. debugKnowEventMode_ is set before the
						// event is inserted.
						Comic comic = new Comic();
						comic.serialNum_ = 3;
						comic.knowEffectHistory_[4] = ap_.knowEffect_[winFocus_[11]].termScr_[0];
						comic.knowEffectHistory_[5] = ap_.knowEffect_[winFocus_[11]].termScr_[1];
						comic.knowEffectHistory_[6] = ap_.knowEffect_[winFocus_[11]].termScr_[2];
						
						debugKnowEventMode_ = true;
						ap_.subEvent.InsertElementAt(CreateKnowEvent(-1,comic),0);
					}
				}
				// Entries 52 and 53 have no confirm action; only the stored index in winFocus_[12]
				// or winFocus_[13] changes here.
				if( debugFocus == 52 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						winFocus_[12] = winFocus_[12] <= 0 ? winFocus_[12] : winFocus_[12] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						if( winFocus_[12] < 0 ) winFocus_[12] = 0;
						winFocus_[12] = winFocus_[12] >= ObjectBase.balloonList.Length ? winFocus_[12] : (winFocus_[12]+1) % ObjectBase.balloonList.Length;
					}
				}
				if( debugFocus == 53 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						winFocus_[13] = winFocus_[13] <= 100 ? winFocus_[13] : winFocus_[13] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						if( winFocus_[13] < 100 ) winFocus_[13] = 100;
						winFocus_[13] = winFocus_[13] >= 160 ? winFocus_[13] : (winFocus_[13]+1) % 160;
					}
				}
				if( debugFocus == 54 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						winFocus_[14] = winFocus_[14] <= 0 ? 0 : winFocus_[14] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[14] = winFocus_[14] >= ap_.evMessage_.Length-1 ? ap_.evMessage_.Length-1 : winFocus_[14]+1;
					}
					if( CanvasEx.GetKeyDtoA(gc_, 1048576) ){
						string sendData = ap_.player.GetFullName()+"\t"+ap_.player.GetFamilyName(true)+"\t";
						sendData += "ｻﾝﾌﾟﾙ本\t";
						sendData += "ｻﾝﾌﾟﾙ会社\t";
						// Builds the sample data the same way as in the other previews, but always
						// uses the first publisher of road 0, not the current road.
						ap_.subEvent.InsertElementAt(CreateEventWindow(-1, winFocus_[14], sendData, ap_.publishData_[0][0]), 0);
					}
				}
				if( debugFocus == 55 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						winFocus_[15] = winFocus_[15] <= 0 ? 0 : winFocus_[15] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[15] = winFocus_[15] >= ap_.dialogType_.Length-1 ? ap_.dialogType_.Length-1 : winFocus_[15] + 1;
					}
					if( CanvasEx.GetKeyDtoA(gc_, 1048576) ){
						string sendData = JString.New(ap_.player.GetFullName()+"\t"+ap_.player.GetFamilyName(true)+"\tｻﾝﾌﾟﾙ本\tｻﾝﾌﾟﾙ会社\t");
						// Dialog types 0, 1 and 2 pass through as the award flag, and any other
						// type gives -1.
						int awardFlag = -1;
						if( ap_.dialogType_[winFocus_[15]] == 0 ){
							awardFlag = 0;
						}
						if( ap_.dialogType_[winFocus_[15]] == 1 ){
							awardFlag = 1;
						}
						if( ap_.dialogType_[winFocus_[15]] == 2 ){
							awardFlag = 2;
						}
						ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, ap_.dialogStr_[winFocus_[15]], sendData, awardFlag, 0, winFocus_[15]), 0);
					}
				}
				if( debugFocus == 56 ) {
					if ( CanvasEx.GetKeyDtoA(gc_, 65536) ){
						winFocus_[16] = winFocus_[16] <= 0 ? 0 : winFocus_[16] - 1;
					}
					if ( CanvasEx.GetKeyDtoA(gc_, 262144) ){
						winFocus_[16] = winFocus_[16] >= ap_.seEvent_.Length-1 ? ap_.seEvent_.Length-1 : winFocus_[16] + 1;
					}
					if( CanvasEx.GetKeyDtoA(gc_, 1048576) ){
						Publisher publisher = ap_.publishData_[ap_.player.myRoad_][0];
						Comic comic = ap_.GetComic(1);
						if(comic == null || publisher == null){
							CanvasEx.ShowDialog("", BririlinText.LT("1コミック以上作成してから実行してください"));
						}else{
							// The preview is created only when exeRatio_[0] of the chosen serial
							// event is 0 or 1; other values insert nothing.
							SerialEvent serialEvent = ap_.seEvent_[winFocus_[16]];
							if( serialEvent.exeRatio_[0] == 0 ){
								ap_.subEvent.InsertElementAt(CreateSerialEvent(-1, serialEvent, comic, publisher), 0);
							}else if( serialEvent.exeRatio_[0] == 1 ){
								ap_.subEvent.InsertElementAt(CreateSerialEvent(-1, serialEvent, comic, publisher), 0);
							}
						}
					}
				}
			}
			// Reached on every frame the menu stays open, and also on every frame when DEBUG_INFO
			// is off.
			return false;
		}

	}
}
