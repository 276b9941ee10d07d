/*
 * Part of EventWindow holding three window flows, each driven by winExeNum_ as a state number.
 * DrawProblem draws a two-tab list of problem entries with their costs, ownership counts and skill
 * effects, and in state 1 an animated deduction. CreateAddRoomSelect, ProAddRoomSelect and
 * DrawAddRoomSelect implement the room extension: the factory fixes the offered room types and
 * prices, the process method steps through choosing, confirming, a contractor talk, fading out,
 * rebuilding, fading in and a closing talk, and the draw method renders whichever state is
 * current. CreateAddAssistant builds the list of assistants that can still be hired.
 */
using mySystem.lib.geom;
using mySystem.ui;
using mySystem.resource;
using main;
using objects;
using surface;
using script;
using system;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using bririlin.unity.graph;
namespace resource
{
	public partial class EventWindow
	{
		private void DrawProblem(Graphics g)
		{
			// States 0 and 1 both draw the list; state 1 also disables touches and overlays the
			// deduction animation further below.
			if (this.winExeNum_ == 0 || this.winExeNum_ == 1)
			{
				int windowWidth = 236;
				int windowHeight = 218;
				AppData.DrawWindow(g, -1, BririlinText.LT("行動 <0>/<1>", string.Concat(this.winFocus_[0] + 1, "\t", 2)), windowWidth, windowHeight, 0, null, true, false);
				AppData.DrawBox(g, 8, 43, 218, 130);
				string[] tabNames = new string[]
				{
					BririlinText.LT("修行する"),
					BririlinText.LT("買い物")
				};
				// The current tab takes the right half (source x 72) of image 136 with black text,
				// and the other tab the left half with white text.
				if (this.winFocus_[0] == 1)
				{
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(136), 8, 24, 0, 0, 72, 22);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
					GraphicsEx.DrawStringEx(g, tabNames[0], 44, 40, 2);
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(136), 80, 24, 72, 0, 72, 22);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.DrawStringEx(g, tabNames[1], 116, 40, 2);
				}
				else
				{
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(136), 8, 24, 72, 0, 72, 22);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.DrawStringEx(g, tabNames[0], 44, 40, 2);
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(136), 80, 24, 0, 0, 72, 22);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
					GraphicsEx.DrawStringEx(g, tabNames[1], 116, 40, 2);
				}
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(137), 152, 24);
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(68), 160, 25, 0, 0, 19, 20);
				// Right-aligned at x 218; this is the same stateList[13] value that term kind 4
				// compares against, and the deduction animation is drawn at the same spot.
				AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + this.ap_.player.stateList[13], 218, 29, 1, 80, 8, 12, 0, 4);
				AppData.DrawMoveArrow(g, 1, 2, 6, 30, 138);
				// Touch areas over the two tabs, at x 10 and x 82.
				AddTouchListEx(1, 10, 16, 72, 32, 65552, TouchOption.Create().Margin(0, 0, 0, 0));
				AddTouchListEx(1, 82, 16, 72, 32, 65554, TouchOption.Create().Margin(0, 0, 0, 0));
				// Each tab keeps its own list, top row (problemWorkFocus_) and selected row
				// (problemFocus_), all indexed by winFocus_[0].
				int listSize = this.problemList_[this.winFocus_[0]].Size();
				int scrollTop = this.problemWorkFocus_[this.winFocus_[0]];
				int scrollSize = listSize;
				if (scrollTop < 0)
				{
					scrollTop = 0;
				}
				if (scrollTop >= this.problemWorkFocus_[this.winFocus_[0]])
				{
					scrollTop = 0;
				}
				int scrollPage = 3;
				// With two or fewer entries the scroll bar gets size 0 and a page of 1; e.g. 5
				// entries keep size 5 and a page of 3.
				if (scrollSize - 2 <= 0)
				{
					scrollTop = 0;
					scrollSize = 0;
					scrollPage = 1;
				}
				AddTouchListEx(12, 226, 46, 3, 160, 1114112, TouchOption.Create(new int[]
				{
					scrollSize,
					scrollPage,
					1441792
				}));
				if (0 < this.problemList_[this.winFocus_[0]].Size())
				{
					int row = 0;
					int selectedDefType = -1;
					int selectedObjType = -1;
					ProblemData selectedProblem = null;
					// Draws at most three rows starting at the stored top index; because row
					// counts only the drawn entries, top + row always equals i.
					for (int i = this.problemWorkFocus_[this.winFocus_[0]]; i < this.problemWorkFocus_[this.winFocus_[0]] + 3; i++)
					{
						if (i < this.problemList_[this.winFocus_[0]].Size())
						{
							int selected = 0;
							if (this.problemWorkFocus_[this.winFocus_[0]] + row == this.problemFocus_[this.winFocus_[0]])
							{
								selected = 1;
							}
							// Row background from image 131: source y 40 for the selected row, 0
							// otherwise; rows are 40 pixels apart.
							GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(131), 30, 47 + row * 40, 0, 40 * selected, 180, 40);
							ProblemData problem = (ProblemData)this.problemList_[this.winFocus_[0]].ElementAt(i);
							GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(28), 41, 54 + row * 40, problem.u_ * 24, problem.v_ * 24, 24, 24);
							// An extra marker is drawn while problemFirstFlag_ for this problem is
							// 0.
							if (this.ap_.problemFirstFlag_[problem.ID] == 0)
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(40), 23, 53 + row * 40);
							}
							// The touch code is a fixed base ORed with the row's absolute list
							// index i.
							AddTouchListEx(11, 30, 47 + row * 40, 180, 40, 1441792 | i, TouchOption.Create(16).Margin(0, 0, 0, 0));
							if (selected == 1)
							{
								selectedProblem = problem;
							}
							for (int j = 0; j < problem.GetMoveScript().Length; j++)
							{
								int[] move = problem.GetMoveScript()[j];
								// Move kinds 5 and 6 name equipment (defType 2) and fixtures
								// (defType 4); the id in move[1] indexes both the stock list and
								// objType_.
								if (move[0] == 5 || move[0] == 6)
								{
									int defType = -1;
									if (move[0] == 5)
									{
										defType = 2;
									}
									if (move[0] == 6)
									{
										defType = 4;
									}
									// The owned count is the stock held in itemList plus every
									// placed object of the same category and variant; e.g. 1 in
									// stock and 2 placed shows 3.
									int ownCount = this.ap_.player.itemList[defType][move[1]][0];
									java.util.Vector roomAllObj = this.ap_.GetRoomAllObj();
									for (int k = 0; k < roomAllObj.Size(); k++)
									{
										RoomObject roomObject = (RoomObject)roomAllObj.ElementAt(k);
										if (roomObject.defType == defType && roomObject.objType_ == move[1])
										{
											ownCount++;
										}
									}
									g.SetColor(137, 150, 130);
									if (ownCount <= 0)
									{
										GraphicsEx.DrawStringEx(g, BririlinText.LT("所有なし"), 77, 78 + row * 40, 1);
									}
									else
									{
										GraphicsEx.DrawStringEx(g, BririlinText.LT("", ownCount), 77, 78 + row * 40, 1);
									}
									// Only the last such move of the selected row is kept for the
									// parameter display.
									if (selected == 1)
									{
										selectedDefType = defType;
										selectedObjType = move[1];
									}
								}
							}
							bool affordable = true;
							for (int l = 0; l < problem.GetTermScript().Length; l++)
							{
								int[] term = problem.GetTermScript()[l];
								// Term kind 1 is money: blue when haveMoney covers it, red
								// otherwise.
								if (term[0] == 1)
								{
									if (term[1] <= this.ap_.player.haveMoney)
									{
										g.SetColor(71, 109, 236);
									}
									else
									{
										g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
										affordable = false;
									}
									GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", new object[]
									{
										CanvasEx.CommaSeparate(term[1])
									}), 200, 78 + row * 40, 4);
								}
								if (term[0] == 3)
								{
									int numColor = 80;
									// Kind 3 compares against physicalPoint_ divided by 10 with
									// integer division, so 95 covers a cost of 9 but not 10.
									if (term[1] > this.ap_.player.physicalPoint_ / 10)
									{
										numColor = 67;
										affordable = false;
									}
									GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(2), 160, 48 + row * 40, 194, 163, 15, 16);
									AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + term[1], 200, 51 + row * 40, 1, numColor, 8, 12, 0, 4);
								}
								if (term[0] == 2)
								{
									int numColor = 80;
									// Kind 2 compares against stateList[8]; an unmet term switches
									// the number from variant 80 to 67.
									if (term[1] > this.ap_.player.stateList[8])
									{
										numColor = 67;
										affordable = false;
									}
									GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(2), 160, 48 + row * 40, 194, 179, 15, 16);
									AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + term[1], 200, 51 + row * 40, 1, numColor, 8, 12, 0, 4);
								}
								if (term[0] == 4)
								{
									// Kind 4 compares against stateList[13]; when it falls short,
									// the icon pieces come from source y 20 instead of 0 and the
									// number uses variant 93.
									if (this.ap_.player.stateList[13] < term[1])
									{
										GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(68), 150, 64 + row * 40, 0, 20, 19, 20);
										GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(68), 186, 64 + row * 40, 19, 20, 31, 20);
										AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + term[1], 184, 67 + row * 40, 1, 93, 8, 12, 0, 4);
										g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
										affordable = false;
									}
									else
									{
										GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(68), 150, 64 + row * 40, 0, 0, 19, 20);
										GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(68), 186, 64 + row * 40, 19, 0, 31, 20);
										AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + term[1], 184, 67 + row * 40, 1, 80, 8, 12, 0, 4);
									}
								}
							}
							// An unmet term of any kind paints the name red; when every term is
							// met it is painted dark green.
							if (affordable)
							{
								g.SetColor(15, 55, 4);
							}
							else
							{
								g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
							}
							GraphicsEx.DrawStringEx(g, problem.name, 76, 62 + row * 40 + 1, 1);
							row++;
						}
					}
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(138), 9, 170);
					for (int col = 0; col < 3; col++)
					{
						for (int line = 0; line < 2; line++)
						{
							int skillIndex = col * 2 + line;
							g.SetColor(59, 112, 112);
							if (Language.English())
							{
								// English labels are drawn one size smaller, and the size is
								// restored after each label.
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
							}
							GraphicsEx.DrawStringEx(g, Player.skillStrList[skillIndex], 16 + col * 71, 170 + line * 19 + 15, 1);
							if (Language.English())
							{
								GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
							}
						}
					}
					// Shopping tab: shows the selected item's parameter for each skill from
					// objData_, using the defType and id captured in the row loop.
					if (this.winFocus_[0] == 1 && selectedDefType != -1 && selectedObjType != -1)
					{
						int[] param = this.ap_.objData_[selectedDefType][selectedObjType].GetParam();
						for (int col = 0; col < 3; col++)
						{
							for (int line = 0; line < 2; line++)
							{
								int skillIndex = col * 2 + line;
								if (param[skillIndex] >= 0)
								{
									// A ':' prefix precedes positive values only: 3 shows ':3' and
									// 0 shows '0', while a negative -2 shows ':-2' in variant 67.
									AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + ((param[skillIndex] <= 0) ? string.Empty : ":") + param[skillIndex], 78 + col * 71, 170 + line * 19 + 4, 1, 80, 8, 12, 0, 4);
								}
								else
								{
									AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), ":" + param[skillIndex], 78 + col * 71, 170 + line * 19 + 4, 1, 67, 8, 12, 0, 4);
								}
							}
						}
					}
					// Training tab: marks each skill the selected problem raises with '::' in that
					// skill's value slot.
					if (this.winFocus_[0] == 0 && selectedProblem != null)
					{
						int[][] moveScript = selectedProblem.GetMoveScript();
						for (int s = 0; s < moveScript.Length; s++)
						{
							int[][] growParam;
							if (moveScript[s][0] == 4)
							{
								growParam = new int[][]
								{
									new int[]
									{
										1,
										1
									},
									new int[]
									{
										2,
										1
									}
								};
							}
							else
							{
								// GetDataList fills the shared growUpParam_ field, so it must run
								// before growUpParam_ is read; null or short entries are skipped
								// below.
								this.ap_.GetDataList(moveScript[s][1]);
								growParam = this.ap_.growUpParam_;
							}
							for (int p = 0; p < growParam.Length; p++)
							{
								if (growParam[p] != null)
								{
									int[] entry = growParam[p];
									if (entry.Length > 1 && entry[1] > 0)
									{
										int col = entry[0] / 2;
										int line = entry[0] % 2;
										AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), "::", 78 + col * 71, 170 + line * 19 + 4, 1, 80, 8, 12, 0, 4);
									}
								}
							}
						}
					}
				}
				else
				{
					g.SetColor(121, 121, 121);
					GraphicsEx.DrawAnchorString(g, BririlinText.LT("買えるものがありません"), windowWidth / 2, 70, 2);
				}
			}
			if (this.winExeNum_ == 1)
			{
				// Clearing the touches here leaves the list visible but inert while the deduction
				// plays.
				ResetTouchList();
				if (this.problemTransPoint_ > 0)
				{
					// Over problemTransCount_ the number rises from 0 to -8 pixels while alpha
					// goes from 0 to 255; the render mode is reset afterwards.
					int offsetY = Graph.Easing(0, -8, 6, this.problemTransCount_, 100);
					int alpha = Graph.Easing(0, 255, 6, this.problemTransCount_, 100);
					g.SetRenderMode(1, alpha, 255 - alpha);
					AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + -1 * this.problemTransPoint_, 218, 25 + offsetY, 1, 67, 8, 12, 0, 4);
					// The 8x4 piece moves left by 8 pixels per digit of the point value; 25 points
					// puts it at x 192.
					int digits = this.problemTransPoint_.ToString().Length;
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(1), 208 - digits * 8, 29 + offsetY, 81, 71, 8, 4);
					g.SetRenderMode();
				}
			}
			if (this.winExeNum_ == 3 || this.winExeNum_ == 4 || this.winExeNum_ == 5)
			{
				// States 3 to 5 draw only the pending dialog, if there is one.
				if (this.dialog_ != null)
				{
					this.dialog_.Draw(g);
				}
			}
		}
		/// <summary>
		/// Builds the extension window for grid cell (x, y). The offered room types and their base
		/// prices grow with level, defPrice is added to each price, and each earlier extension
		/// doubles the result. A preview Room is created for the first choice. Once three
		/// extensions are counted, selection is skipped and the window opens straight on the
		/// contractor talk.
		/// </summary>
		public static EventWindow CreateAddRoomSelect(int after, int x, int y, int defPrice)
		{
			EventWindow eventWindow = new EventWindow(19, after, 2);
			int level = 0;
			// level counts the zero entries in systemGameModeClearFlag_, capped at 2; flags {0, 1,
			// 0} give level 2.
			for (int i = 0; i < eventWindow.ap_.systemGameModeClearFlag_.Length; i++)
			{
				if (eventWindow.ap_.systemGameModeClearFlag_[i] == 0)
				{
					level++;
					if (2 <= level)
					{
						level = 2;
					}
				}
			}
			eventWindow.addRoomPos_ = new Vector2D(x, y);
			int[][][] roomTable = new int[][][]
			{
				new int[][]
				{
					new int[]
					{
						9,
						7
					},
					new int[]
					{
						10,
						8
					}
				},
				new int[][]
				{
					new int[]
					{
						9,
						12,
						7
					},
					new int[]
					{
						10,
						12,
						8
					}
				},
				new int[][]
				{
					new int[]
					{
						9,
						12,
						13,
						7
					},
					new int[]
					{
						10,
						12,
						13,
						8
					}
				}
			};
			// The offered list depends on level and on the row y, which must be 0 or 1: row 0 gets
			// the upper-row variants 9 and 7, row 1 the lower-row variants 10 and 8; types 12 and
			// 13 are the same in both rows.
			eventWindow.addRoomList_ = roomTable[level][y];
			int[][] priceTable = new int[][]
			{
				new int[]
				{
					3000,
					2000
				},
				new int[]
				{
					3000,
					5000,
					2000
				},
				new int[]
				{
					3000,
					5000,
					10000,
					2000
				}
			};
			// Copied out of the local table, then defPrice is added to every entry.
			eventWindow.addRoomPrice_ = new int[priceTable[level].Length];
			for (int j = 0; j < eventWindow.addRoomPrice_.Length; j++)
			{
				eventWindow.addRoomPrice_[j] = priceTable[level][j];
			}
			for (int k = 0; k < eventWindow.addRoomPrice_.Length; k++)
			{
				eventWindow.addRoomPrice_[k] += defPrice;
			}
			// Each completed extension doubles every price; at level 0, with defPrice 1000 and two
			// extensions, the first choice costs (3000 + 1000) * 4 = 16000.
			for (int l = 0; l < eventWindow.ap_.player.stateList[18]; l++)
			{
				for (int m = 0; m < eventWindow.addRoomPrice_.Length; m++)
				{
					eventWindow.addRoomPrice_[m] += eventWindow.addRoomPrice_[m];
				}
			}
			// The preview is built at grid (0, 0), so its pixel origin is (0, 0) and
			// DrawAddRoomSelect can draw it at a fixed offset.
			eventWindow.addTmpRoom_ = new Room(eventWindow.addRoomList_[0], 0, 0);
			// Start value of the fade counter that states 3 and 4 run down and back up.
			eventWindow.addRoomBlackCount_ = 255;
			// stateList[18] counts completed extensions, since ProAddRoomSelect increments it;
			// after three, a fixed final room is built instead of a chosen one.
			if (eventWindow.ap_.player.stateList[18] < 3)
			{
				eventWindow.winExeNum_ = 0;
			}
			else
			{
				eventWindow.winExeNum_ = 2;
				string[] talk = new string[]
				{
					BririlinText.LT("どうも、こんにちは\n\n安心信頼の森野工務店です。"),
					BririlinText.LT("毎度弊社をご利用いただき誠にありがとうございます。\nついに、最後の増築作業になりましたね。"),
					BririlinText.LT("それでは、さっそく作業の方に移りたいと思います。\n少々お待ち下さい。")
				};
				eventWindow.dialog_ = EventWindow.CreateTalkWindow(-1, -2147483648, -2147483648, BririlinText.LT("森野建設"), talk, string.Empty);
			}
			return eventWindow;
		}
		/// <summary>
		/// Per-frame step of the extension window; returns true when the window should close. State
		/// 0 is selection, 1 the purchase confirmation, 2 the contractor talk, 3 the fade toward
		/// the rebuild, 4 the fade back with the closing talk set up, and 5 that talk.
		/// </summary>
		private bool ProAddRoomSelect()
		{
			if (this.winExeNum_ == 0)
			{
				this.gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
				// Leaving with the back key sets addRoomFlag_ to 1 and closes at once, without any
				// purchase.
				if (CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					this.addRoomFlag_ = 1;
					return true;
				}
				// winFocus_[1] switches between the room picker (0) and the build button (1);
				// winFocus_[0] is the chosen index into addRoomList_ and addRoomPrice_.
				this.winFocus_[1] = this.FocusPro(this.winFocus_[1], 2, 0);
				if (this.winFocus_[1] == 0)
				{
					int prevFocus = this.winFocus_[0];
					this.winFocus_[0] = this.FocusPro(this.winFocus_[0], this.addRoomList_.Length, 1);
					// The preview is rebuilt only when the choice changes, so the name and counts
					// shown always match winFocus_[0].
					if (prevFocus != this.winFocus_[0])
					{
						this.addTmpRoom_ = new Room(this.addRoomList_[this.winFocus_[0]], 0, 0);
					}
					if (CanvasEx.GetKeyD(this.gc_, 1048576))
					{
					}
				}
				else if (this.winFocus_[1] == 1 && CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					// Compared as a long; the purchase is allowed when the money equals the price
					// exactly.
					if (0L <= this.ap_.player.haveMoney - this.addRoomPrice_[this.winFocus_[0]])
					{
						// The storage warning is queued at the front of subEvent only on the first
						// extension, and only once, because firstAddRoomFlag_ is set when it is
						// queued.
						if (this.ap_.player.stateList[18] == 0 && !this.ap_.firstAddRoomFlag_)
						{
							if (this.addRoomList_[this.winFocus_[0]] == 7 || this.addRoomList_[this.winFocus_[0]] == 8)
							{
								this.ap_.firstAddRoomFlag_ = true;
								string[] talk = new string[]
								{
									BririlinText.LT("倉庫を増築するとアシスタントが雇えませんが、よろしいですか。")
								};
								this.ap_.subEvent.InsertElementAt(EventWindow.CreateTalkWindow(-1, 8, 5, BririlinText.LT("落合川ひつじ"), talk, string.Empty), 0);
							}
						}
						this.dialog_ = EventWindow.CreateDialogWindow(-1, BririlinText.LT("<0>を\n設置しますか", new object[]
						{
							AppData.roomName[this.addTmpRoom_.roomNameIndex_]
						}), 1);
						this.refreshBackImgFlag_ = true;
						this.winExeNum_ = 1;
					}
					else
					{
						this.refreshBackImgFlag_ = true;
						this.ap_.subEvent.InsertElementAt(EventWindow.CreateDialogWindow(-1, BririlinText.LT("お金が足りません"), 0), 0);
					}
				}
			}
			else if (this.winExeNum_ == 1)
			{
				if (this.dialog_.Process())
				{
					// dialogPushState 0 confirms, and only then is the money taken; any other
					// answer returns to selection with no charge.
					if (this.dialog_.dialogPushState == 0)
					{
						this.ap_.player.haveMoney -= this.addRoomPrice_[this.winFocus_[0]];
						this.winExeNum_ = 2;
						string[] talk = new string[]
						{
							BririlinText.LT("どうも、こんにちは\n\n安心信頼の森野工務店です。"),
							BririlinText.LT("この度は、数ある建設業の中からわが社を選定していただきありがとうございました。"),
							BririlinText.LT("それでは、さっそく作業の方に移りたいと思います。\n少々お待ち下さい。")
						};
						this.dialog_ = EventWindow.CreateTalkWindow(-1, -2147483648, -2147483648, BririlinText.LT("森野建設"), talk, string.Empty);
						this.refreshBackImgFlag_ = true;
					}
					else
					{
						this.winExeNum_ = 0;
						this.dialog_ = null;
					}
				}
			}
			else if (this.winExeNum_ == 2)
			{
				this.refreshBackImgFlag_ = true;
				if (this.dialog_.Process())
				{
					// The BGM drops to half the volume setting during the construction fade and is
					// restored in state 4.
					this.ap_.sndMana_.SetVolBgm(SoundManager.ToVol(this.ap_.systemSettingInfo_[1] / 2));
					this.winExeNum_ = 3;
					this.dialog_ = null;
				}
			}
			else if (this.winExeNum_ == 3)
			{
				this.refreshBackImgFlag_ = true;
				// Falls 25 per frame from 255: after 17 frames the count is -170, below -150.
				// Values under 0 draw the same as 0, so the screen holds there for several frames.
				this.addRoomBlackCount_ -= 25;
				if (this.addRoomBlackCount_ < -150)
				{
					this.addRoomBlackCount_ = 0;
					this.winExeNum_ = 4;
					// Below three extensions, the chosen type replaces the cell at addRoomPos_,
					// with room_ indexed [row][column]; otherwise type 17 fills both rows of the
					// last column.
					if (this.ap_.player.stateList[18] < 3)
					{
						this.ap_.room_[this.addRoomPos_.y][this.addRoomPos_.x] = new Room(this.addRoomList_[this.winFocus_[0]], this.addRoomPos_.x, this.addRoomPos_.y);
					}
					else
					{
						int lastX = this.ap_.room_[0].Length - 1;
						this.ap_.room_[0][lastX] = new Room(17, lastX, 0);
						this.ap_.room_[1][lastX] = new Room(17, lastX, 1);
					}
					this.ap_.player.stateList[18]++;
					// Walls are recomputed after the grid changes and before the fade back, so the
					// new room's doorways show as soon as it appears.
					this.ap_.UpdataWall();
					this.addRoomFlag_ = 0;
					this.winExeNum_ = 4;
				}
			}
			else if (this.winExeNum_ == 4)
			{
				this.refreshBackImgFlag_ = true;
				// Climbs back 25 per frame from 0 and stops at 255, where the closing talk starts.
				this.addRoomBlackCount_ += 25;
				if (255 < this.addRoomBlackCount_)
				{
					this.addRoomBlackCount_ = 255;
					this.winExeNum_ = 5;
					string[] talk = new string[]
					{
						BririlinText.LT("見よう見まねで、我ながら上手に増築工事ができました。\n\n報酬は例の口座に頼むよ。")
					};
					this.ap_.sndMana_.SetVolBgm(SoundManager.ToVol(this.ap_.systemSettingInfo_[1]));
					this.dialog_ = EventWindow.CreateTalkWindow(-1, -2147483648, -2147483648, BririlinText.LT("森野建設"), talk, string.Empty);
					// Fixed event 1 runs after any extension except storage (types 7 and 8), and
					// only if CheckExeEvent(1) allows it.
					if (this.addRoomList_[this.winFocus_[0]] != 7 && this.addRoomList_[this.winFocus_[0]] != 8 && this.ap_.CheckExeEvent(1))
					{
						this.ap_.ExeFixedEvent(this.ap_.popUpMessasge, 1);
					}
				}
			}
			else if (this.winExeNum_ == 5)
			{
				// The window closes when the closing talk finishes.
				return this.dialog_.Process();
			}
			return false;
		}
		/// <summary>
		/// Draws the extension window for the current state: the selection screen with a clipped
		/// preview of the chosen room in state 0, the dialog in states 1, 2 and 5, and a
		/// full-screen black overlay in states 3 and 4.
		/// </summary>
		private void DrawAddRoomSelect(Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				int windowWidth = 236;
				int controlY = 218;
				AppData.DrawWindow(g, -1, BririlinText.LT("増築 <0>/<1>", string.Concat(this.winFocus_[0] + 1, "\t", this.addRoomList_.Length)), windowWidth, controlY, 1, null, true, true);
				AppData.DrawBox(g, 8, 43, 218, 129);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				// The room name is highlighted while the picker row has focus.
				GraphicsEx.FillString(g, AppData.roomName[this.addTmpRoom_.roomNameIndex_], windowWidth / 2, 38, GraphicsEx.DEFAULT_COLOR_BLACK, this.winFocus_[1] == 0, GraphicsEx.DEFAULT_CURSOR_COLOR, 2, 4, 1);
				AppData.DrawMoveArrow(g, 1, 2, 20, 5, 186);
				if (this.winFocus_[1] != 0)
				{
					// With the build button focused, the whole title area acts as the confirm
					// touch.
					AddTouchListEx(3, 0, 0, 240, 48, 1048576, TouchOption.Create(5).Margin(0, 0, 0, 0));
				}
				AddTouchListEx(1, 0, 0, 120, 48, 65552, TouchOption.Create().Margin(0, 0, 0, 0));
				AddTouchListEx(1, 120, 0, 120, 48, 65554, TouchOption.Create().Margin(0, 0, 0, 0));
				g.SetColor(96, 164, 131);
				GraphicsEx.DrawRectEx(g, 30, 44, 160, 96);
				// The preview is clipped to the inside of the 160x96 frame.
				GraphicsEx.SetClipEx(g, 31, 45, 159, 95);
				int[] anchorPos = GraphicsEx.GetAnchorPos(220, 109, 0, 0, windowWidth, controlY, 2);
				int[] offSetPos = GraphicsEx.GetOffSetPos();
				// Moves the drawing offset to the preview anchor, 10 pixels up, so the preview
				// room's (0, 0) lands inside the frame; it is restored after the preview.
				GraphicsEx.SetOffsetPos(offSetPos[0] + anchorPos[0], offSetPos[1] + anchorPos[1] - 10);
				this.addTmpRoom_.Draw(g, 0, 0);
				// Two pieces of floor-set image 3, placed right of and below the preview floor's
				// origin.
				GraphicsEx.DrawImageEx(g, this.ap_.getFloorSetImg().GetImg(3), 94, 47, 94, 0, 126, 81);
				GraphicsEx.DrawImageEx(g, this.ap_.getFloorSetImg().GetImg(3), 0, 63, 0, 16, 94, 65);
				this.ap_.DrawOneRoom(g, this.addTmpRoom_, true);
				GraphicsEx.ClearClipEx(g);
				GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
				// The count line is drawn 9 pixels higher; the offset is restored again before the
				// cost line.
				GraphicsEx.AddOffSet(0, -9);
				g.SetColor(16, 95, 255);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("ｱｼｽﾀﾝﾄ数"), 39, 163, 1);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("機材置場"), 117, 163, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				int assiCount = 0;
				int equipCount = 0;
				// Desks (defType 0) count as assistant seats and equipment slots (defType 2) as
				// equipment places; type 9 gives 2 and 0, type 7 gives 0 and 4.
				for (int i = 0; i < this.addTmpRoom_.obj_.Length; i++)
				{
					if (this.addTmpRoom_.obj_[i].defType == 0)
					{
						assiCount++;
					}
					if (this.addTmpRoom_.obj_[i].defType == 2)
					{
						equipCount++;
					}
				}
				GraphicsEx.DrawAnchorString(g, string.Empty + assiCount, 102, 163, 4);
				GraphicsEx.DrawAnchorString(g, string.Empty + equipCount, 180, 163, 4);
				GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
				g.SetColor(16, 95, 255);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("費用"), 68, 169, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", new object[]
				{
					CanvasEx.CommaSeparate(this.addRoomPrice_[this.winFocus_[0]])
				}), 154, 169, 4);
				EventWindow.DrawWindowBottom(g, windowWidth, controlY - 14, BririlinText.LT("増築"), this.winFocus_[1] == 1, 1048577, -1, -1);
			}
			else if (this.winExeNum_ == 1)
			{
				this.dialog_.Draw(g);
			}
			if (this.winExeNum_ == 2 || this.winExeNum_ == 5)
			{
				this.dialog_.Draw(g);
			}
			if (this.winExeNum_ == 3 || this.winExeNum_ == 4)
			{
				// The count is clamped to 0..255 before use, so values outside that range during
				// the fades draw the same as the nearer end.
				int alpha = this.addRoomBlackCount_;
				if (alpha < 0)
				{
					alpha = 0;
				}
				if (255 < alpha)
				{
					alpha = 255;
				}
				// The origin is zeroed so the overlay covers the whole game view, one pixel beyond
				// its size, and is restored afterwards.
				int originX = g.GetOriginX();
				int originY = g.GetOriginY();
				g.SetOrigin(0, 0);
				g.SetColor(0, 0, 0);
				g.SetRenderMode(1, 255, alpha);
				GraphicsEx.FillRectEx(g, 0, 0, surface.GameView.GetInstance().GetGameWidth() + 1, surface.GameView.GetInstance().GetGameHeight() + 1);
				g.SetRenderMode(0, 255, 0);
				g.SetOrigin(originX, originY);
			}
		}
		/// <summary>
		/// Builds the hire window, listing each assistant id that is not already present in human_
		/// as an assistant (def type 1) and whose openAssi_ entry is 0. Each list entry is a
		/// one-element int array holding the id. An empty list opens the window directly in state
		/// 3.
		/// </summary>
		public static EventWindow CreateAddAssistant(int after)
		{
			EventWindow eventWindow = new EventWindow(20, after, 1);
			int[] available = new int[eventWindow.ap_.assiData_.Length];
			for (int i = 0; i < available.Length; i++)
			{
				available[i] = 1;
			}
			for (int j = 0; j < eventWindow.ap_.human_.Size(); j++)
			{
				Human human = (Human)eventWindow.ap_.human_.ElementAt(j);
				if (human.GetDefType() == 1)
				{
					// assistantID_ indexes assiData_; an assistant already present removes its id
					// from the candidates.
					available[human.assistantID_] = 0;
				}
			}
			eventWindow.addAssiList_ = new java.util.Vector();
			for (int k = 0; k < available.Length; k++)
			{
				if (available[k] == 1 && eventWindow.ap_.player.openAssi_[k] == 0)
				{
					eventWindow.addAssiList_.AddElement(new int[]
					{
						k
					});
				}
			}
			if (eventWindow.addAssiList_.Size() <= 0)
			{
				eventWindow.winExeNum_ = 3;
			}
			return eventWindow;
		}
	}
}
