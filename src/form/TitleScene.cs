/*
 * Runs the title screen as a per-tick state machine held in titleExeNum_: a four-step timed intro,
 * a two-entry menu, and sub-windows for new game, missing save, ranking and site. Init resets the
 * animation state and, when setting 7 is 0, loads saved data to dress up to four displayed
 * characters. Update calls Main each tick and switches to whichever form number Main returns. Draw
 * renders through _draw, which also advances the animations and collects touch regions; these are
 * attached only while this form is on top with no window open. NewGameInit prepares a fresh player
 * and applies carried-over unlocks.
 */
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.io;
using bririlin.unity.surface;
using bririlin.unity.util;
using bririlin.unity;
using main;
using mySystem.ui;
using objects;
using java.util;
using java.lang;
using mySystem.resource;
using resource;
using form;
using bririlin.unity.graph;
using System;
using system;
using system.form;
using surface;
using kfw.panel;

namespace form {
	public class TitleScene : MyFormBase {
		/// <summary>
		/// One row per displayed character (rows 0 to 3 are filled in Init), with columns addressed
		/// by the CHARA_* indices; a head of -1 marks an empty slot that _draw skips.
		/// </summary>
		private int[][] charas_ = JTool.MakeArray<int[][]>(new int[]{4, 8});
		private static readonly string[] titleSelectStr = "はじめから\tつづきから".Split('\t');
		private const int CHARA_HEAD		= 0;
		private const int CHARA_BODY 		= 1;
		private const int CHARA_X	  		= 2;
		private const int CHARA_Y	  		= 3;
		private const int CHARA_FRAME		= 4;
		private const int CHARA_TARGET  	= 5;
		private const int CHARA_FUKIDASHI	= 6;
		private const int CHARA_FUKI_WAIT	= 7;
		private const int CHARA_END		= 8;
		
		AppData ap_;
		int POUND_PRESS_CNT;
		bool SEND_OK;
		int pandeFrame_;
		int titleFrame_;
		int titleY_;
		int titleVY_;
		bool logoFlag_ = true;
		bool existAsi_;
		int prodctStep_;
		/// <summary>
		/// Frame lengths of the four intro steps; Main advances once prodctFrame_ exceeds the
		/// entry, so each step lasts one frame longer than listed, 21+26+11+41 = 99 ticks in all.
		/// </summary>
		int[] prodctChange_ = new int[]{20, 25, 10, 40};
		int prodctFrame_;
		int eraserX_;
		int eraserY_;
		int penX_;
		int penY_;
		int bririlinY_;
		int bririlinAngle_;
		int bririlinVecY_;
		int bririlinBound_;
		int titleExeNum_;
		int titleFocus_;
		MainPanel titlePanel;
		EventWindow dialog_;
		EventWindow titleWindow_;
		const int TITLE_PRODUCT = 0;
		const int TITLE_SELECT = 1;
		const int TITLE_NEW_GAME = 2;
		const int TITLE_LOAD_ERR = 3;
		const int TITLE_RANKING = 4;
		const int TITLE_SITE = 5;
		int logoCount_ = 0;

		public TitleScene() : base(AppData.FORMID_TITLE) {
			SetMyNum(1);
		}

