/*
 * Runs the growth-task window. ProGrowUp is called once per frame and moves a state machine kept
 * in winExeNum_: a progress and animation phase, a star effect, number slide-in, an optional extra
 * bonus to a stage or theme entry, and a final confirmation that writes the gained points to the
 * player or to an assistant. DrawGrowUp reads the same fields (winExeNum_, counters,
 * growUpPointPos_, growSubScriptData_) to decide what to draw, so its state tests must stay in
 * step with ProGrowUp. CreateCreateStart separately builds a creation-settings window, listing
 * unlocked settings, themes and stages and turning the comic's absolute choices into grid
 * positions.
 */
using System;
using script;
using objects;
using main;
using mySystem.lib.geom;
using mySystem.lib.counter;
using java.util;
using system;
using mySystem.io;
using mySystem.ui;
using bririlin.unity.ui;
using bririlin.unity.util;

//ウィンドウイベントを扱うクラス
namespace resource
{
	public partial class EventWindow
	{
		/* =プロ地下で受ける成長課題= */
		private bool ProGrowUp()
		{
			// 11 is the final state. Any winExeNum_ at or above it waits for confirmation.
			// DrawGrowUp uses the same value as NextProPartMS1, so the two must match.
			var NextStarProECommand = 11;
			gc_.SetSoftLabel("", "");
			// Progress is always read as growUpStepCount_*100 / GROW_UP_COUNT_MAX, an integer
			// percentage. Each call adds 3 to the raw count.
			growUpStepCount_ += 3;
			if( winExeNum_ < 5 )
			{
				// In states 0–3 the anim-20 loop advances every call. In state 4 it advances only
				// until bokuno_atamaga_henni_nacchauyo starts counting, so the figure freezes
				// during the final count.
				if( winExeNum_ != 4 || bokuno_atamaga_henni_nacchauyo <= 0 )
					growUpCount_.CountTypePassCountLoop( false, Human.animList[20].Length-1 );
			}
			
			// From state 0 the machine jumps straight to 4 once progress passes 40%. Setting the
			// balloon to MAX hides it, because DrawGrowUp draws a balloon only for other values.
			if( winExeNum_ == 0 && 40 < growUpStepCount_*100 / GROW_UP_COUNT_MAX )
			{
				winExeNum_ = 4;
				growUpBalloonType_ = ObjectBase.BALLOON.MAX;
			}
			// At 100% the counter rises once per call. Starting from 0, calls 1–6 bring it to 6,
			// and the 7th call makes it 7, which exceeds 6 and moves to state 5.
			if( winExeNum_ == 4 && 100 <= growUpStepCount_*100 / GROW_UP_COUNT_MAX )
			{
				bokuno_atamaga_henni_nacchauyo++;
				if ( 6 < bokuno_atamaga_henni_nacchauyo)
				{
					growUpCount_.SetPassCount( 0 );
					winExeNum_++;
					growUpBalloonType_ = ObjectBase.BALLOON.MAX;
				}
			}
			
			// These blocks are plain ifs, not else-ifs, so a state change made above runs the new
			// state's block in the same call. For example, 4 to 5 processes the stars at once.
			if( winExeNum_ == 5 )
			{
				// Iterating backwards lets RemoveElementAt(i) drop a finished star without
				// shifting elements not yet visited. A star is removed when Process() returns
				// true.
				for( int i = growUpStar_.Size()-1 ; 0 <= i ; i-- )
				{
					ObjectBase obj = (ObjectBase)growUpStar_.ElementAt( i );
					if ( obj.Process() == true )
						growUpStar_.RemoveElementAt(i);
				}
				growUpBlinkCount_.Count();
				growUpBlinkCount_.BlinkCount();
				// Leaves only when the blink pass count exceeds 14 and every star is gone, then
				// goes straight to 7.
				if ( 14 < growUpBlinkCount_.GetPassCount() && growUpStar_.Size() <= 0 )
				{
					ap_.sndMana_.PlaySe( 7 );
					winExeNum_ = 7;
				}
			}
			
			if( winExeNum_ == 6 )
			{}
			if( winExeNum_ == 7 )
			{
				growUpBlinkCount_.BlinkCount();
				bool around = false;
				// Each nonzero offset moves 6144 toward zero per call and is clamped so it never
				// crosses zero. For example, -10000 becomes -3856, then 0 instead of 2288. around
				// stays true while any entry is still moving.
				for( int i = 0 ; i < growUpPointPos_.Length ; i++ )
				{
					if ( growUpPointPos_[i] < 0 ) 
					{
						around = true;
						growUpPointPos_[i] += 6144;
						if ( 0 < growUpPointPos_[i] )
						{
							growUpPointPos_[i] = 0;
						}
					}
					if ( 0 < growUpPointPos_[i] ) 
					{
						around = true;
						growUpPointPos_[i] -= 6144;
						if ( growUpPointPos_[i] < 0 )
						{
							growUpPointPos_[i] = 0;
						}
					}
				}
				if( !around )
				{
					// With bonus data the machine waits for blink pass count above 20 and enters
					// state 8. Without it, it jumps straight to the final state. Both paths
					// restart the blink counter with interval 18.
					if ( growSubScriptData_ != null )
					{
						if ( growUpBlinkCount_.GetPassCount() > 20 )
						{
							winExeNum_++;
							growSubScriptFrame_ = 0;
							growUpBlinkCount_.Reset();
							growUpBlinkCount_.SetInterval( 18 ); // ガッと点滅させる
						}
					}
					else
					{
						winExeNum_ = NextStarProECommand;
						growUpBlinkCount_.Reset();
						growUpBlinkCount_.SetInterval( 18 ); // ガッと点滅させる
					}
				}
			}
			if( winExeNum_ == 8 )
			{
				growSubScriptFrame_++;
				// State 8 ends on its 41st call. DrawGrowUp reveals its text with a clip of
				// frame*2 pixels capped at 40, so the text is fully shown after 20 calls.
				if ( growSubScriptFrame_ > 40 )
				{
					winExeNum_++;
					growSubScriptFrame_ = 0;
				}
			}
			if( winExeNum_ == 9 ) // ゲージ増減処理
			{
				growSubScriptFrame_++;
				if ( growSubScriptFrame_ > 20 )
				{
					// growSubScriptData_[4] indexes the entry, and [1] selects comStage_ (0) or
					// comTheme_ (1). Any other value applies nothing but still advances the state.
					// The old createNum is kept for the gauge animation in state 10.
					int index = growSubScriptData_[4];
					if( growSubScriptData_[1] == 0 )
					{
						growSubScriptOldDispPoint_ = ap_.comStage_[index].createNum;
						ap_.comStage_[index].createNum += growSubScriptPoint_;
						// At most one level per call, and any excess is dropped. For example, with
						// Lv 2, a threshold of 100 and createNum 90 + 30 = 120, the result is Lv 3
						// with createNum 0. At the top level (Lv equal to table length) points
						// only accumulate.
						if ( ap_.comStage_[index].Lv < ComicData.LvUpTable.Length &&
								ComicData.LvUpTable[ap_.comStage_[index].Lv] <= ap_.comStage_[index].createNum )
						{
							ap_.comStage_[index].Lv++;
							ap_.comStage_[index].createNum = 0;
						}
					}
					if( growSubScriptData_[1] == 1 )
					{
						growSubScriptOldDispPoint_ = ap_.comTheme_[index].createNum;
						ap_.comTheme_[index].createNum += growSubScriptPoint_;
						if ( ap_.comTheme_[index].Lv < ComicData.LvUpTable.Length &&
								ComicData.LvUpTable[ap_.comTheme_[index].Lv] <= ap_.comTheme_[index].createNum )
						{
							ap_.comTheme_[index].Lv++;
							ap_.comTheme_[index].createNum = 0;
						}
					}
					winExeNum_++;
					growSubScriptFrame_ = 0;
				}
			}
			if( winExeNum_ == 10 )
			{
				growSubScriptFrame_++;
				// The sound plays only on the first frame of state 10. The state ends after 6
				// calls (frame > 5).
				if ( growSubScriptFrame_ == 1 )
				{
				ap_.sndMana_.PlaySe( 7 );
				}
				if ( growSubScriptFrame_ > 5 )
				{
					winExeNum_++;
					growSubScriptFrame_ = 0;
				}
			}
			
			// Waits for either of the two keys. When growUpData_ is set, growUpPoint_ is added to
			// the player's skillState index by index. Otherwise it goes to the assistant, whose
			// param_ length sets the loop, so growUpPoint_ must be at least that long.
			if( NextStarProECommand <= winExeNum_ )
			{
				growUpBlinkCount_.BlinkCount();
				gc_.SetSoftLabel("" , BririlinText.LT("戻る"));
				if( CanvasEx.GetKeyD( gc_, 1048576 ) || CanvasEx.GetKeyD( gc_, 4194304 ) )
				{
					if( growUpData_ != null )
					{
						for( int i = 0 ; i < growUpPoint_.Length ; i++ )
						{
							ap_.player.skillState[i] += growUpPoint_[i];
						}
					}
					else
					{
						AssistantData assiData = ap_.assiData_[growUpAssiIndex_];
						for( int i = 0 ; i < assiData.param_.Length ; i++ )
						{
							assiData.param_[i] += growUpPoint_[i];
						}
						assiData.Lv_++;
						// Pay rises by half with integer division: 150 becomes 150 + 75 = 225, and
						// 3 becomes 3 + 1 = 4.
						int addPay = (assiData.pay_ * 50) / 100;
						assiData.pay_ += addPay;
						ap_.player.UpdateEquip();
					}
					// This is the only path that returns true, after the points have been written
					// once.
					return( true );
				}
			}
			

			// When the computed percentage exceeds 100, the raw step count is set to 100.
			if( 100 < growUpStepCount_*100 / GROW_UP_COUNT_MAX )
				growUpStepCount_ = 100;
			
			return( false );
		}
		private void DrawGrowUp( Graphics g )
		{
			int w = DISP_WINDOW_WITDH ;
			int h = 218;
			AppData.DrawWindow( g, 0, BririlinText.LT("成長課題に挑戦"), w, h, 1, null, true, true);
			var NextProPartMS1 = 11;
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(127), 9, 48 );

