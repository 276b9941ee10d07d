/*
 * Draws the detail window for one comic and builds a title-screen window. DrawDetiles does nothing
 * unless winExeNum_ is 1. It takes the comic from winCom_ or from detailsComicList_ at
 * detailsFocus_.x, then draws the frame, the setting line, the name and the stock count. It then
 * draws one of four pages chosen by detailsFocus_.y and registers touch regions through
 * AddTouchListEx as it goes. Pages move later drawing with GraphicsEx.AddOffSet, which is global
 * state that persists between draw calls, so page 1 restores the offset it saved. CreateTitle
 * makes a title window filled with default names, or with the current player's data in mode 1.
 */
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem;
using mySystem.lib.geom;
using mySystem.ui;
using script;
namespace resource
{
	public partial class EventWindow
	{
		/// <summary>
		/// 作品詳細描画
		/// </summary>
		private void DrawDetiles(Graphics g)
		{
			// Any other winExeNum_ value leaves this frame without any drawing from this method.
			if (this.winExeNum_ == 1)
			{
				int windowWidth = 236;
				int windowHeight = 218;
				// winCom_ takes priority when it is set. Otherwise the list entry at
				// detailsFocus_.x is shown. With more than one entry the title also gets a
				// position suffix, for example focus x 1 in a list of 3 gives "2/3", and paging
				// arrows are enabled.
				Comic comic = null;
				string title = system.BririlinText.LT("作品詳細");
				bool hasPages = false;
				if (this.winCom_ != null)
				{
					comic = this.winCom_;
				}
				else if (1 < this.detailsComicList_.Size())
				{
					hasPages = true;
					comic = (Comic)this.detailsComicList_.ElementAt(this.detailsFocus_.x);
					title = title + "　" + (this.detailsFocus_.x + 1) + "/" + this.detailsComicList_.Size();
				}
				else if (0 < this.detailsComicList_.Size())
				{
					comic = (Comic)this.detailsComicList_.ElementAt(this.detailsFocus_.x);
				}
				AppData.DrawWindow(g, -1, title, windowWidth, windowHeight, 1, null, true, false);
				AppData.DrawBox(g, 8, 26, 218, 166);
				if (hasPages)
				{
					// The two touch regions are 120 wide each, so together they split the strip
					// above the window into a left half and a right half, each with its own code.
					AppData.DrawMoveArrow(g, 1, 2, 20, 3, windowWidth - 40);
					AddTouchListEx(1, 0, -15, 120, 48, 65552, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 15, 0));
					AddTouchListEx(1, 120, -15, 120, 48, 65554, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 15, 0));
				}
				// The three indices in setting_ pick the setting name for the player's current
				// road, the theme and the stage. They are joined with tabs to fill the
				// placeholders <0>, <1> and <2>.
				string settingText = system.BririlinText.LT("<co=3d64c8><0></co> × <co=3d64c8><1></co>  × <co=3d64c8><2></co>",
					this.ap_.comSetting_[this.ap_.player.myRoad_].settingName[comic.setting_[0]] + "\t" +
					this.ap_.comTheme_[comic.setting_[1]].name + "\t" +
					this.ap_.comStage_[comic.setting_[2]].name);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				// The line is drawn one font size smaller, and the size is restored right after so
				// later text is unaffected.
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
				g.DrawString2(settingText, 120f, (float)(40 + GraphicsEx.GetOffSetPosY() + GraphicsEx.GetFontOffset(g)), 2);
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(145), 15, 46);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
				GraphicsEx.DrawStringEx(g, system.BririlinText.LT("作品名"), 22, 62, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, comic.name_, 70, 62, 150, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
				// This counts every comic in detailsComicList_ whose state is 4, not just the
				// shown one, so the footer shows a total for the whole list.
				int stockCount = 0;
				for (int i = 0; i < this.detailsComicList_.Size(); i++)
				{
					Comic listComic = (Comic)this.detailsComicList_.ElementAt(i);
					if (listComic.comicState_ == 4)
					{
						stockCount++;
					}
				}
				// lastTab is the highest page index this comic can reach: 3 for states 12 and 13,
				// otherwise 1. The tab-strip touch region receives lastTab + 1, which is 4 or 2.
				int lastTab = 1;
				if (comic.comicState_ == 12 || comic.comicState_ == 13)
				{
					lastTab = 3;
				}
				// Comics in state 4 get no tab-strip touch region, so they cannot switch pages
				// from here.
				if (comic.comicState_ != 4)
				{
					AddTouchListEx(12, 226, 26, 3, 167, 1376256, bririlin.unity.surface.TouchOption.Create(new int[]
					{
						lastTab + 1,
						1
					}, 4).Margin(20, 40, -15, 0));
				}
				g.SetColor(22, 110, 255);
				GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｽﾄｯｸ原稿数"), 60, windowHeight - 12, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", stockCount), 161, windowHeight - 12, 4);
				// detailsFocus_.y picks the page: 0 is the state view drawn by DrawComicState, 1
				// is publishing or evaluation, 2 is the event grid, and 3 is content history.
				if (this.detailsFocus_.y == 0)
				{
					this.DrawComicState(g, comic, 0, windowWidth, windowHeight, true);
				}
				if (this.detailsFocus_.y == 1)
				{
					int extraY = 0;
					// The offset is saved so that every AddOffSet shift in this page can be undone
					// in one step before the send button is placed.
					int[] offSetPos = GraphicsEx.GetOffSetPos();
					// States 12 and 13 get the serial summary: magazine, episode count, run dates,
					// sales, rank chart and ranks. Only state 13 adds the prefix before the count.
					if (comic.comicState_ == 12 || comic.comicState_ == 13)
					{
						string magazineName = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].magazineName;
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawStringBoldEx(g, magazineName, 24, 90, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
						string totalPrefix = string.Empty;
						if (comic.comicState_ == 13)
						{
							totalPrefix = system.BririlinText.LT("全");
						}
						int dx = (!Language.English()) ? 124 : 117;
						GraphicsEx.DrawStringBoldEx(g, system.BririlinText.LT("<0><1>話<2>",
							totalPrefix + "\t" + comic.serialNum_ + "\t" + Comic.stateStrList[comic.comicState_]), dx, 90, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
						// Everything drawn after this point in the branch is 16 px lower than its
						// nominal y.
						GraphicsEx.AddOffSet(0, 16);
						extraY = 22;
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("掲載"), 24, 95, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						int dateDx = (!Language.English()) ? 0 : -12;
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0> ～ <1>", comic.createDate_ + "\t" + comic.serialEndDay_), 72 + dateDx, 95, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
						GraphicsEx.DrawRectEx(g, 11, 104, 215, 24);
						g.SetColor(Graphics.GetColorOfRGB(230, 240, 192));
						GraphicsEx.FillRectEx(g, 12, 105, 214, 23);
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
						}
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
						int comicsDx = (!Language.English()) ? 0 : -6;
						int salesDx = (!Language.English()) ? 0 : 12;
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｺﾐｯｸｽ"), 24 + comicsDx, 122, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("売上"), 98 + salesDx, 122, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						if (Language.English())
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>巻", comic.comicSaleNum_), 54, 122, 1);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>巻", comic.comicSaleNum_), 94, 122, 4);
						}
						// The total copy count is comma-separated and right-anchored at x 221, so
						// long numbers grow leftward.
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>冊", CanvasEx.CommaSeparate(comic.comicSaleAllNum_)), 221, 122, 4);
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
						}
						// This adds 32 + 22 + 2 = 56 more, so the chart and the rank labels sit 72
						// px below their nominal y.
						GraphicsEx.AddOffSet(0, 32 + extraY + 2);
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(14), 23, 76, 60, 51, 178, 41);
						// The chart plots at most the last 22 ranks. A point's y is 77 + rank * 2,
						// so rank 1 is at 79 and rank 20 at 117, and points are 4 px apart from x
						// 112. For example, with 30 entries startIndex is 8 and j runs from 8 to
						// 28, giving 21 segments.
						if (1 < comic.rankHistory.Size())
						{
							int startIndex = 0;
							if (22 < comic.rankHistory.Size())
							{
								startIndex = comic.rankHistory.Size() - 22;
							}
							int pointIndex = 0;
							for (int j = startIndex; j < comic.rankHistory.Size() - 1; j++)
							{
								if (pointIndex < 22)
								{
									int[] curRank = (int[])comic.rankHistory.ElementAt(j);
									int[] nextRank = (int[])comic.rankHistory.ElementAt(j + 1);
									int rankY = curRank[0] * 2;
									int lineX = 112 + pointIndex * 4;
									int nextLineX = 112 + pointIndex * 4 + 4;
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.DrawLineEx(g, lineX + 1, 77 + curRank[0] * 2, nextLineX + 1, 77 + nextRank[0] * 2);
									// The newest point gets a 4x4 yellow box with a red centre.
									// Every other point gets a small light-blue dot at the start
									// of its segment.
									if (j + 1 == comic.rankHistory.Size() - 1)
									{
										g.SetColor(255, 240, 135);
										GraphicsEx.FillRectEx(g, 112 + pointIndex * 4 + 4, 76 + nextRank[0] * 2, 4, 4);
										g.SetColor(255, 41, 41);
										GraphicsEx.FillRectEx(g, 113 + pointIndex * 4 + 4, 77 + nextRank[0] * 2, 2, 2);
									}
									else
									{
										g.SetColor(97, 175, 255);
										GraphicsEx.FillRectEx(g, 113 + pointIndex * 4, 77 + rankY, 2, 2);
									}
									pointIndex++;
								}
							}
						}
						else if (1 == comic.rankHistory.Size())
						{
							// With a single entry there is no line, only the highlighted marker at
							// the fixed x 116.
							int rank = ((int[])comic.rankHistory.ElementAt(0))[0];
							g.SetColor(255, 240, 135);
							GraphicsEx.FillRectEx(g, 116, 76 + rank * 2, 4, 4);
							g.SetColor(255, 41, 41);
							GraphicsEx.FillRectEx(g, 117, 77 + rank * 2, 2, 2);
						}
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
						}
						g.SetColor(41, 58, 252);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("人気"), 28, 95, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("(前回\u3000\u3000 )"), 33, 112, 1);
						g.SetColor(39, 87, 18);
						int rankDx = (!Language.English()) ? 0 : 4;
						// The current rank is the first value of the last entry, or "--" when
						// there are no entries.
						if (0 < comic.rankHistory.Size())
						{
							int[] lastRank = (int[])comic.rankHistory.LastElement();
							GraphicsEx.DrawAnchorString(g, "" + lastRank[0], 69 + rankDx, 95, 4);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, "--", 69 + rankDx, 95, 4);
						}
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("/20位"), 71 + rankDx, 95, 1);
						// rankDx is reused with a different English nudge for the previous-rank
						// column.
						rankDx = ((!Language.English()) ? 0 : 13);
						// The previous rank is the second-to-last entry, so it needs at least two
						// entries.
						if (2 <= comic.rankHistory.Size())
						{
							int[] prevRank = (int[])comic.rankHistory.ElementAt(comic.rankHistory.Size() - 2);
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>位", prevRank[0]), 92 + rankDx, 112, 4);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("--位"), 92 + rankDx, 112, 4);
						}
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
						}
					}
					else if (comic.comicState_ == 1 || comic.comicState_ == 4 || comic.comicState_ == 2 || comic.comicState_ == 19)
					{
						// States 1, 4, 2 and 19 show only the state text and the creation date,
						// both centred in the window.
						GraphicsEx.DrawAnchorString(g, Comic.stateStrList[comic.comicState_], 0, 84, windowWidth, windowHeight, GraphicsEx.ANCHOR_WIDTH_CENTER);
						GraphicsEx.DrawAnchorString(g, comic.createDate_, 0, 100, windowWidth, windowHeight, GraphicsEx.ANCHOR_WIDTH_CENTER);
					}
					else
					{
						// Every other state shows the submission result: target magazine, state,
						// and five grade icons.
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(147), 16, 70);
						Publisher publisher = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_];
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("投稿先\u3000<0>", publisher.magazineName), windowWidth / 2 + 20, 93, 2);
						GraphicsEx.DrawAnchorString(g, Comic.stateStrList[comic.comicState_], 20, 114, windowWidth, windowHeight, GraphicsEx.ANCHOR_WIDTH_CENTER);
						GraphicsEx.AddOffSet(0, 16);
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(148), 19, 115);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("総合評価"), 39, 130, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("画力"), 53, 147, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｽﾄｰﾘｰ"), 53, 165, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｷｬﾗｸﾀｰ"), 144, 147, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("個性"), 145, 165, 1);
						// Slot 0 sits beside the overall label, and slots 1 to 4 beside the four
						// criterion labels in the order left-top, left-bottom, right-top,
						// right-bottom. gradePoint_ must have at most five entries, because it
						// indexes this table.
						int[][] gradePos = new int[][]
						{
							new int[]
							{
								151,
								118
							},
							new int[]
							{
								99,
								135
							},
							new int[]
							{
								99,
								153
							},
							new int[]
							{
								199,
								135
							},
							new int[]
							{
								199,
								153
							}
						};
						for (int k = 0; k < 2; k++)
						{
							for (int l = 0; l < 2; l++)
							{
								// This draws four 15x15 criterion icons, cut from image 39 at
								// source y 15 * (k * 2 + l), which gives 0, 15, 30 and 45.
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(39), 29 + l * 94 + 2, 134 + k * 18, 0, 15 * (k * 2 + l), 15, 15);
							}
						}
						for (int m = 0; m < comic.gradePoint_.Length; m++)
						{
							// A negative grade uses source x 0. A grade g uses source x (g + 1) *
							// 14, so grade 2 reads from x 42.
							if (comic.gradePoint_[m] < 0)
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(23), gradePos[m][0] + 1, gradePos[m][1] - 1 + 1, 0, 28, 14, 14);
							}
							else
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(23), gradePos[m][0] + 1, gradePos[m][1] - 1 + 1, (comic.gradePoint_[m] + 1) * 14, 28, 14, 14);
							}
						}
					}
					// This undoes every AddOffSet shift made by this page, so the button below is
					// placed at its nominal position.
					GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
					// Only comics in state 4 get the send button, its finger cursor and its 100x32
					// touch region.
					if (comic.comicState_ == 4)
					{
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.FillString(g, system.BririlinText.LT("作品を送る"), windowWidth / 2, 167, GraphicsEx.DEFAULT_COLOR_BLACK, true, GraphicsEx.DEFAULT_CURSOR_COLOR, 2, 4, 0);
						AppData.DrawRectFinger(g, true, GraphicsEx.GetFillStrArea(g), 2);
						AddTouchListEx(4, 60, 143, 100, 32, 65556, null);
					}
				}
				if (this.detailsFocus_.y == 2)
				{
					GraphicsEx.AddOffSet(0, 8);
					// The grid is 2 columns by 7 rows, covering event indices 0 to 13 as n * 7 +
					// row; column 1, row 3 is index 10. Both eventHistory_ and serialEventFlag_
					// therefore need at least 14 entries.
					for (int n = 0; n < 2; n++)
					{
						for (int row = 0; row < 7; row++)
						{
							g.SetColor(195, 218, 235);
							GraphicsEx.DrawRectEx(g, 18 + n * 104, 66 + row * 16, 94, 16);
							int eventIndex = n * 7 + row;
							// A cell shows the event name and a mark only when the event has a
							// positive history count and its serial flag is 0. Otherwise the cell
							// is filled grey.
							if (0 < comic.eventHistory_[eventIndex] && comic.serialEventFlag_[eventIndex] == 0)
							{
								// In English the name is drawn one font size smaller and the mark
								// is placed 4 px further right.
								if (Language.English())
								{
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
									GraphicsEx.DrawStringEx(g, this.ap_.seEvent_[eventIndex].name_, 21 + n * 104, 80 + row * 16, 1);
									GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									GraphicsEx.DrawStringEx(g, system.BririlinText.LT("○"), 107 + n * 104 - 4 - 2, 80 + row * 16, 1);
								}
								else
								{
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.DrawStringEx(g, this.ap_.seEvent_[eventIndex].name_, 22 + n * 104, 80 + row * 16, 1);
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									GraphicsEx.DrawStringEx(g, system.BririlinText.LT("○"), 103 + n * 104 - 4 - 2, 80 + row * 16, 1);
								}
							}
							else
							{
								g.SetColor(165, 187, 186);
								GraphicsEx.FillRectEx(g, 18 + n * 104 + 1, 66 + row * 16 + 1, 93, 15);
							}
						}
					}
				}
				if (this.detailsFocus_.y == 3)
				{
					g.SetColor(185, 185, 185);
					// History is listed only once serialNum_ exceeds 1.
					if (1 < comic.serialNum_)
					{
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("内容の履歴"), windowWidth / 2, 84, 2);
						// Numbering starts at serialNum_ - 5, clamped to at least 2, so serialNum_
						// 9 starts at 4 and serialNum_ 5 starts at 2.
						int serialNo = comic.serialNum_ - 5;
						if (serialNo <= 2)
						{
							serialNo = 2;
						}
						int histLine = 0;
						// Index 0 is never listed. Entries equal to int.MinValue are skipped
						// without advancing the number or the line, so the listed entries stay
						// contiguous.
						for (int histIndex = 1; histIndex < comic.knowEffectHistory_.Length; histIndex++)
						{
							if (comic.knowEffectHistory_[histIndex] != -2147483648)
							{
								g.SetColor(22, 110, 255);
								GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", serialNo), 79, 102 + histLine * 16, 4);
								g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
								GraphicsEx.DrawStringEx(g, system.BririlinText.LT("｢"), 92, 102 + histLine * 16, 1);
								GraphicsEx.DrawStringEx(g, system.BririlinText.LT("｣"), 176, 102 + histLine * 16, 1);
								// A non-skipped history value is used directly as an index into
								// knowEffect_.
								KnowEffect knowEffect = this.ap_.knowEffect_[comic.knowEffectHistory_[histIndex]];
								GraphicsEx.DrawAnchorString(g, knowEffect.name_, 92, 102 + histLine * 16, 90, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
								// Effects with attribute 1 get an extra icon at the left of their
								// line.
								if (knowEffect.attribute_ == 1)
								{
									int iconX = (!Language.English()) ? 38 : 28;
									GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), iconX, 86 + histLine * 16, 4, 150, 13, 13);
								}
								serialNo++;
								histLine++;
							}
						}
					}
					else
					{
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("内容の履歴がありません"), windowWidth / 2, 88, 2);
					}
				}
				// The debug overlay appears only in DEBUG builds, when the gamepad is not hidden
				// and PTW is off. It draws in absolute coordinates because the offset is reset to
				// 0,0.
				if (Config.DEBUG && !surface.GamePad.GetInstance().hide_ && !Config.PTW)
				{
					int debugX = 10;
					int debugY = surface.GameView.GetInstance().GetGameHeight() - 135;
					GraphicsEx.SetOffsetPos(0, 0);
					g.SetColor(Graphics.GetColorOfRGB(100, 100, 255, 160));
					g.FillRect(0f, (float)(debugY - 15), 240f, 145f);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
					// debugComicStr_ is cleared before ColComicPoint and split afterwards, so the
					// listing shows only text appended by the calls in between.
					AppData.debugComicStr_ = string.Empty;
					bool isSerial = comic.comicState_ == 12 || comic.comicState_ == 13;
					int point = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].ColComicPoint(comic, isSerial);
					// policy_ indexes this five-entry array, so it must be between 0 and 4.
					string[] policyNames = new string[]
					{
						system.BririlinText.LT("画力重視"),
						system.BririlinText.LT("演出重視"),
						system.BririlinText.LT("展開力重視"),
						system.BririlinText.LT("個性重視"),
						system.BririlinText.LT("人気重視")
					};
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("", point), debugX, debugY);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("採点重視=<0>", policyNames[this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].policy_]), debugX, debugY + 16);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("採点会社=<0>", this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].name), debugX, debugY + 32);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("合格基準点=<0>", this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].passingDefPoint_), debugX, debugY + 48);
					string[] debugLines = StringUtil.Split(AppData.debugComicStr_, "\n");
					for (int lineIdx = 0; lineIdx < debugLines.Length; lineIdx++)
					{
						GraphicsEx.DrawShadowString(g, debugLines[lineIdx], debugX + 95 + 80 * (lineIdx / 5), debugY + 12 * (lineIdx % 5), GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK);
					}
					g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
					GraphicsEx.DrawStringEx(g, system.BririlinText.LT("重視項目は1/2  その他は1/3 "), debugX, debugY + 64, 1);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				}
			}
		}

		/// <summary>
		/// &lt;モードに合わせた空のウィンドウを作る関数群&gt;
		/// </summary>
		public static EventWindow CreateTitle(int after, int mode)
		{
			// The window starts with default family and given name strings. Any mode other than 1
			// keeps them.
			EventWindow eventWindow = new EventWindow(TYPE_TITLE, after, 1);
			eventWindow.newGameFamilyName_ = system.BririlinText.LT("藤山");
			eventWindow.newGameName_ = system.BririlinText.LT("ふじお");
			eventWindow.titleMode_ = mode;
			// Mode 1 copies the player's names, gender and birth month and day (stateList 16 and
			// 17), and sets winExeNum_ to 1.
			if (mode == 1)
			{
				eventWindow.newGameFamilyName_ = eventWindow.ap_.player.familyName_;
				eventWindow.newGameName_ = eventWindow.ap_.player.name_;
				eventWindow.newGameGender_ = eventWindow.ap_.player.gender_;
				eventWindow.newGameBirthMonth_ = eventWindow.ap_.player.stateList[16];
				eventWindow.newGameBirthDay_ = eventWindow.ap_.player.stateList[17];
				eventWindow.winExeNum_ = 1;
			}
			// The title resize vector starts at 8,8 for every mode.
			eventWindow.titlereReSize_ = new Vector2D(8, 8);
			return eventWindow;
		}
	}
}