		public override bool Init() {
			base.Init();
			ap_ = AppData.GetInstance();
			gc_ = Canvas.GetInstance();
			GraphicsEx.Init();

			// The extra pixel is added once here and carries into the eraser, pen and character
			// target heights below.
			int screenH = GameView.GetInstance().GetGameHeight()+1;

			prodctStep_ = 0;
			prodctFrame_ = 0;
			// 消しゴム
			eraserX_ = 100;
			eraserY_ = screenH - ap_.titleImg.GetImg(6).GetHeight() + 10;
			penX_ = 120;
			penY_ = screenH - ap_.titleImg.GetImg(6).GetHeight() + 10;
			// カイロ
			bririlinY_ = -34;
			bririlinAngle_ = 0;
			bririlinVecY_ = 5;
			bririlinBound_ = 0;
			titleFocus_ = 0;
			// Setting 7 equal to 0 is the case in which save data is loaded, here and in Main, and
			// the menu then opens with the second entry focused.
			if(ap_.systemSettingInfo_[7] == 0) {
				titleFocus_ = 1;
			}
			NetRank.Init();
			POUND_PRESS_CNT = 0;//0.4.9
			SEND_OK = false;//0.4.9

			ap_.sndMana_.SetVolSe(SoundManager.ToVol(ap_.systemSettingInfo_[2]));
			ap_.sndMana_.SetVolBgm(SoundManager.ToVol(ap_.systemSettingInfo_[1]));

			// 着地アニメ用
			pandeFrame_	= -100;
			titleFrame_	= 0;
			titleY_		= -190;
			titleVY_	= 9;

			// 初期化
			for(int i=0; i<charas_.Length; i++) {
				charas_[i][CHARA_FRAME]		= 0;
				charas_[i][CHARA_FUKIDASHI] = -1;
			}

			charas_[0][CHARA_HEAD]		= 0;
			charas_[0][CHARA_BODY]		= 0;
			charas_[0][CHARA_TARGET]	= screenH - 120;
			charas_[0][CHARA_X]			= 30;
			// Each character starts 60 pixels below its target, always measured from row 0's
			// target, and _draw raises it 2 pixels per frame, so it arrives after 30 frames.
			charas_[0][CHARA_Y]	 		= charas_[0][CHARA_TARGET]+60;
			// Rows 1 to 3 stay empty unless assistants are found below.
			charas_[1][CHARA_HEAD]		= -1;
			charas_[1][CHARA_BODY]		= -1;
			charas_[1][CHARA_TARGET]	= screenH - 120;
			charas_[1][CHARA_X]			= 140;
			charas_[1][CHARA_Y]	 		= charas_[0][CHARA_TARGET]+60;
			charas_[2][CHARA_HEAD]		= -1;
			charas_[2][CHARA_BODY]		= -1;
			charas_[2][CHARA_TARGET]	= screenH - 120;
			charas_[2][CHARA_X]			= 180;
			charas_[2][CHARA_Y]	 		= charas_[0][CHARA_TARGET]+60;
			charas_[3][CHARA_HEAD]		= -1;
			charas_[3][CHARA_BODY]		= -1;
			charas_[3][CHARA_TARGET]	= screenH - 120;
			charas_[3][CHARA_X]			= 220;
			charas_[3][CHARA_Y]	 		= charas_[0][CHARA_TARGET]+60;

			// 任意の人数キャラへ変身させる
			try {
				// Any exception while loading or reading assistants is swallowed, keeping whatever
				// rows were filled before it.
				if(ap_.systemSettingInfo_[7] == 0) {
					// プレイヤー
					ap_.LoadSaveData(false);
					charas_[0][CHARA_HEAD] = ap_.player.headID_;
					charas_[0][CHARA_BODY] = ap_.player.bodyID_;
					Vector asiSaveIndexList = new Vector();
					for(int i=0; i<ap_.human_.Size(); i++) {
						Human asi_hum = (Human)ap_.human_.ElementAt(i);
						if(asi_hum.GetDefType() == 1) {
							asiSaveIndexList.AddElement(new JInteger(asi_hum.assistantID_));
						}
					}
					existAsi_ = (asiSaveIndexList.Size() > 0);
					// Picks up to three distinct assistants at random and fills rows 3, 2 and 1 in
					// that order; removing each pick prevents repeats, and with a single candidate
					// only row 3 is filled.
					for(int i=0; (i<3)&&(asiSaveIndexList.Size()>0); i++) {
						int rd = CanvasEx.GetRandInt(gc_, asiSaveIndexList.Size());
						int asistantID = ((JInteger)asiSaveIndexList.ElementAt(rd)).IntValue();
						charas_[3-i][CHARA_HEAD]	= ap_.assiData_[asistantID].headID;
						charas_[3-i][CHARA_BODY]	= ap_.assiData_[asistantID].bodyID;
						asiSaveIndexList.RemoveElementAt(rd);
					}
				}
			} catch(Exception) {}
			return true;
		}

		// 更新
		public override bool Update() {
			base.Update();
			// Main returns this form's own number to stay; any other number indexes ap_.forms_ to
			// switch to.
			int go_num1 = Main(update_);
			if( go_num1 != GetMyNum()) {
				FormManager.GetInstance().ChangeCurrentForm(ap_.forms_[go_num1],false);
			}
			return true;
		}