			// 編集者
			GraphicsEx.SetClipEx( g, 13, 55, 59, 67 );

			// 机も動く
			int [] oldOff = GraphicsEx.GetOffSetPos();
			// The desk room is shifted per room type so that its visible part lands inside the
			// clip set above. The original offset is restored after the figure is drawn.
			if ( growUpRoom_.roomType_ == 19 ) // 自宅
			{
				GraphicsEx.SetOffsetPos(oldOff[0] - 86, oldOff[1] + 8+4+10);
			}
			if ( growUpRoom_.roomType_ == 15 ) // 出版社
			{
				GraphicsEx.SetOffsetPos(oldOff[0] - 65, oldOff[1] + 41+10);
			}

			// 机だと画面幅が180しかないので
			ap_.DrawOneRoom( g, growUpRoom_, false );

			// 編集者締め
			GraphicsEx.SetOffsetPos(oldOff[0] - 86, oldOff[1] + 8+4+10);
			// The figure comes from the same test as ProGrowUp's reward: the player when
			// growUpData_ is set, otherwise the assistant at growUpAssiIndex_.
			int headID = int.MinValue;
			int bodyID = int.MinValue;
			if( growUpData_ != null )
			{
				headID = ap_.player.headID_;
				bodyID = ap_.player.bodyID_;
			}
			else
			{
				headID = ap_.assiData_[growUpAssiIndex_].headID;
				bodyID = ap_.assiData_[growUpAssiIndex_].bodyID;
			}
			// Before state 5 the figure plays anim 20 on growUpCount_, the counter ProGrowUp loops
			// over Human.animList[20].
			if( winExeNum_ < 5 )
				Human.DrawHuman( g, 20, growUpCount_.GetPassCount(), headID, bodyID, 88, 59 );
			else
				Human.DrawHuman( g, 8, 0, headID, bodyID, 88, 59 );
			GraphicsEx.ClearClipEx( g );
			GraphicsEx.SetOffsetPos(oldOff[0], oldOff[1]);
			//プロパート基礎ステータス実行時コメント
			g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
			string nameStr = string.Empty;
			if( growUpData_ != null )
			{
				nameStr = growUpData_.name;
			}
			else
			{
				nameStr = BririlinText.LT("アシスタント教育");
			}
			GraphicsEx.DrawAnchorString( g, nameStr, 89, 77, 131, 0, GraphicsEx.ANCHOR_WIDTH_CENTER );
			
