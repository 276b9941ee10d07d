/*
 * Handles several EventWindow types: the item use or discard prompt, animated changes to
 * parameters and fan counts, a paged trophy grid, and the publisher request dialog. Each static
 * Create method builds a window with its type code and fills that type's fields. Each frame, the
 * Pro method moves the phase in winExeNum_ forward and returns true to close. The Draw method
 * renders according to that phase and registers touch regions. For parameters and fans, phase 0
 * blinks the change values and phase 1 slides the new numbers into place; fan changes are written
 * to the player and publisher only when they are confirmed after the slide.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using mySystem.ui;
using main;
using java.lang;
using mySystem.lib.graphics;
using mySystem.resource;
using script;
using mySystem.lib.counter;
using objects;
using mySystem.lib.geom;
using system;

namespace resource{
	/**
	 * EventWindowのクラス
	 */
	public partial class EventWindow{

		// -------------- アイテム使用 (TYPE_USE_ITEM) ---------------

		/// <summary>
		/// アイテム使用
		/// </summary>
		/// <param name="g">画面情報</param>
		private void DrawUseItem(Graphics g)
		{
			// With no item, nothing is drawn and no touch regions are registered; the log line
			// appears only when AppData.DEBUG_INFO is set.
			if(useItemObj_.item_ == null)
			{
				if(AppData.DEBUG_INFO) Log.Info("drawUseItem null item");
				return; // アイテムクラスが取れない場合、処理中止
			}
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			// winExeNum_ selects the mode here: 0 is use and 1 is discard, and the title suffix is
			// appended to match; any other value leaves only the prefix and leaves nStr null.
			string dStr = BririlinText.LT("アイテムの");
			if(winExeNum_ == 0){
				dStr += BririlinText.LT("使用");
			}
			if(winExeNum_ == 1){
				dStr += BririlinText.LT("破棄");
			}
			AppData.DrawWindow(g, 0, dStr, winWidth, winHeight, 1, null, true, true);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			// nStr is read only by the discard branch; the use branch draws the item name and its
			// effect lines instead.
			string[] nStr = null;
			if(winExeNum_ == 0){
				nStr = new string[]{
					BririlinText.LT("<0>を", useItemObj_.item_.name_),
					BririlinText.LT("使用しますか"),
				};
			}
			if(winExeNum_ == 1){
				nStr = new string[]{
					BririlinText.LT("<0>を", useItemObj_.item_.name_),
					BririlinText.LT("破棄しますか"),
				};
			}
			if(winExeNum_ == 0){
				// The returned anchor position places the 16x16 item icon, cut from common image
				// 20 at the item's u_/v_, 16 px left of and 14 px above the drawn name.
				int[] iconPos = GraphicsEx.DrawAnchorString(g, useItemObj_.item_.name_, 0, 42, winWidth, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(20), iconPos[0] - 16, iconPos[1] - 12 - 2, useItemObj_.item_.u_, useItemObj_.item_.v_, 16, 16);
				g.SetColor(192, 192, 192);
				GraphicsEx.DrawRectEx(g, 13, 52, 204, 40); // 外枠１
				// アイテムのパラメータ変動情報
				int[][] itemEffect = ap_.dataList_[useItemObj_.item_.effectNum_];
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
				for(int i = 0; i < itemEffect.Length; i++){
					int[] ie = itemEffect[i];
					GraphicsEx.DrawAnchorString(g, GetItemExplainText(ie[0]), 118, 72 + i * 16, 2);
				}

			}else if(winExeNum_ == 1){
				for(int i = 0; i < nStr.Length; i++){
					int[] iconPos = GraphicsEx.DrawAnchorString(g, nStr[i], 0, 58 + i * 19, winWidth, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
					if(i == 0){
						GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(20), iconPos[0] - 16, iconPos[1] - 12 - 2, useItemObj_.item_.u_, useItemObj_.item_.v_, 16, 16);
					}
				}
			}

			string[] jStr = new string[]{
				BririlinText.LT("はい"),
				BririlinText.LT("いいえ"),
			};
			// winFocus_ keeps a separate highlighted button per mode: slot 0 for use, slot 1 for
			// discard.
			int exeFocus = 0;
			if(winExeNum_ == 0){
				exeFocus = winFocus_[0];
			}
			if(winExeNum_ == 1){
				exeFocus = winFocus_[1];
			}
			// The buttons sit at x 25 and 125 with 80x24 touch regions; the touch ID puts a mode
			// code in the high bits and the button index in the low bits, so "No" in use mode
			// gives 0x00030001.
			for(int i = 0; i < jStr.Length; i++){
				DrawGeneralBottom(g, 25 + i * 100, winHeight - 17, jStr[i], exeFocus == i); // はい ＼ いいえ
				if(winExeNum_ == 1){
					AddTouchListEx(3, 50 + i * 100 - 25, 96, 80, 24, 0x00100000 | i, null);
				}else{
					AddTouchListEx(3, 50 + i * 100 - 25, 96, 80, 24, 0x00030000 | i, null);
				}
			}
		}

		// -------- パラメータ上昇 (TYPE_PARAM_UP) -------

		/** 
		 * パラメータ変動を実行
		 * @param after 呼び出し終了後に開かれるウィンドウ
		 * @param param パラメータ変動配列<体力(体／精／技／速／知／芸術)>
		 * @param title 上部の表記タイトル
		 * @param word ダイアログ文なしの場合は、nullとし右側に増減値を示す文章で表記される。
		 * @param check アニメーションをさせるか、文章を動かす場合はfalse
		 * static 
		 */
		public static EventWindow CreateParamUp(int after, int[] param, string title, string word, bool check, string expWord, int objDef = -1, int ObjType = -1, bool ObjLvUp = false)
		{
			// The six-slot arrays fix the limit: param may hold at most six values, and any extra
			// index would fall outside paramUpList_.
			EventWindow e = new EventWindow(TYPE_PARAM_UP, after, 0);
			e.paramUpList_ = new int[6];
			e.paramUpPos_ = new int[6];
			e.paramUpTitle_ = title;
			e.paramUpWord_ = word;
			e.paramUpMoveFlag_ = check;
			e.paramUpExpWord_ = expWord;
			for(int i = 0; i < param.Length; i++){
				e.paramUpList_[i] = param[i];
				// When animating, each changed slot starts at ±65536, which Draw divides by 4096
				// into a 16 px offset; unchanged slots, and every slot when check is false, stay
				// at 0 and do not slide.
				if(e.paramUpList_[i] != 0){ // パラメータに変化が起きているのならば
					if(check){
						if(0 < e.paramUpList_[i]){
							e.paramUpPos_[i] = 65536;
						}else{
							e.paramUpPos_[i] = -65536;
						}
					}
				}
			}
			// Without animation the blink phase is skipped, and the window opens straight into
			// phase 1.
			if(check == false){
				e.winExeNum_ = 1; // ストーリー進行時 : 即スポットライトの移動、画面の移動をさせる
			}
			// With both objDef and ObjType left at -1, DrawParamUp uses the plain six-parameter
			// layout; with both set, it shows the object panel.
			e.paramUpDef_ = objDef; // 設置物の場合のdefを設定する
			e.paramUpType_ = ObjType; // 設置物の場合のTYPEを設定
			e.paramObjLevelUpFlag_ = ObjLvUp; // 作品テーマ決めの際に、アイテムを使用した場合には常にパラメータ上昇をアップデートする
			return e;
		}

		/// <summary>
		/// パラメータ上昇メニュー：プロセス進行
		/// </summary>
		private bool ProParamUp()
		{
			// Phase 0 clears the soft labels and advances the blink counter each call; once the
			// pass count exceeds 8, the window moves to phase 1.
			if(winExeNum_ == 0){
				gc_.SetSoftLabel("", "", null, null);
				winBlinkCount_.BlinkCount(); // 変動数字を点滅に合わせるカウント
				if(8 < winBlinkCount_.GetPassCount()){
					winExeNum_ = 1;
				}
			}else if(winExeNum_ == 1){
				// Each frame moves every nonzero offset 6144 toward zero and clamps it at zero.
				// From 65536, ten steps leave 4096 and the eleventh clamps to 0.
				bool paramEndFlag = true;
				for(int i = 0; i < paramUpPos_.Length; i++){
					if(paramUpPos_[i] < 0){
						// 変動数字の移動アニメーション（上昇の場合）
						paramEndFlag = false;
						paramUpPos_[i] += 6144;
						if(0 < paramUpPos_[i]){ paramUpPos_[i] = 0; }
					}
					if(0 < paramUpPos_[i]){
						// 変動数字の移動アニメーション（減少の場合）
						paramEndFlag = false;
						paramUpPos_[i] -= 6144;
						if(paramUpPos_[i] < 0){ paramUpPos_[i] = 0; }
					}
				}
				gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
				// paramEndFlag turns false on any frame that moved an offset, so the keys are
				// accepted only from the first frame after every slide is done; either key code
				// closes the window.
				if(paramEndFlag){
					if((CanvasEx.GetKeyD(gc_, 1048576)) || (CanvasEx.GetKeyD(gc_, 4194304))){
						return true; // プロセス終了
					}
				}
			}
			return false; // プロセス続行
		}

		/** 
		 * パラメータ変動
		 * @param g 画面情報
		 */
		private void DrawParamUp(Graphics g)
		{
			// パラメータ上昇
			if((winExeNum_ == 0) || (winExeNum_ == 1)){
				// 拡張分表示
				int expHei = 0;
				if((paramUpExpWord_ != null) && (0 < StringEx.Length(paramUpExpWord_))){ expHei = 40; }
				int winWidth = DISP_DIALOG_WITDH;
				int winHeight = DISP_DIALOG_HEIGHT;
				AppData.DrawWindow(g, 0, paramUpTitle_, winWidth, winHeight, 0, null, true, true);
				g.SetColor(59, 112, 112);
				// The slid-in values are normally the player's current totals, but without
				// animation the window shows the passed change values themselves.
				int [] totalParam = ap_.player.GetTotalParam();
				if(paramUpMoveFlag_ == false){ totalParam = paramUpList_; }

				MySprite spr = null;
				ImageManager imgMan = null;

				// アイテム使用の時はアイテム情報を表示させる
				if((paramUpDef_ != -1) && (paramUpType_ != -1)){
					// ----------------------------------------- アイテム使用ではない。
					g.SetColor(Graphics.GetColorOfRGB(172, 218, 255));
					// The light-blue box and the clip keep the object sprite inside the panel at
					// the left.
					GraphicsEx.FillRectEx(g, 12, 23, 60, 70);
					GraphicsEx.SetClipEx(g, 13, 26, 59, 52);
					// Def 2 looks up its image through objData_[2] and itemDrawInfo with the
					// object image set; any other def indexes roomDrawInfo directly by type with
					// the room image set.
					if(paramUpDef_ != 2){
						imgMan = ap_.roomImg; // アイテム使用している情報を取得 : 部屋のオブジェクトを取得する
						spr = RoomObject.roomDrawInfo[paramUpType_];
						GraphicsEx.DrawImageEx(g, imgMan.GetImg(spr.imageID), spr, 0, 25);
					}else{
						imgMan = ap_.objImg; // アイテム使用している情報を取得 : 部屋のオブジェクトを取得する
						int imageID = ap_.objData_[2][paramUpType_].imgID_;
						spr = RoomObject.itemDrawInfo[imageID][1];
						GraphicsEx.DrawImageEx(g, imgMan.GetImg(spr.imageID), spr, 15, 60);
					}
					GraphicsEx.ClearClipEx(g);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					if(Language.English()){
						GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 3);
					}else{
						GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
					}
					GraphicsEx.DrawAnchorString(g, ap_.objData_[paramUpDef_][paramUpType_].name, 42, winHeight - 42, 2);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
					// With both animation and the level-up flag on, the object's own param array
					// replaces the player's totals as the displayed values.
					if((paramUpMoveFlag_ == true) && (paramObjLevelUpFlag_ == true)){
						totalParam = ap_.objData_[paramUpDef_][paramUpType_].param;
					}
					// In the object layout there are 2 columns by 3 rows with skillNum =
					// col*3+row, so column 0 holds skills 0–2 and column 1 holds skills 3–5;
					// column 1 is shifted 15 px right.
					int[] drawX = new int[]{ 150, 212, 85 };
					for(int col = 0; col < 2; col++){
						for(int row = 0; row < 3; row++){
							int skillNum = col * 3 + row;
							int paramAdj = 0;
							if(col != 0){ paramAdj += 15; }
							if(Language.English()){
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
							}
							GraphicsEx.DrawStringEx(g, Player.skillStrList[skillNum], drawX[col] - 74 + paramAdj, 46 + (row * 17), 1);
							if(Language.English()){
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
							}
							// The per-cell clip, 85x15, hides any part of a sliding number that
							// lies outside its row.
							GraphicsEx.SetClipEx(g, drawX[col] - 74 + paramAdj, 33 + (row * 17), 85, 15);
							int english = -2;
							if(Language.English()){
								english = 1; // 英語の場合は、表記を１つ分右にずらす
							}
							// In phase 0, only on blink-on frames and only for changed skills, the
							// change is drawn as its absolute value: decreases use digit row 67
							// with an 8x4 marker, increases use digit row 80 with an 8x8 marker.
							// Each marker sits 11 px plus the returned number width to the left of
							// drawX.
							if((winExeNum_ == 0) && (winBlinkCount_.GetFlag()) && (paramUpList_[skillNum] != 0)){
								if(paramUpList_[skillNum] < 0){
									//残り使い回数
									int numWid = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (-paramUpList_[skillNum]), drawX[col] + english, 35 + (row * 17), 1, 67, 8, 12, 0, 4);
									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), (drawX[col] - numWid - 8 - 3), 39 + (row * 17), 81, 71, 8, 4);
								}else{
									int numWid = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + paramUpList_[skillNum], drawX[col] + english, 35 + (row * 17), 1, 80, 8, 12, 0, 4);
									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), (drawX[col] - numWid - 8 - 3), 37 + (row * 17), 82, 82, 8, 8);
								}
							}
							if(winExeNum_ == 1){
								// In phase 1 the total is drawn paramUpPos_/4096 px lower, 16 px
								// at the start, and rises to its resting row as ProParamUp shrinks
								// the offset.
								AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + totalParam[skillNum], drawX[col] + english, 35 + (row * 17) + paramUpPos_[skillNum] / 4096, 1, 80, 8, 12, 0, 4);
							}
							GraphicsEx.ClearClipEx(g);
						}
					}
				}else{
					// ----------------------------------------- パラメータ上昇
					int[] drawX = new int[]{ 87, 152, 214 };
					// The plain layout has 3 columns by 2 rows with skillNum = col*2+row; the name
					// x is 8 + col*nameDiff + nameAdjX, which gives 13, 91 and 156 for columns 0,
					// 1 and 2.
					for(int col = 0; col < 3; col++){
						for(int row = 0; row < 2; row++){
							int skillNum = col * 2 + row;
							int diffX = 82;
							if(col == 2){ diffX = 69; }
							int nameDiff = diffX;
							int nameAdjX = 0;
							if(col == 0){ nameAdjX = 5; }
							if(col != 0){ nameDiff += 5; }
							if(col == 1){ nameDiff -= 4; }
							if(Language.English()){
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
							}
							GraphicsEx.DrawStringEx(g, Player.skillStrList[skillNum], 8 + col * nameDiff + nameAdjX, 51 + (row * 27), 1);
							if(Language.English()){
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
							}
							// The clip x is 44 + col*diffX - 6, which gives 38, 120 and 176, so
							// each number slides inside its own 50x15 cell.
							GraphicsEx.SetClipEx(g, 44 + col * diffX - 6, 38 + (row * 27), 50, 15);
							if((winExeNum_ == 0) && (winBlinkCount_.GetFlag()) && (paramUpList_[skillNum] != 0)){
								if(paramUpList_[skillNum] < 0){
									//残り使い回数
									int numWid = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + (-paramUpList_[skillNum]), drawX[col] - 2, 40 + (row * 27), 1, 67, 8, 12, 0, 4);
									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), (drawX[col] - numWid - 8 - 3), 44 + (row * 27), 81, 71, 8, 4);
								}else{
									int numWid = AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + paramUpList_[skillNum], drawX[col] - 2, 40 + (row * 27), 1, 80, 8, 12, 0, 4);
									GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(1), (drawX[col] - numWid - 8 - 3), 42 + (row * 27), 82, 82, 8, 8);
								}
							}
							if(winExeNum_ == 1){
								AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), "" + totalParam[skillNum], drawX[col] - 2, 40 + (row * 27) + paramUpPos_[skillNum] / 4096, 1, 80, 8, 12, 0, 4);
							}
							GraphicsEx.ClearClipEx(g);
						}
					}
				}
				// In phase 1 with a note, the text is split on "\n" and every line starts at the x
				// that centres the first line, from y 112 in 16 px steps. A non-null note, even an
				// empty one, registers the type-2 touch instead of the "了解" button.
				if(winExeNum_ == 1){ // 上昇フェーズのみ
					// 注釈表記
					if(paramUpExpWord_ != null){
						if(0 < StringEx.Length(paramUpExpWord_)){
							string[] expStr = CanvasEx.Split(paramUpExpWord_, "\n");
							int[] expDrawPos = GraphicsEx.GetAnchorPos(g.GetFont(null).StringWidth(expStr[0]), 0, 0, 112, winWidth, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
							g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
							for(int i = 0; i < expStr.Length; i++){
								GraphicsEx.DrawStringEx(g, expStr[i], expDrawPos[0], 112 + i * 16, 1);
							}
						}
						AddTouchListEx(2, 0, 0, 0, 0, 0, null);
					}else{
						DrawWindowBottom(g, winWidth, winHeight - 14, BririlinText.LT("了解"), true);
					}
				}else{
					// Phase 0 registers the same zero-sized type-2 touch entry as the note case.
					AddTouchListEx(2, 0, 0, 0, 0, 0, null);
				}
			}
		}

		// -------------- FANリスト (TYPE_FAN_LIST) ---------------

		/** 
		 * ファン数を上昇させる
		 * @param after 呼び出し終了後に開かれるウィンドウ
		 * @param pub Publisher
		 * @param addList ファン数による変動配列 [0]一般ファン [1]固定ファン参考書[2]固定ファン実用[3]固定ファンデザイン[4]固定ファンエッセイ[5]固定ファンレポート[6]固定ファン専門[7]固定ファンバトル
		 * static
		 */
		public static EventWindow CreateFunList(int after, Publisher pub, int[] addList)
		{
			// The arrays match the length of addList, and every changed entry gets the ±65536
			// slide offset, because this window has no option to skip the animation.
			EventWindow e = new EventWindow(TYPE_FAN_LIST, after, 0);
			e.fanAddList_ = new int[addList.Length];
			e.fanAddPub_ = pub;
			e.fanAddAnimPos_ = new int[addList.Length];
			for(int i = 0; i < addList.Length; i++){
				e.fanAddList_[i] = addList[i];
				if(e.fanAddList_[i] != 0){ // パラメータに変化が起きているのならば
					if(0 < e.fanAddList_[i]){
						e.fanAddAnimPos_[i] = 65536;
					}else{
						e.fanAddAnimPos_[i] = -65536;
					}
				}
			}
			return e;
		}

		/** 
		 * :プロセス進行
		 */
		private bool ProFunList()
		{
			// Phase 0 works like ProParamUp, but the blank soft labels stay on in phase 1 and only
			// key code 1048576 is accepted, so there is no back key.
			if(winExeNum_ == 0){
				gc_.SetSoftLabel("", "", null, null);
				winBlinkCount_.BlinkCount(); // 変動数字を点滅に合わせるカウント
				if(8 < winBlinkCount_.GetPassCount()){
					winExeNum_ ++;
				}
			}else if(winExeNum_ == 1){
				bool paramEndFlag = true;
				for(int i = 0; i < fanAddAnimPos_.Length; i++){
					if(fanAddAnimPos_[i] < 0){
						// 変動数字の移動アニメーション（上昇の場合）
						paramEndFlag = false;
						fanAddAnimPos_[i] += 6144;
						if(0 < fanAddAnimPos_[i]){ fanAddAnimPos_[i] = 0; }
					}
					if(0 < fanAddAnimPos_[i]){
						// 変動数字の移動アニメーション（減少の場合）
						paramEndFlag = false;
						fanAddAnimPos_[i] -= 6144;
						if(fanAddAnimPos_[i] < 0){ fanAddAnimPos_[i] = 0; }
					}
				}
				gc_.SetSoftLabel("", "", null, null);
				if(paramEndFlag){
					if(CanvasEx.GetKeyD(gc_, 1048576)){
						// All fan changes are applied only on this confirm; the circulation before
						// the change is saved so that a rise can be detected afterwards.
						int beforeCirculation = fanAddPub_.GetCirculation();
						// ファンの増減
						int realFanMove = 0;
						// FAN数の更新
						ap_.player.playerFan_ += fanAddList_[0]; // 一般ファンの変動値を反映
						realFanMove += fanAddList_[0];
						// General fans are clamped to 0..9999 after the change is added.
						if(ap_.player.playerFan_ < 0){ ap_.player.playerFan_ = 0; }
						if(9999 < ap_.player.playerFan_){ ap_.player.playerFan_ = 9999; }
						// Fan layer i takes addList entry i+1 into its element [1], clamped to
						// 0..999, so addList needs one more entry than there are fan layers.
						for(int i = 0; i < fanAddPub_.fanLayer_.Length; i ++){
							// 固定ファン
							fanAddPub_.fanLayer_[i][1] += fanAddList_[i + 1];
							// realFanMove adds up the requested changes before clamping, so a
							// clamped layer still counts toward the experience gain.
							realFanMove += fanAddList_[i + 1];
							if(fanAddPub_.fanLayer_[i][1] < 0){ fanAddPub_.fanLayer_[i][1] = 0; }
							if(999 < fanAddPub_.fanLayer_[i][1]){ fanAddPub_.fanLayer_[i][1] = 999; }
						}
						// 経験値追加
						if(0 < realFanMove){
							// The experience gain is (realFanMove/5 in integer division)*1.5+3,
							// truncated and then clamped to 0..25. For example, 7 gives
							// 1*1.5+3=4.5, so 4; 100 gives 33, clamped to 25. A positive
							// realFanMove always yields at least 3.
							int addExp = (int)(((int)(realFanMove / 5)) * 1.5f + 3);
							addExp = AppData.Clamp(addExp, 0, 25); // 上下限は25
							if(0 < addExp){
								// (正) 獲得、(負) 失敗(ｎは0～2(２は描かなかった))
								ap_.subEvent.AddElement(CreateGetExp(-1, addExp, BririlinText.LT("固定ﾌｧﾝ増加により…")));
								AppData.GetInstance().player.stateList[13] += addExp; // 今週増減経験値
							}
						}
						// A circulation window is queued only when circulation actually rose, and
						// it receives the before and after values.
						if(beforeCirculation < fanAddPub_.GetCirculation()){
							ap_.subEvent.AddElement(CreateCirculation(-1, fanAddPub_, new int[]{ beforeCirculation, fanAddPub_.GetCirculation() }));
						}
						return true; // プロセス終了
					}
				}
			}
			return false; // プロセス続行
		}

		/// <summary>
		/// ファン数を描画する
		/// </summary>
		/// <param name="g">画面情報</param>
		private void DrawFunList(Graphics g)
		{
			// The shared overload draws the list from the stored publisher, change values, slide
			// offsets and phase, with its flag set to true.
			DrawFunList(g, fanAddPub_, true, fanAddList_, fanAddAnimPos_, winExeNum_);
		}

		// -------------- トロフィー表示 (TYPE_TROPHY) ---------------

		/// <summary>
		/// トロフィー変数
		/// </summary>
		/// <param name="after">呼出し後のコールウィンドウ</param>
		public static EventWindow CreateTrophy(int after, int index)
		{
			EventWindow e = new EventWindow(TYPE_TROPHY, after, 0);
			e.trophyFocus_ = new Vector2D();
			// int.MinValue means no preset focus and leaves the defaults. Otherwise six trophies
			// fill a page: index 10 gives page 1, row (10%6)/3=1, column 10%3=1.
			if(index != int.MinValue){
				e.trophyPageFocus_ = index / 6;
				e.trophyFocus_.y = index % 6 / 3;
				e.trophyFocus_.x = index % 3;
			}
			return e;
		}

		/**
		 * プロセス進行
		 */
		private bool ProTrophy()
		{
			// The back key is checked first, so the window closes before any navigation in that
			// frame.
			gc_.SetSoftLabel("", BririlinText.LT("戻る"), null, null);
			if(CanvasEx.GetKeyD(gc_, 4194304)){
				return true;
			}

			// The page count is the trophy count divided by 6 in integer division; for example, 18
			// trophies give 3 pages.
			int maxPage  = ap_.player.openTrophy_.Length / 6;

			trophyFocus_.y = FocusPro((int)trophyFocus_.y, 2, 0);
			// Moving left past column 0 wraps to column 2 of the previous page; from page 0 of 3,
			// (0-1+3)%3 goes to page 2.
			if(CanvasEx.GetKeyDtoA(gc_, 65536)){
				trophyFocus_.x --;
				if(trophyFocus_.x < 0){
					trophyFocus_.x = 2;
					trophyPageFocus_ = (trophyPageFocus_ - 1 + maxPage) % maxPage; // 前ページへ
				}
			}
			// Moving right past column 2 wraps to column 0 of the next page, and the last page
			// wraps to page 0.
			if(CanvasEx.GetKeyDtoA(gc_, 262144)){
				trophyFocus_.x ++;
				if(2 < trophyFocus_.x){
					trophyFocus_.x = 0;
					trophyPageFocus_ = (trophyPageFocus_ + 1) % maxPage; // 次ページへ
				}
			}
			return false;
		}

		/// <summary>
		/// 漫画賞一覧
		/// </summary>
		/// <param name="g">画面情報</param>
		private void DrawTrophy(Graphics g)
		{
			int winWidth  = DISP_WINDOW_WITDH;
			int winHeight = 218;
			int maxPage   = ap_.player.openTrophy_.Length / 6;
			// The page number and the page total are joined with a tab to fill the two
			// placeholders in the title.
			AppData.DrawWindow(g, -1, BririlinText.LT("漫画賞一覧　<0>/<1>", "" + (trophyPageFocus_ + 1) + "\t" + maxPage), winWidth, winHeight, 0, null, true, false);

			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(150), 10, 44); // チェックボックス部分

			for(int row = 0; row < 2; row++){
				for(int col = 0; col < 3; col++){
					// The cell index follows the same page*6+row*3+col layout that CreateTrophy
					// uses; cells sit at x 30, 93 and 156 and y 60 and 125.
					int trophyNumber = trophyPageFocus_ * 6 + row * 3 + col;
					int xPos = 29 + col * 63 + 1;
					int yPos = 59 + row * 65 + 1;
					if(trophyNumber < ap_.player.openTrophy_.Length){
						// The focused cell uses the frame cut at x 104 of image 149, and the other
						// cells use the one at x 52.
						int focus = trophyPageFocus_ * 6 + trophyFocus_.y * 3 + trophyFocus_.x;
						if(focus == trophyNumber){
							GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(149), xPos, yPos, 104, 0, 52, 52);
						}else{
							GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(149), xPos, yPos, 52, 0, 52, 52);
						}
						// The + binds before the |, so the low bits are col*10+row; column 2, row
						// 1 gives 0x00170015.
						AddTouchListEx(3, xPos, yPos, 52, 52, 0x00170000 | (col*10)+row, TouchOption.Create().Margin(0, 0, 0, 0));
						// For state 0 the trophy image is centred across the cell with its bottom
						// on the cell's last row; state 1 draws the frame cut at x 0, and any
						// other state leaves only the plain frame.
						if(ap_.player.openTrophy_[trophyNumber] == 0){
							objects.ObjectBase obj = ap_.trophyList_[trophyNumber];
							Image img = ap_.trophyImg_.GetImg(obj.imgID_);
							int[] pos = GraphicsEx.GetAnchorPos(img.GetWidth(), 0, xPos, yPos, 52, 52, GraphicsEx.ANCHOR_WIDTH_CENTER);
							GraphicsEx.DrawImageEx(g, img, pos[0], yPos - img.GetHeight() + 51);
							if(focus == trophyNumber){
								// A non-negative mode_ picks a publisher on the player's road,
								// whose magazine and publisher names are put before the trophy
								// name, with an extra space in English. A negative mode_ shows the
								// trophy name alone; both cases show the award date at the bottom.
								if(0 <= obj.mode_){
									Publisher pub = ap_.publishData_[ap_.player.myRoad_][obj.mode_];
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									if(Language.English()){
										GraphicsEx.DrawAnchorString(g, pub.magazineName + " " + pub.name + " " + obj.name_, winWidth / 2, 38, 2);
									}else{
										GraphicsEx.DrawAnchorString(g, pub.magazineName + " " + pub.name + obj.name_, winWidth / 2, 38, 2);
									}
									GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>年目<1>月<2>日受賞 ", "" + obj.getYear_ + "\t" + obj.getMonth_ + "\t" + obj.getDate_), winWidth / 2, winHeight - 13 + 3, 2);
								}else{
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									GraphicsEx.DrawAnchorString(g, obj.name_, 0, 38, winWidth, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
									GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>年目<1>月<2>日受賞 ", "" + obj.getYear_ + "\t" + obj.getMonth_ + "\t" + obj.getDate_), winWidth / 2, winHeight - 13 + 3, 2);
								}
							}
						}else if(ap_.player.openTrophy_[trophyNumber] == 1){
							GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(149), xPos, yPos, 0, 0, 52, 52);
						}
					}
				}
			}
			AppData.DrawMoveArrow(g, 1, 2, 10, 116, 208);
			// The finger marker follows the focus on the same 63 px by 65 px grid as the cells.
			AppData.DrawFingerSelectArrow(g, 2, true, 64 + trophyFocus_.x * 63, 70 + (int)trophyFocus_.y * 65);
			// The arrow touch IDs carry the target page in their low bits, worked out with the
			// same wrap formulas as ProTrophy.
			AddTouchListEx(4, 0, 56, 32, 120, 0x00180000 | ((trophyPageFocus_ - 1 + maxPage) % maxPage), TouchOption.Create(4).Margin(15, 0, 0, 0)); // 左矢印
			AddTouchListEx(4, (winWidth - 16) - 10, 56, 32, 120, 0x00180000 | ((trophyPageFocus_ + 1) % maxPage), TouchOption.Create(4).Margin(0, 15, 0, 0)); // 右矢印
		}

		// -------------- 依頼 (TYPE_REQUEST) ---------------

		/// <summary>
		/// 依頼 (注意喚起 or 依頼)
		/// </summary>
		/// <param name="after">呼出し後のコールウィンドウ</param>
		/// <param name="pub">出版社</param>
		public static EventWindow CreateRequest(int after, Publisher pub)
		{
			EventWindow e = new EventWindow(TYPE_REQUEST, after, 1); // 初期時は文章が表示されている（1）
			e.requestPub_ = pub;
			string[] pStr = null;
			// Confidence 1, 2 and 3 select adopt types 2, 3 and 4; confidence 0 or below leaves
			// the type at -1.
			if(pub.confidence_ <= 3){
				// これによって最大モードが追加される
				int adoptType = -1;
				if(pub.confidence_ == 1){ adoptType = 2; }
				if(pub.confidence_ == 2){ adoptType = 3; }
				if(pub.confidence_ == 3){ adoptType = 4; }
				int talkNum = -1;
				Adopt adopt = null;
				// The loop keeps the last entry that matches both the company ID and the type; a
				// matching entry must exist, because otherwise adopt stays null when its talk list
				// is read.
				for(int i = 0; i < e.ap_.adoptList_.Length; i++){
					Adopt a = e.ap_.adoptList_[i];
					if(pub.ID == a.companyID_){
						if(a.type_ == adoptType){
							adopt = a;
						}
					}
				}
				// The first entry of the road's talk row works as a check: if it is negative, a
				// random line is taken from row 3; otherwise a random line comes from the player's
				// road row, and that first entry can be picked too.
				talkNum = adopt.talkList_[e.ap_.player.myRoad_][0];
				if(talkNum < 0){
					talkNum = adopt.talkList_[3][CanvasEx.GetRandInt(e.gc_, adopt.talkList_[3].Length)];
				}else{
					talkNum = adopt.talkList_[e.ap_.player.myRoad_][CanvasEx.GetRandInt(e.gc_, adopt.talkList_[e.ap_.player.myRoad_].Length)];
				}
				// The deadline, the family name and the publisher name are joined with tabs to
				// fill the talk text's placeholders.
				string str = adopt.deadLine_ + "\t" + e.ap_.player.GetFamilyName(true) + "\t" + pub.name;
				e.dialog_ = CreateTalkWindow(-1, pub.headID_, pub.bodyID_, pub.GetName(), e.ap_.talkList_[talkNum].talkList, str);
				e.deadLineDay_ = adopt.deadLine_;
			}else{
				// Confidence above 3 gives a fixed four-message serial offer with a 15-day
				// deadline and no placeholder arguments.
				pStr = new string[]{
					BririlinText.LT("いつも、お世話になっております。\n<0>編集部の者です。", pub.magazineName),
					BririlinText.LT("社内会議の結果…\n\n先生に新たな連載をまかせようという事になりました!!"),
					BririlinText.LT("ぜひ、一緒に<0>を盛り上げて上げていきましょう!", pub.magazineName),
					BririlinText.LT("もちろん、引き受けていただけますよね。"),
				};
				e.deadLineDay_ = 15;
				e.dialog_ = CreateTalkWindow(-1, pub.headID_, pub.bodyID_, pub.GetName(), pStr, "");
			}
			return e;
		}
	}
}