		// 処理
		public int Main(int count) {
			ap_.sndMana_.PlayBgm(0, true);
			
			if(AppData.DEBUG_INFO) {
				// ダイアログ処理
				if(dialog_ != null && dialog_.Process()) {
					if(dialog_.dialogPushState == 0) {
						// データをキル
						try {
							RecordStore rs = RecordStore.OpenRecordStore(AppData.RS_SYSTEM);
							rs.RemoveAllRecord();
							rs = RecordStore.OpenRecordStore(AppData.RS_RESOURCE);
							rs.RemoveAllRecord();
						}catch(Exception){}
						formMan_.RemoveAllForms();
					}
					else {
						dialog_ = null;
					}
					return GetMyNum();
				}
				else if(CanvasEx.GetKeyD(gc_, 1024)) {
					// Returning right after creating the dialog skips the title states for this
					// tick.
					dialog_ = EventWindow.CreateDialogWindow(-1, LT("全てのデータを消します。\n※一旦アプリを終了します"), 1);
					return GetMyNum();
				}
			} // if( DEBUG_

			if(titleExeNum_ == TITLE_PRODUCT) {
				prodctFrame_++;
				// Example: in step 0 the counter reaches 21 on the 21st tick and exceeds 20, so
				// step 1 begins with the counter back at 0.
				if(prodctFrame_ > prodctChange_[prodctStep_]) {
					prodctStep_++;
					prodctFrame_ = 0;
					if(prodctStep_ >= prodctChange_.Length) {
						titleExeNum_ = TITLE_SELECT;
						// Clamping the step to the last index keeps prodctChange_[prodctStep_] in
						// range for _draw and leaves the step-3 animations running in the menu.
						prodctStep_ = prodctChange_.Length-1;
						prodctFrame_ = 0;
					}
				}
				// The confirm key skips the intro. The logo snaps to its resting height, and the
				// bouncing sprite is placed at rest on the same goal_y formula that _draw uses.
				if(CanvasEx.GetKeyD(gc_, 1048576)) {
					prodctStep_ = prodctChange_.Length-1;
					prodctFrame_ = 0;
					titleExeNum_ = TITLE_SELECT;
					titleY_ = 0;


					int goal_y = GameView.GetInstance().GetGameHeight() -ap_.titleImg.GetImg(6).GetHeight() -20;
					bririlinY_ = goal_y;
					bririlinVecY_ = 0;
					bririlinAngle_ = 0;	
				}
			}
			// タイトル
			else if(titleExeNum_ == TITLE_SELECT) {
				if(CanvasEx.GetKeyD(gc_, 2)) {
					// Lowering the vertical speed kicks the bouncing sprite upward; _draw resumes
					// the bounce because the speed is no longer zero.
					bririlinVecY_ -= 5;
				}
				if(GameDefines.isOpenSite) {
					gc_.SetSoftLabel(GameDefines.webName, string.Empty);
				}
				if(CanvasEx.GetKeyD(gc_, 2097152)) {
					titleWindow_ = EventWindow.CreateSystemMenuWindow(-1, 5);
					titleExeNum_ = TITLE_SITE;
					return GetMyNum();
				}
				if(CanvasEx.GetKeyDtoA(gc_, 131072)) {
					// Wraps over the two menu entries: from 0, moving back gives (0-1+2)%2 = 1.
					titleFocus_	= (titleFocus_-1+titleSelectStr.Length)%titleSelectStr.Length;
				}
				if(CanvasEx.GetKeyDtoA(gc_, 524288)) {
					titleFocus_	= (titleFocus_+1)%titleSelectStr.Length;
				}
				// Focus 0 opens the new-game window. Focus 1 loads the save and leaves with form
				// number 2, or shows an error dialog and stays if loading throws. Without save
				// data, focus 1 opens a load-error window instead.
				if(CanvasEx.GetKeyD(gc_, 1048576)) {
					if(titleFocus_ == 0) {
						titleExeNum_ = TITLE_NEW_GAME;
						titleWindow_ = EventWindow.CreateTitle(-1, 0);
					}
					if(titleFocus_ == 1) {
						if(ap_.systemSettingInfo_[7] == 0) {
							ap_.loadFlag_ = 0;
							try {
								ap_.LoadSaveData(true);
								return 2;
							} catch(Exception) {// 0.4.14(errup)
								Dialog d = new Dialog(0, LT("エラー"));
								d.SetText(LT("エラーが発生しました"));
								d.Show();
								return GetMyNum();
							}
						}
						else {
							titleExeNum_ = TITLE_LOAD_ERR;
							titleWindow_ = EventWindow.CreateDialogWindow(-1, LT("セーブデータがありません"), 0);
						}
					}
					if(titleFocus_ == 2) {
						titleExeNum_ = TITLE_RANKING;
						titleWindow_ = EventWindow.CreateSystemMenuWindow(-1, 3);
					}
					if(titleFocus_ == 3) {
						titleExeNum_ = TITLE_SITE;
						titleWindow_ = EventWindow.CreateSystemMenuWindow(-1, 5);
					}
				}
			}
			else if(titleExeNum_ == TITLE_NEW_GAME) {
				// Process reports true once the window is done; titleSelectType_ 0 returns to the
				// menu and 1 builds the new player.
				if(titleWindow_.Process()) {
					int type = titleWindow_.titleSelectType_;
					if(type == 0) {
						titleExeNum_ = TITLE_SELECT;
						titleWindow_ = null;
					}
					if(type == 1) {
						ap_.player = new Player();
						// 新しいゲームはじめる
						if(!titleWindow_.nextGameFlag_) {
							ap_.player.name_ = titleWindow_.newGameName_;
							ap_.player.familyName_ = titleWindow_.newGameFamilyName_;
							// Birth month and day are written into two slot pairs, 16/17 and 3/4,
							// in both branches.
							ap_.player.stateList[16]		= titleWindow_.newGameBirthMonth_;
							ap_.player.stateList[17]		= titleWindow_.newGameBirthDay_;
							ap_.player.stateList[3]			= titleWindow_.newGameBirthMonth_;
							ap_.player.stateList[4]				= titleWindow_.newGameBirthDay_;
							int[] genderArr = new int[]{0,20};
							ap_.player.gender_ = titleWindow_.newGameGender_;
							ap_.player.headID_							= genderArr[titleWindow_.newGameGender_];
							ap_.player.bodyID_							= Human.bodyImgID[titleWindow_.newGameGender_][titleWindow_.newGameImgType_];
							ap_.player.stateList[15]	= 20;

							// 道決定
							ap_.player.myRoad_ 		= (byte)titleWindow_.newGameRoadSelectFocus_; //0.4.13
						}
						else {
							// With the carry-over flag, name, gender and birthday come from the
							// values kept in AppData, and head and body are looked up in the ex
							// tables by gender; the road still comes from the window.
							ap_.player.name_ 								= ap_.nextGamePlayerName_;
							ap_.player.familyName_ 							= ap_.nextGamePlayerFamilyName_;
							ap_.player.gender_ 								= ap_.nextGamePlayerGender_;
							ap_.player.stateList[16]		= ap_.nextGamePlayerBirthMonth_;
							ap_.player.stateList[17]		= ap_.nextGamePlayerBirthDay_;
							ap_.player.stateList[3]			= ap_.nextGamePlayerBirthMonth_;
							ap_.player.stateList[4]				= ap_.nextGamePlayerBirthDay_;
							ap_.player.headID_							= Human.exHeadImgID[ap_.player.gender_][ap_.nextGamePlayerHeadID_];
							ap_.player.bodyID_							= Human.exBodyImgID[ap_.player.gender_][ap_.nextGamePlayerBodyID_];
							ap_.player.stateList[15]	= 20;

							// 道決定
							ap_.player.myRoad_ 		= (byte)titleWindow_.newGameRoadSelectFocus_; //0.4.13
						}

						// The ranking name is built after the name fields are filled, then
						// NewGameInit runs before leaving with form number 2.
						ap_.player.netRank_.name_ = ap_.player.GetFullName();
						NewGameInit();
						titleWindow_ = null;
						return 2;
					}
				}
			}
			else if(titleExeNum_ == TITLE_LOAD_ERR ||
					titleExeNum_ == TITLE_RANKING ||
					titleExeNum_ == TITLE_SITE) {
				// The three informational windows share one exit: once Process reports done, the
				// window is dropped and the menu returns.
				if(titleWindow_.Process()) {
					titleWindow_ = null;
					titleExeNum_ = TITLE_SELECT;
				}
			}
			return GetMyNum();
		}