			if( 100 <= growUpStepCount_*100 / GROW_UP_COUNT_MAX )
			{
				// The mastered label shows at 100%, except while state 4's extra count is running.
				if( winExeNum_ != 4 || bokuno_atamaga_henni_nacchauyo <= 0 )
					GraphicsEx.DrawAnchorString( g, BririlinText.LT("習得!!"), 89, 95, 131, 0, GraphicsEx.ANCHOR_WIDTH_CENTER );
			}
			
			if( growUpBalloonType_ != ObjectBase.BALLOON.MAX )
			{
				int x = 4, y = 36;
				ObjectBase.DrawFukidashi( g, x+32, y+32, growUpBalloonType_ );
			}

			// 成長課題の進捗
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(7), 122, 104, 120, 166, 68, 10 );
			// The bar width is the percentage clamped to 0–100 and scaled to 64 pixels: 50% gives
			// 32 and 100% gives 64.
			int anim = growUpStepCount_*100 / GROW_UP_COUNT_MAX;
			if ( 100 < anim ) anim = 100;
			if ( anim < 0 ) anim = 0;
			anim = (64*anim)/100;
			GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(7), 124, 106, 122, 176, anim, 6 );

			if( growUpData_ != null )
			{
				// スキル
				if( winExeNum_ <= 7 || ( winExeNum_ == NextProPartMS1 && growSubScriptData_ == null ) )
				{
					GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(138), 9, 144 );
					string [] skillStr = Player.skillStrList;
					int[] startX = new int[]{ 78, 149, 220 };
					for( int i = 0 ; i < 3 ; i++ )
					{
						for( int j = 0 ; j < 2 ; j++ )
						{
							int index = (i*2) + j;
							int addPosY = 0;
							if( i == 1 )
								addPosY = 72;
							if( i == 2 )
								addPosY = 142;

							g.SetColor( 59, 112, 112 );
							if (Language.English())
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
							GraphicsEx.DrawStringEx( g, Player.skillStrList[(index)], 16+i*71,(144+j*19)+15, 1 );

							if (Language.English())
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
							
							int val = 0;
							int yOff = 0;
							bool isBlink = false;
							// In states 5 and 6, while the blink pass count is 10 or less, the
							// gain alone is shown. This happens when the blink flag is off or the
							// count is 9–10, the only part of 9–12 left under the outer limit. A
							// negative gain is drawn as its absolute value from another sprite
							// row, with its own sign mark.
							if( growUpBlinkCount_.GetPassCount() <= 10 )
							{
								if( winExeNum_ == 6 || winExeNum_ == 5 )
								{
									if( !growUpBlinkCount_.GetFlag() ||
										( 8 < growUpBlinkCount_.GetPassCount() &&
											growUpBlinkCount_.GetPassCount() <= 12 ) )
									{
										isBlink = true;
										val = growUpPoint_[index];
										yOff = 0;
										if( 0 != val )
										{
											if( val < 0 )
											{
												int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
													""+(-val),
													 startX[i], (144+j*19)+4+yOff, 1, 67, 8, 12, 0, 4 );
												if ( isBlink )
												{
													GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
														startX[i]-numX-8-3, (144+j*19)+6+yOff, 81, 71, 8, 4 );
												}
											}
											else
											{
												int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
													""+val,
													 startX[i], (144+j*19)+4+yOff, 1, 80, 8, 12, 0, 4 );
												if ( isBlink )
												{
													GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
														startX[i]-numX-8-3, (144+j*19)+6+yOff, 82, 82, 8, 8 );
												}
											}
										}
									}
								}
							}
							else
								val = 0;
							
							// Shows the player's total. In states up to 4 it is drawn in place
							// without the gain. In 7 and the final state the gain is added, and
							// the number slides by pos/4096 pixels, truncated toward zero, as
							// ProGrowUp shrinks pos. The clip hides the digits outside their box
							// while they slide.
							if ( winExeNum_ <= 4 || winExeNum_ == 7 ||
								( winExeNum_ == NextProPartMS1 && growSubScriptData_ == null ) )
							{
								val = ap_.player.GetTotalParam()[(index)];
								yOff = growUpPointPos_[index] / 4096;
								if ( winExeNum_ <= 4 ) yOff = 0;
								else val += growUpPoint_[index];

								GraphicsEx.SetClipEx( g, startX[i]-33, 147+j*19, 43, 14 );
								if( 0 != val )
								{
									if( val < 0 )
									{
										int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
											""+(-val),
											 startX[i], (144+j*19)+4+yOff, 1, 67, 8, 12, 0, 4 );
										if ( isBlink )
										{
											GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
												startX[i]-numX-8-3, (144+j*19)+6+yOff, 81, 71, 8, 4 );
										}
									}
									else
									{
										int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
											""+val,
											 startX[i], (144+j*19)+4+yOff, 1, 80, 8, 12, 0, 4 );
										if ( isBlink )
										{
											GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
												startX[i]-numX-8-3, (144+j*19)+6+yOff, 82, 82, 8, 8 );
										}
									}
								}
								GraphicsEx.ClearClipEx( g );
							}
						}
					}
				}

				if( winExeNum_ == 8 )
				{
					GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(7), 31, 128, 1, 66, 182, 42 );
					GraphicsEx.SetClipEx( g, 183, 157, 27, 24 );
					Human.DrawHuman( g, 2 ,0, ap_.player.headID_, ap_.player.bodyID_, 187, 174 );
					GraphicsEx.ClearClipEx( g );

					g.SetColor( GraphicsEx.DEFAULT_COLOR_BLACK );
					// The clip height grows 2 pixels per frame up to 40, revealing the two lines
					// from the top.
					int w2 = growSubScriptFrame_*2;
					if( w2 > 40 )
						w2 = 40;
					GraphicsEx.SetClipEx( g, 23, 128, 178, w2 );
					GraphicsEx.DrawAnchorString( g, BririlinText.LT("さらに…"), 118, 143, 2 );
					string nameStr2 = string.Empty;
					if( growSubScriptData_[1] == 0 )
						nameStr2 = BririlinText.LT("舞台の");
					if( growSubScriptData_[1] == 1 )
						nameStr2 = BririlinText.LT("テーマの");
					GraphicsEx.DrawAnchorString( g, BririlinText.LT("{0}作品作成経験値が上がった!!", nameStr2), 118, 156, 2 );
					GraphicsEx.ClearClipEx( g );

				}
				    // The bonus gauge is shown in states 9 and 10, and in the final state when
				    // bonus data exists.
				    if( winExeNum_ == 9 || winExeNum_ == 10 || ( winExeNum_ == NextProPartMS1 && growSubScriptData_ != null ) )
				    {
					    //作品増加
					    GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(7), 31, 128, 1, 66, 182, 42 );
					    GraphicsEx.SetClipEx( g, 183, 157, 27, 24 );
					    Human.DrawHuman( g, 2 ,0, ap_.player.headID_, ap_.player.bodyID_, 187, 174 );
					    GraphicsEx.ClearClipEx( g );

					    if( growSubScriptData_[1] == 0 || growSubScriptData_[1] == 1 )
					    {
						    ComicData d = null;
						    if( growSubScriptData_[1] == 1 )
							    d = ap_.comTheme_[growSubScriptData_[4]];
						    else
							    d = ap_.comStage_[growSubScriptData_[4]];
						    GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg( 28 ), 34, 135, 120, 0, 24, 24 );
						    GraphicsEx.DrawStringEx( g, d.name, 62, 151, 1 );
						    // The fill is createNum over the current level's threshold. At the top
						    // level it is full (1).
						    float percent = d.Lv < ComicData.LvUpTable.Length ? (float)d.createNum / (float)ComicData.LvUpTable[d.Lv] : 1f;
						    int amariLv = d.Lv;
						    if ( winExeNum_ == 9 )
						    {
							    percent = d.Lv < ComicData.LvUpTable.Length ? (float)d.createNum / (float)ComicData.LvUpTable[d.Lv] : 1f;
						    }
						    else if ( winExeNum_ == 10 )
						    {
							    // State 10 animates from the old value upward by the clamped
							    // frame. If createNum is 0, as ProGrowUp leaves it after a
							    // level-up, the previous level's threshold is used so the bar
							    // fills toward full instead of restarting. For example, with old
							    // 90, points 30 and frame 6, nowV is 96 and the fill is 0.96.
							    int frame = AppData.Clamp( growSubScriptFrame_, 0, growSubScriptPoint_ );
							    int nowV = growSubScriptOldDispPoint_ + frame;
							    if ( d.createNum == 0 ) --amariLv;  // きっかり埋まってたら一個小さい数値
							    percent = amariLv < ComicData.LvUpTable.Length ? (float)nowV / (float)ComicData.LvUpTable[amariLv] : 1f;
							    if ( amariLv < ComicData.LvUpTable.Length && ComicData.LvUpTable[amariLv] <= nowV ) ++amariLv;
						    }
						    // The fill length is the clamped fraction times 63, so it fits inside
						    // the 64-wide frame drawn at x 121. For example, 0.96 gives 60.
						    int len = (int)(AppData.Clamp( percent, 0f, 1f )*63f);

						    DrawMark(g, 161, 138, 0);
						    AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), "" + d.Lv, 185, 136, 1,
							    54, 10, 12, 0, 4 );
						    g.SetColor( GraphicsEx.DEFAULT_COLOR_GRAY );
						    GraphicsEx.DrawRectEx( g, 121, 150, 64, 6 );
						    g.SetColor( 255, 214 ,64 );
						    GraphicsEx.FillRectEx( g, 122, 151, len, 5 );
						    // In state 9 the gained points flash on frames whose remainder by 20
						    // exceeds 10, that is frames 11–19, since state 9 lasts 20 frames.
						    if ( winExeNum_ == 9 && ( growSubScriptFrame_ <= 40 && growSubScriptFrame_%20 > 10 ) )
						    {
							    int fur = AppData.DrawNumImage( g, ap_.commonImg.GetImg( 1 ), ":" + growSubScriptPoint_,
								    146, 136, 1, 80, 8, 12, 0, 2 );
						    }
					    }
				    }
			}
			else
			{
				// プロなら5項目あるので書き方を変える

				string [] pStr = new string[]{BririlinText.LT("作業量"), BririlinText.LT("ﾃﾞｯｻﾝ")};
				int[][] pPos = new int[][]{ new int[]{44,158}, new int[]{!Language.English() ? 141 : 130,158} };
				int[][] pPos2 = new int[][]{ new int[]{109,147}, new int[]{194,147} };
				int[][] clip = new int[][]{
					new int[]{81, 146, 31, 13,},
					new int[]{166, 145, 31, 15} };
				g.SetColor( 59, 112, 112 );
				for( int i = 0 ; i < pPos.Length ; i++ )
				{
					GraphicsEx.DrawStringEx( g, pStr[i], pPos[i][0], pPos[i][1], 1 );

					// 増えた分の枠
					bool isBlink = false;
					int val = 0;
					int yOff = 0;
					// Same gain display rule as the six-skill panel, limited here to two assistant
					// parameters.
					if ( growUpBlinkCount_.GetPassCount() <= 10 )
					{
						if( winExeNum_ == 6 || winExeNum_ == 5 )
						{
							if( !growUpBlinkCount_.GetFlag() ||
								( 8 < growUpBlinkCount_.GetPassCount() &&
									growUpBlinkCount_.GetPassCount() <= 12 ) )
							{
								isBlink = true;
								val = growUpPoint_[i];
							}
						}
					}
					else
						val = 0;

					// In states 7 and the final state the assistant's current parameter plus the
					// gain is shown, sliding in by the same pos/4096 offset.
					if( winExeNum_ == 7 || winExeNum_ == NextProPartMS1 )
					{
						AssistantData assi = ap_.assiData_[growUpAssiIndex_];
						val = (assi.param_[i] + growUpPoint_[i]);
						yOff = growUpPointPos_[i] / 4096;
					}
					GraphicsEx.SetClipEx( g, clip[i][0], clip[i][1], clip[i][2], clip[i][3] );
					if( 0 != val )
					{
						if( val < 0 )
						{
							int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
								""+(-val),
									pPos2[i][0], pPos2[i][1]+yOff, 1, 67, 8, 12, 0, 4 );
							if ( isBlink )
							{
								GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
									pPos2[i][0]-numX-8-3, pPos2[i][1]+5, 81, 71, 8, 4 );
							}
						}
						else
						{
							int numX = AppData.DrawNumImage( g, ap_.commonImg.GetImg(1),
								""+val,
									pPos2[i][0], pPos2[i][1]+yOff, 1, 80, 8, 12, 0, 4 );
							if ( isBlink )
							{
								GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(1),
									pPos2[i][0]-numX-8-3, pPos2[i][1]+3, 82, 82, 8, 8 );
							}
						}
					}
					GraphicsEx.ClearClipEx( g );
				}
			}

			
			// 主に最後のスーパーキャラ表示の火花
			if ( 6 <= winExeNum_ && winExeNum_ < 8 && growSuperUp_ && !growUpBlinkCount_.GetFlag() )
			{
				GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(14), 14, 44, 162, 128, 54, 14 );
				GraphicsEx.DrawImageEx( g, ap_.commonImg.GetImg(14), 86, 129, 162, 142, 54, 14 );
			}

			// 主にスーパー
			if ( winExeNum_ == 5 )
			{
				// The offset is shifted around the star draws and undone afterwards, so later
				// drawing is unaffected.
				GraphicsEx.AddOffSet( -20, 10 );
				for( int i = growUpStar_.Size()-1 ; 0 <= i ; i-- )
				{
					ObjectBase obj = (ObjectBase)growUpStar_.ElementAt( i );
					obj.Draw( g );
				}
				GraphicsEx.AddOffSet( 20, -10 );
			}

			// 了解ウィンドウ
			if( NextProPartMS1 <= winExeNum_ )
			{
				DrawWindowBottom( g, w, h-14, BririlinText.LT("了解"), winExeNum_ == 8  );
			}
		}

		/* =創作設定の初期化= */
		public static EventWindow CreateCreateStart( int after, Comic comic, int mode )
		{
			// With mode 2, or with a comic given, the window edits that comic and focus starts at
			// 4. With no comic, a new one is seeded from the player's last-used setting, theme and
			// stage, and focus starts at 1.
			EventWindow win = new EventWindow( 25, after, 2 );
			win.createStartThemeFocus_ = new Vector2D();
			win.createStartStageFocus_ = new Vector2D();
			win.createStartTmpFocus_ = new Vector2D();
			win.createStartKnowFocus_ = new Vector2D();
			win.createThemeList_ = new Vector();
			win.createStageList_ = new Vector();
			win.editComicName_ = false;

			if ( mode != 2 )
			{
				if ( comic == null )
				{
					win.createMode_ = 0;
					win.createComic = new Comic();
					win.createComic.setting_[0] = win.ap_.player.oldCreateSetting_;
					win.createComic.setting_[1] = win.ap_.player.oldCreateTheme_;
					win.createComic.setting_[2] = win.ap_.player.oldCreateStage_;
					win.winFocus_[0] = 1;
				}
				else
				{
					win.createMode_ = 1;
					win.createComic = comic;
					win.winFocus_[0] = 4;
				}
			}
			else
			{
				win.createMode_ = 2;
				win.createComic = comic;
				win.winFocus_[0] = 4;
			}

			// ゲーム開始時で解禁されているリストだけ作る
			win.createSettingList_ = new int[win.ap_.player.comicSetting_.Length];
			for( int i = 0 ; i < win.createSettingList_.Length ; ++i )
				win.createSettingList_[i] = int.MinValue;
			// セット
			int j = 0;
			for( int i = 0 ; i < win.createSettingList_.Length ; ++i )
			{
				if( win.ap_.player.comicSetting_[i] == 0 )
				{
					win.createSettingList_[j] = i;
					++j;
				}
			}

			// 作成するものがセットされているか確認する
			win.winFocus_[1] = win.createComic.setting_[0];
			// Clamps the focus to the last unlocked entry. For example, setting 5 with j = 2 gives
			// 1. If no setting is unlocked, the result is -1.
			if ( j <= win.winFocus_[1] ) win.winFocus_[1] = j-1;

			// to relative index.
			int theme_index = int.MinValue;
			j=0;
			for( int i = 0 ; i < win.ap_.player.comicTheme_.Length ; ++i )
			{
				if( win.ap_.player.comicTheme_[i] == 0 )
				{
					win.createThemeList_.AddElement( win.ap_.comTheme_[i] );
					if ( win.createComic.setting_[1] == i && theme_index == int.MinValue )
						theme_index = j;
					j++;
				}
			}

			// to relative index.
			int stage_index = int.MinValue;
			j=0;
			for( int i = 0 ; i < win.ap_.player.comicStage_.Length ; ++i )
			{
				if( win.ap_.player.comicStage_[i] == 0 )
				{
					win.createStageList_.AddElement( win.ap_.comStage_[i] );
					if ( win.createComic.setting_[2] == i && stage_index == int.MinValue )
						stage_index = j;
					j++;
				}
			}

			// Relative positions are laid out five per column: 7 gives y 2, x 1. A MinValue index
			// gives negative coordinates.
			win.createStartThemeFocus_.y = theme_index%5;
			win.createStartThemeFocus_.x = theme_index/5;
			win.createStartStageFocus_.y = stage_index%5;
			win.createStartStageFocus_.x = stage_index/5;

			// 新規作成なら初期値を代入する
			if ( win.createMode_ == 0 )
			{
				// A new comic is named and numbered from the player's total created count plus
				// one. Its setting_[3] starts at stateList[8], capped at 5.
				win.createComic.name_ = BririlinText.LT("<0>作品<1>", win.ap_.player.GetFamilyName(true) + "\t" + (win.ap_.player.createAllNum_+1) );
				win.createComic.createID_ = win.ap_.player.createAllNum_+1;
				win.createComic.setting_[3] = (5 <= win.ap_.player.stateList[8]) ?
					5 : win.ap_.player.stateList[8];
			}
			// Only edit mode 1 lowers setting_[3] to the player's current stateList[8]. Mode 2
			// keeps the comic's value.
			if ( win.createMode_ == 1 && win.ap_.player.stateList[8] < win.createComic.setting_[3] )
			{
				win.createComic.setting_[3] = win.ap_.player.stateList[8];
			}
			return( win );
		}
	}
}