		// 描画
		public override void Draw(Graphics g) {
			base.Draw(g);

			GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
			
			// Touch regions are rebuilt on every draw. _draw adds them, and they are attached only
			// while this form is topmost and no title window is open, then cleared.
			ResetTouchList();			
			_draw(g, draw_);

			if(FormManager.GetInstance().GetTopForm() == this && titleWindow_ == null) {
				AttachTouchList(g);
				ResetTouchList();
			}

		}

		/// <summary>
		/// Besides drawing, this advances the logo, character, eraser, pen and bouncing-sprite
		/// animations, so their speed follows the number of draw calls; frameCount drives the
		/// periodic motions.
		/// </summary>
		public void _draw(Graphics g, int frameCount) {

			// 地震
			if(prodctStep_ == 2) {
				// During step 2 the origin shakes by up to 4 pixels: x repeats every 12 frames (30
				// degrees per frame) and y every 7.2 frames (50 degrees per frame).
				int x = (int)(Math.Sin(frameCount*30/180f*Math.PI) * 4);
				int y = (int)(Math.Cos(frameCount*50/180f*Math.PI) * 4);
				g.SetOrigin(x,y);
			}
			else {
				g.SetOrigin(0, 0);
			}

			int w = GameView.GetInstance().GetGameWidth();
			int h = GameView.GetInstance().GetGameHeight();

			// 草
			GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(5), 0, h-ap_.titleImg.GetImg(5).GetHeight());

			Image img = null;

			// タイトルロゴの落下
			if(prodctStep_ == 1) {
				// Step 1 logo drop: starting at -190, the speed grows by 1 per frame. On passing 0
				// while falling, the logo bounces back with a quarter of the speed, e.g. 24 turns
				// into -6. Positions past 0 are clamped back to 0.
				if(titleY_ <= 0 || titleVY_ <= 0) {
					titleY_	+= titleVY_;
				}
				if(titleY_ > 0 && titleVY_ > 0) {
					titleVY_ = -titleVY_/4;
				}
				else {
					titleVY_++;
				}
				if(titleY_ > 0) {
					titleY_ = 0;
				}
			}

			// キャラの描画と移動
			if(prodctStep_ == 3 || titleExeNum_ == TITLE_SELECT) {
				for(int i=0; i<charas_.Length; i++) {
					if(charas_[i][CHARA_HEAD] == -1) {
						continue;
					}
					// Row 0 is drawn at scale 1 and the others at scale 3; the animation frame
					// advances every 5 draw frames and wraps at that scale's animList length.
					int scale = 0;
					if(i == 0) {
					scale = 1;
					}
					else {
						scale = 3;
					}
					
					// キャラ
					Human.UWOON_MarudeOrewaNingenKaryokuHatsudenzyoDa(
						g,
						charas_[i][CHARA_X],
						charas_[i][CHARA_Y],
						charas_[i][CHARA_BODY],
						charas_[i][CHARA_HEAD],
						scale,
						(charas_[i][CHARA_FRAME]/5)%Human.animList[scale].Length,
						300);
						
					// Taking the modulo by int.MaxValue returns the counter to 0 instead of
					// letting it overflow.
					charas_[i][CHARA_FRAME] = (charas_[i][CHARA_FRAME]+1)%int.MaxValue;

					// ロゴのすぐ上に飛んでいく
					if(charas_[i][CHARA_TARGET] != charas_[i][CHARA_Y]) {
						// Moves toward the target by at most 2 pixels per frame; from 60 below
						// that takes 30 frames, and the animation frame restarts on arrival.
						int vecY =charas_[i][CHARA_TARGET] -charas_[i][CHARA_Y];
						int my_vY = vecY;
						if(my_vY > 2)	my_vY=2;
						if(my_vY < -2)	my_vY=-2;
						charas_[i][CHARA_Y] += my_vY;
						if(charas_[i][CHARA_Y] == charas_[i][CHARA_TARGET]) {
							charas_[i][CHARA_FRAME]= 0;
						}
					}

				}
			}

			// 土台の線
			GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(6), 0, h-ap_.titleImg.GetImg(6).GetHeight());
			
			if(prodctStep_ == 3 || titleExeNum_ == TITLE_SELECT)
			{
				// 消しゴム
				int tx = 100;
				int ty = h - ap_.titleImg.GetImg(6).GetHeight() + 10;
				// Eraser and pen wobble around fixed points by a few pixels of sine and cosine,
				// with x clamped to 70..155.
				eraserX_ = tx + (int)(JMath.Sin(JMath.ToRadians(frameCount)*2)*2);
				eraserY_ = ty + (int)(JMath.Cos(JMath.ToRadians(frameCount)*35)*2);
				if(eraserX_ < 70)	eraserX_ = 70;
				if(eraserX_ > 155)	eraserX_ = 155;
				
				// 鉛筆
				int tx1 = 120;
				int ty1 = h - ap_.titleImg.GetImg(6).GetHeight() + 10;
				penX_ = tx1 + (int)(JMath.Sin(JMath.ToRadians(frameCount)*20)*5);
				penY_ = ty1 + (int)(JMath.Cos(JMath.ToRadians(frameCount)*25)*2);
				if(penX_ < 70)	penX_ = 70;
				if(penX_ > 155)	penX_ = 155;
			}
			// Outside step 3 and the menu, these draw at the positions set in Init or last
			// computed above.
			GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(10), eraserX_, eraserY_);
			GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(15), penX_, penY_);
			
			if(prodctStep_ == 3 || titleExeNum_ == TITLE_SELECT)
			{
				// カイロ
				int goal_y = h -ap_.titleImg.GetImg(6).GetHeight() -20;
				// Speed gains 1 per frame. On passing goal_y while falling, the sprite snaps to
				// it, the speed becomes -(speed/3) and the bounce count rises. A rebound of -1 or
				// weaker stops it and clears angle and count: speed 10 gives -3, and a later 5
				// gives -1, which stops it. The angle swings by 76 minus 10 per bounce,
				// alternating direction.
				if(bririlinVecY_ != 0 || bririlinAngle_ != 0 || bririlinBound_ != 0) {
					if(bririlinY_ != goal_y || bririlinVecY_ != 0) {
						bririlinY_ += bririlinVecY_;
						
						// せめて触れておきたいなって
						if(bririlinBound_%2 == 0) {
							bririlinAngle_ += 76-bririlinBound_*10;
						}
						else {
							bririlinAngle_ -= 76-bririlinBound_*10;
						}
	
						bririlinVecY_ ++;
						if(bririlinY_ > goal_y && bririlinVecY_ > 0) {
							bririlinY_ = goal_y;
							bririlinVecY_ = -(bririlinVecY_/3);
							bririlinBound_++;
							if(bririlinVecY_ >= -1) {
								bririlinVecY_ = 0;
								bririlinAngle_ = 0;
								bririlinBound_ = 0;
							}
						}
					}
				}
				else {
					// At rest the sprite is pinned to goal_y on every frame.
					bririlinY_ = goal_y;
				}
				
				// 0.46.1　タイトル時にチュートリアルマップが表示されることがある(アプリがキルされた場合に起こる)
				// そのための処理。ダイアログが出ている時にはボタンは消す
				if(titleExeNum_ == TITLE_SELECT && dialog_ == null) {
					// ボタン
					AddTouchListEx(4, 
								   bririlinAngle_==0?80:80, 
								   bririlinAngle_==0?titleY_+90-40:titleY_+90-40, 
								   bririlinAngle_==0?80:80, 
								   bririlinAngle_==0?80:80, 
								   1+(1<<16), 
								   TouchOption.Create(4));
				}

				// カイロ
				Matrix aff = new Matrix();
				// The rotation is pushed only for a nonzero angle and popped under the same
				// condition, keeping the matrix stack balanced.
				aff.SetRotate(bririlinAngle_, 11, 15);
				if(bririlinAngle_ != 0) {
					g.PushMatrix(aff);
				}
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(11), 200, bririlinY_);
				if(bririlinAngle_ != 0) {
					g.PopMatrix();
				}
			}

			if(titleExeNum_ == TITLE_SELECT) {
				// Blink amount: a sine over a 60-frame cycle scaled by 128 rises to 128 and back
				// within 30 frames, then stays 0 for the negative half.
				int changeFrame	= (int)(Math.Sin((frameCount*6)/180f*Math.PI)*128);
				if(changeFrame < 0)			changeFrame = 0;
				if(changeFrame > 255)		changeFrame = 255;
				g.SetRenderMode(1, changeFrame, 255-changeFrame); 
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(8), 0, h-ap_.titleImg.GetImg(8).GetHeight());
				g.SetRenderMode();
			}

			// 暗転するやつ
			if(prodctStep_ == 0) {
				// In intro step 0, two panels ease over prodctChange_[0] frames, each with a
				// filled rectangle behind it. The upper one moves from near mid-screen toward the
				// top, and the lower one moves from h/2-10 to h-50.
				int sy = (Graph.Easing(h/2-ap_.titleImg.GetImg(14).GetHeight()+10, 50-ap_.titleImg.GetImg(14).GetHeight(), prodctChange_[prodctStep_], prodctFrame_, -100));
				g.SetColor(255, 255, 255);
				g.FillRect(0, 0, 240, sy-50);
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(14), 0, sy);
				sy = (Graph.Easing(h/2-10, h-50, prodctChange_[prodctStep_], prodctFrame_, -100));
				g.SetColor(148, 148, 148);
				g.FillRect(0, sy+100, 240, h+1);
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(7), 0, sy);

			}
			else {
				// After step 0 both panels stay at the end positions of that easing.
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(14), 0, 50-ap_.titleImg.GetImg(14).GetHeight());
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(7), 0, h-50);
			}
			
			// タイトルロゴ
			img = ap_.titleImg.GetImg(12);
			// The logo is drawn at half its image size, at the animated height titleY_.
			g.DrawScaledImage(img, 0,
							  titleY_,
							  img.GetWidth()/2, img.GetHeight()/2, 0, 0, img.GetWidth(), img.GetHeight());

			// 言語ボタン
			Graphics.SetAutoTextLayout(true);
			if(!GameDefines.NoLanguageFrom) { //0.4.18_2
				// The language button's callback switches to the boot form.
				LanguageForm.DrawButton(g, delegate() {
					formMan_.ChangeCurrentForm(apdat_.forms_[AppData.FORMID_BOOT], false);
				}, 20);
			}
			Graphics.SetAutoTextLayout(false);

			if(prodctStep_ == 2) {
				GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(9), 0, h/2-ap_.titleImg.GetImg(9).GetHeight()/2);
			}

			// Source positions in the title image of the 16x16 cursor sprite for each menu row,
			// indexed by row.
			var cangra = new int[][]{new int[]{192, 0}, new int[]{208, 0}};	// 追加15.01.22
			// ザ・選択肢
			if(titleExeNum_ == TITLE_SELECT) {
				// The menu top sits 10 pixels below mid-screen but no lower than h-120: with h 320
				// it is 170, and with h 200 it becomes 80.
				var titY = h/2+10;
				if(titY>h-120)	titY=h-120;

				for(int i=0; i<titleSelectStr.Length; i++) {
					GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(13), 30, titY+i*60);
					if(i == titleFocus_) {
						g.SetColor(Graphics.GetColorOfRGB(239, 154, 22, 96));
						g.FillRect(60,titY+i*60+20-4, 120, 30);
					}
					g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
					g.DrawStringBold(LT(titleSelectStr[i]), 120, titY+i*60+22, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
					// カーソル
					GraphicsEx.DrawImageEx(g, ap_.titleImg.GetImg(1), 120-g.GetFont(null).StringWidth(LT(titleSelectStr[i]))/2-20, titY+i*60+22-2, cangra[i][0], cangra[i][1], 16, 16);
					
					if(dialog_ == null) {
						// Each row's touch value carries 196608 (3<<16) in the high half and the
						// row index in the low half; GetTouchValue and SetTouchValue match on that
						// high half.
						AddTouchListEx(0, 
									   30, 
									   titY+i*60+12, 
									   180, 
									   32,
									   196608 | i,
									   null);
					}
				}
			}

			// タッチ
			if(titleExeNum_ == TITLE_PRODUCT && dialog_ == null) {
				AddTouchListEx(2, 0, 0, 0, 0, 0, null);
			}


			if(titleWindow_ != null) {
				// Windows are drawn in a 240-pixel square centred on the screen; with a width of
				// 320 the offset is 40, and the origin is reset afterwards.
				int x = (view_.GetGameWidth()-240)/2;
				int y = (view_.GetGameHeight()-240)/2;
				g.SetOrigin(x, y);
				titleWindow_.Draw(g);
				g.SetOrigin(0, 0);
			}
			   
			// ダイアログ
			if(dialog_ != null) {
				int x = (view_.GetGameWidth()-240)/2;
				int y = (view_.GetGameHeight()-240)/2;
				g.SetOrigin(x, y);
				dialog_.Draw(g);
				g.SetOrigin(0, 0);
			}

			// version
			g.SetColor(Graphics.GetColorOfRGB(32, 32, 32));
			// The text is drawn twice, first one pixel right and down in dark grey as a shadow,
			// then in light grey; FormatString pads the minor number to two digits.
			GraphicsEx.DrawStringEx(g, "ver [" + 1 + "."+ StringUtil.FormatString(JString.ValueOf(20), 2, '0') + "]" , 3, h-2+1, 1);
			g.SetColor(Graphics.GetColorOfRGB(240, 240, 240));
			GraphicsEx.DrawStringEx(g, "ver [" + 1 + "."+ StringUtil.FormatString(JString.ValueOf(20), 2, '0') + "]" , 2, h-2, 1);

			if(Config.DEBUG && !GamePad.GetInstance().hide_) {
				g.SetColor(Graphics.GetColorOfRGB(255, 128, 0));
				GraphicsEx.DrawStringEx(g, "__BUILD_TIMESTAMP__", 80, h, 1);
				// ラベル
				g.SetColor(Graphics.GetColorOfRGB(96, 128, 255));
				GraphicsEx.FillRectEx(g, 0, 0, 64, 24);
				g.SetColor(Graphics.GetColorOfRGB(24, 24, 24));
				GraphicsEx.DrawStringEx(g, LT("データ削除"), 2, 21, 1);
				
				// The touch area matches the 64x24 label filled above it.
				GameView.AddTouch(g, 4, 0, 0, 64, 24, 10); 
			}

		}

		// 終了時の処理
		public override bool Finish() {
			// Releases the title images; Draw reads ap_.titleImg throughout, so Finish must follow
			// the scene's last Draw.
			if(ap_.titleImg != null) {
				ap_.titleImg.Dispose();
				ap_.titleImg = null;
			}
			return true;
		}
		
		public override bool Resume() {
			if(ap_.sndMana_ != null) {
				ap_.sndMana_.Replay(1);
			}
			return true;
		}
		
		// 新規ゲーム
		private void NewGameInit() {
			ap_.player.Init();
			
			// 拡張引継ぎ
			bool initFlag = false;
			// The carry-over arrays are reset only while no game mode has been cleared (0 = cleared).
			// In that case everything is marked open (1) and the level arrays are zero-filled.
			for(int i=0; i<ap_.systemGameModeClearFlag_.Length; i++) {
				// initFlag becomes true as soon as any clear flag is 0; the rebuild branch runs
				// only when none is 0, which includes an empty array.
				if(ap_.systemGameModeClearFlag_[i] == 0) {
					initFlag = true;
				}
			}
			// Rebuild branch: theme, stage, combination and plan entries are set to 1, while the
			// object-level and assistant-level arrays are newly allocated and so hold zeros.
			if(!initFlag) {
				// ゲームモードの引き継ぎ用
				ap_.nextGameComicTheme_	= new byte[ap_.comTheme_.Length];
				for(int i=0; i<ap_.nextGameComicTheme_.Length; i++) {
					ap_.nextGameComicTheme_[i] = 1;
				}
				ap_.nextGameComicStage_	= new byte[ap_.comStage_.Length];
				for(int i=0; i<ap_.nextGameComicStage_.Length; i++) {
					ap_.nextGameComicStage_[i] = 1;
				}
				ap_.nextGameComicCombiFirstFlag_ = JTool.MakeArray<byte[][]>(new int[]{ap_.comTheme_.Length, ap_.comStage_.Length});
				for(int i=0; i<ap_.nextGameComicCombiFirstFlag_.Length; i++) {
					for(int j=0; j<ap_.nextGameComicCombiFirstFlag_[i].Length; j++) {
						ap_.nextGameComicCombiFirstFlag_[i][j] = 1;
					}
				}
				ap_.nextGameOpenPlan_	= new byte[ap_.planData_.Length];
				for(int i=0; i<ap_.nextGameOpenPlan_.Length; i++) {
					ap_.nextGameOpenPlan_[i] = 1;
				}
				ap_.nextGameObjeLv_ = new byte[ap_.objData_[2].Length];
				// アシスタントの引き継ぎ用
				ap_.nextGameAssiParam	= JTool.MakeArray<byte[][]>(new int[]{ap_.assiData_.Length, 6});
				ap_.nextGameAssiLv		= new byte[ap_.assiData_.Length];
			}
			else {
				// モード情報
				for(int i=0; i<ap_.player.comicTheme_.Length; i++) {
					if(ap_.nextGameComicTheme_[i] == 0) {
						ap_.player.comicTheme_[i] = 0;
					}
				}
				for(int i=0; i<ap_.player.comicStage_.Length; i++) {
					if(ap_.nextGameComicStage_[i] == 0) {
						ap_.player.comicStage_[i] = 0;
					}
				}
				// Combination flags are copied as they are, both 0 and 1.
				for(int i=0; i<ap_.nextGameComicCombiFirstFlag_.Length; i++) {
					for(int j=0; j<ap_.nextGameComicCombiFirstFlag_[i].Length; j++) {
						ap_.player.comicCombiFirstFlag_[i][j] = ap_.nextGameComicCombiFirstFlag_[i][j];
					}
				}
				for(int i=0; i<ap_.nextGameOpenPlan_.Length; i++) {
					if(ap_.nextGameOpenPlan_[i] == 0) {
						ap_.player.openPlan_[i]	= 0;
					}
				}
				for(int i=0; i<ap_.nextGameObjeLv_.Length; i++) {
					ap_.objData_[2][i].NexGameLvUp(ap_.nextGameObjeLv_[i]);
				}
				// アシスタントレベル
				for(int i=0; i<ap_.assiData_.Length; i++) {
					for(int j=0; j<ap_.assiData_[i].param_.Length; j++) {
						ap_.assiData_[i].param_[j] = ap_.nextGameAssiParam[i][j];
					}
					ap_.assiData_[i].Lv_	= ap_.nextGameAssiLv[i];
					ap_.assiData_[i].ColLvUpPay(ap_.nextGameAssiLv[i]);
				}
			}
		}

		// タッチイベントのキーを取得
		public override int GetTouchValue(int type, int index) {
			// An open dialog_ takes precedence over the title window, and whichever one answers
			// defers to its nested dialog_ when that exists.
			if(dialog_ != null) {
				return (dialog_.dialog_ != null ? dialog_.dialog_ : dialog_).GetTouchValue(type, index);
			}
			if(titleWindow_ != null) {
				return (titleWindow_.dialog_ != null ? titleWindow_.dialog_ : titleWindow_).GetTouchValue(type, index);
			}
			// Only the high 16 bits of the type pick the case; 196608 is 3<<16, the menu rows'
			// type.
			type = (int)(type & 0xFFFF0000);
			switch(type) {
				case 196608:
					return titleFocus_;
				default:
					return base.GetTouchValue(type, index);
			}
		}

		// タッチイベントの値を設定
		public override void SetTouchValue(int type, int value) {
			// Touch values are ignored unless the title form is the current form.
			if(AppData.FORMID_TITLE != FormManager.GetInstance().GetCurrentForm().GetId()) {
				return;
			}

			if(dialog_ != null) {
				// 0.20 prologueのsystem windowのダイアログ攻略
				if(dialog_.dialog_ != null) {
					dialog_.dialog_.SetTouchValue(type, value);
				}
				else {
					dialog_.SetTouchValue(type, value);
				}
				return;
			}
			if(titleWindow_ != null) {
				if(titleWindow_.dialog_ != null) {
					titleWindow_.dialog_.SetTouchValue(type, value);
				}
				else {
					titleWindow_.SetTouchValue(type, value);
				}
				return;
			}
			type = (int)(type & 0xFFFF0000);
			switch(type) {
				case 196608:
					titleFocus_ = value;
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}


		public override bool OnTouchEvent(TouchEvent e) {
			// Returns false exactly when the language form's handler does, otherwise true.
			if(!system.form.LanguageForm.OnTouchEvent(e)) {
				return false;
			}
			return true;
		}

	}
}
