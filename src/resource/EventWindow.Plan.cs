/*
 * Runs the plan-setting window. ProPlan handles one frame of input and DrawPlan paints the same
 * state, and both branch on winExeNum_: 0 is the slot list and 1 is the picker for the focused
 * slot. Slot contents live in planComic_.planHistory_ as IDs that index ap_.planData_, with 0
 * meaning empty. openPlanList_ holds the candidates for the focused slot; it is rebuilt every
 * frame in list mode and after every pick. winFocus_ is shared by both methods. Two factories
 * build the go-out window, and the debug one lists every destination.
 */
namespace resource
{
	using system;

	public partial class EventWindow
	{
		/// <summary>
		/// Handles one frame of input for the plan window. Returns true only when key 1048576 is
		/// pressed with focus on the last row (index planSetSize_-1), which acts as the window's
		/// decide button. Every other path returns false.
		/// </summary>
		private bool ProPlan()
		{
			if (this.winExeNum_ == 0)
			{
				// Rows 0 to planSetSize_-2 are plan slots. The last row has no slot, so it only
				// clears the soft label.
				if (this.winFocus_[0] < this.planSetSize_ - 1)
				{
					script.PlanData planData = this.ap_.planData_[(int)this.planComic_.planHistory_[this.winFocus_[0]]];
					bool removePressed = false;
					// Removal is offered only for a filled slot whose plan's attribute_ is not 2.
					// Attribute-2 plans stay fixed, and DrawPlan shows them as a green-filled row
					// without arrows.
					if (planData.attribute_ != 2 && this.planComic_.planHistory_[this.winFocus_[0]] != 0)
					{
						this.gc_.SetSoftLabel(BririlinText.LT("外す"), string.Empty, null, null);
						removePressed = mySystem.ui.CanvasEx.GetKeyD(this.gc_, 2097152);
					}
					else
					{
						this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
					}
					// planFocus_ keeps a separate horizontal index per slot into openPlanList_.
					// This uses the list built at the end of the previous frame, which was built
					// for this same row because the row focus moves only further down.
					int prevFocus = this.planFocus_[this.winFocus_[0]];
					this.planFocus_[this.winFocus_[0]] = this.FocusPro(this.planFocus_[this.winFocus_[0]], this.openPlanList_.Size(), 1);
					// Scrolling through the list writes the chosen plan's ID into the slot
					// directly, without opening the picker.
					if (prevFocus != this.planFocus_[this.winFocus_[0]] && planData.attribute_ != 2 && planData.attribute_ != 2)
					{
						script.PlanData planData2 = (script.PlanData)this.openPlanList_.ElementAt(this.planFocus_[this.winFocus_[0]]);
						this.planComic_.planHistory_[this.winFocus_[0]] = planData2.ID;
					}
					// Checked after the scroll, so removal wins when both happen in one frame; 0
					// marks the slot empty.
					if (removePressed)
					{
						this.planComic_.planHistory_[this.winFocus_[0]] = 0;
					}
				}
				else
				{
					this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
				}
				// Row focus moves only after the slot edits above, so those edits always apply to
				// the row that was focused when the frame began.
				this.winFocus_[0] = this.FocusPro(this.winFocus_[0], this.planSetSize_, 0);
				// Rebuilds the candidates for the focused row, which may have just changed. Entry
				// 0 of planData_ is always kept; other plans are kept only while player.openPlan_
				// is 0 for them.
				this.openPlanList_ = new java.util.Vector();
				for (int i = 0; i < this.ap_.planData_.Length; i++)
				{
					if (i == 0)
					{
						this.openPlanList_.AddElement(this.ap_.planData_[i]);
					}
					else if (this.ap_.player.openPlan_[i] == 0)
					{
						this.openPlanList_.AddElement(this.ap_.planData_[i]);
					}
				}
				// Drops plans already placed in any other slot so one plan can't fill two slots,
				// while the current row keeps its own plan. Walking k downward keeps the remaining
				// indices valid during removal. Example: slots hold IDs 3 and 5 and focus is on
				// the slot with 3, so 5 is removed and 3 is kept.
				for (int j = 0; j < this.planComic_.planHistory_.Length; j++)
				{
					if (this.winFocus_[0] != j && this.planComic_.planHistory_[j] != 0)
					{
						for (int k = this.openPlanList_.Size() - 1; 0 <= k; k--)
						{
							script.PlanData planData3 = (script.PlanData)this.openPlanList_.ElementAt(k);
							if (planData3.ID == this.planComic_.planHistory_[j])
							{
								this.openPlanList_.RemoveElement(planData3);
							}
						}
					}
				}
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					if (this.winFocus_[0] == this.planSetSize_ - 1)
					{
						return true;
					}
					// Size 1 means only the always-kept entry 0 remains, so there is nothing to
					// pick. A message dialog is pushed to the front of ap_.subEvent instead.
					if (1 < this.openPlanList_.Size())
					{
						script.PlanData planData4 = this.ap_.planData_[(int)this.planComic_.planHistory_[this.winFocus_[0]]];
						if (planData4.attribute_ != 2)
						{
							// Starts the picker on the slot's current plan. For an empty slot, ID
							// 0 is found at index 0 and the next check moves it to 1, because the
							// picker cycles only over indices 1 to Size-1.
							for (int l = 0; l < this.openPlanList_.Size(); l++)
							{
								script.PlanData planData5 = (script.PlanData)this.openPlanList_.ElementAt(l);
								if (planData5.ID == this.planComic_.planHistory_[this.winFocus_[0]])
								{
									this.winFocus_[3] = l;
									break;
								}
							}
							if (this.winFocus_[3] == 0)
							{
								this.winFocus_[3] = 1;
							}
						}
						else
						{
							// For an attribute-2 plan the picker shows only that plan, so
							// winFocus_[3] holds its ID here rather than a list index.
							this.winFocus_[3] = (int)this.planComic_.planHistory_[this.winFocus_[0]];
						}
						this.winFocus_[2] = 0;
						// Every change of winExeNum_ comes with refreshBackImgFlag_ set, so the
						// background is redrawn for the new screen.
						this.refreshBackImgFlag_ = true;
						this.winExeNum_ = 1;
					}
					else
					{
						this.refreshBackImgFlag_ = true;
						this.ap_.subEvent.InsertElementAt(resource.EventWindow.CreateDialogWindow(-1, BririlinText.LT("プランがありません"), 0), 0);
					}
				}
			}
			else if (this.winExeNum_ == 1)
			{
				// Saved so that a mode change during this frame can set the refresh flag further
				// down.
				int prevExeNum = this.winExeNum_;
				script.PlanData planData6 = this.ap_.planData_[(int)this.planComic_.planHistory_[this.winFocus_[0]]];
				if (planData6.attribute_ != 2)
				{
					this.gc_.SetSoftLabel(BririlinText.LT("外す"), BririlinText.LT("戻る"), null, null);
					bool removePressed = mySystem.ui.CanvasEx.GetKeyD(this.gc_, 2097152);
					// Key 4194304 goes back to the list and leaves the slot unchanged.
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.refreshBackImgFlag_ = true;
						this.winExeNum_ = 0;
						return false;
					}
					// When winFocus_[2] is 0 the arrows are active, and they wrap within 1..Size-1
					// so entry 0 is skipped. Example with Size 4: from 1, key 65536 goes to 3;
					// from 3, key 262144 goes to 1.
					if (this.winFocus_[2] == 0)
					{
						if (mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 65536))
						{
							this.winFocus_[3]--;
							if (this.winFocus_[3] < 1)
							{
								this.winFocus_[3] = this.openPlanList_.Size() - 1;
							}
						}
						if (mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 262144))
						{
							this.winFocus_[3]++;
							if (this.openPlanList_.Size() - 1 < this.winFocus_[3])
							{
								this.winFocus_[3] = 1;
							}
						}
					}
					// Confirm stores the plan on screen. Remove forces index 0, so the slot gets
					// the ID of the always-kept first entry.
					if (this.winFocus_[2] == 0 && (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || removePressed))
					{
						if (removePressed)
						{
							this.winFocus_[3] = 0;
						}
						script.PlanData planData7 = (script.PlanData)this.openPlanList_.ElementAt(this.winFocus_[3]);
						this.planComic_.planHistory_[this.winFocus_[0]] = planData7.ID;
						// Same rebuild as in list mode, so the candidates match the slots right
						// after the edit.
						this.openPlanList_ = new java.util.Vector();
						for (int i = 0; i < this.ap_.planData_.Length; i++)
						{
							if (i == 0)
							{
								this.openPlanList_.AddElement(this.ap_.planData_[i]);
							}
							else if (this.ap_.player.openPlan_[i] == 0)
							{
								this.openPlanList_.AddElement(this.ap_.planData_[i]);
							}
						}
						for (int j = 0; j < this.planComic_.planHistory_.Length; j++)
						{
							if (this.winFocus_[0] != j && this.planComic_.planHistory_[j] != 0)
							{
								for (int k = this.openPlanList_.Size() - 1; 0 <= k; k--)
								{
									script.PlanData planData8 = (script.PlanData)this.openPlanList_.ElementAt(k);
									if (planData8.ID == this.planComic_.planHistory_[j])
									{
										this.openPlanList_.RemoveElement(planData8);
									}
								}
							}
						}
						this.winExeNum_ = 0;
					}
					if (prevExeNum != this.winExeNum_)
					{
						this.refreshBackImgFlag_ = true;
					}
					// When winFocus_[2] is not 0 the block above is skipped, so remove still
					// returns to the list and leaves the slot unchanged.
					if (removePressed)
					{
						this.refreshBackImgFlag_ = true;
						this.winExeNum_ = 0;
					}
				}
				else
				{
					// Attribute-2 plans can't be changed here; confirm and back both just return
					// to the list.
					this.gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.refreshBackImgFlag_ = true;
						this.winExeNum_ = 0;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Paints the plan window for the current winExeNum_, using the winFocus_ entries and
		/// openPlanList_ that ProPlan updates. It also registers touch areas for rows, arrows and
		/// the decide button through AddTouchListEx.
		/// </summary>
		private void DrawPlan(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				int winWidth = 236;
				int winHeight = 218;
				// Four slot rows are always drawn and read from planHistory_, so planHistory_
				// needs at least four entries whatever planSetSize_ is.
				int slotCount = 4;
				bool isRequest = false;
				// Guards the lookup when focus is on the decide row, which can lie past the end of
				// planHistory_.
				if (this.winFocus_[0] < this.planComic_.planHistory_.Length)
				{
					script.PlanData planData = this.ap_.planData_[(int)this.planComic_.planHistory_[this.winFocus_[0]]];
					if (planData.attribute_ == 2)
					{
						isRequest = true;
					}
				}
				main.AppData.DrawWindow(g, -1, BririlinText.LT("プランの設定"), winWidth, winHeight, 1, null, true, false);
				main.AppData.DrawBox(g, 8, 43, 218, 139);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				int listX = 22;
				int listY = 48;
				int rowHeight = 28;
				// English headers are drawn one font size smaller, and the default size is
				// restored before the rows.
				if (bririlin.unity.util.Language.English())
				{
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE - 1);
				}
				mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("プラン名"), listX + 50, 39, 1);
				mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("時間"), listX + 134, 39, 1);
				mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("ﾚﾍﾞﾙ"), listX + 166, 39, 1);
				if (bririlin.unity.util.Language.English())
				{
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE);
				}
				// The focused slot gets the normal cursor, and an attribute-2 slot gets a flat
				// green fill instead.
				if (this.winFocus_[0] < this.planSetSize_ - 1)
				{
					if (!isRequest)
					{
						main.AppData.DrawCurSor(g, listX + 1, listY + this.winFocus_[0] * rowHeight + 1, 190, 26, false, 2);
					}
					else
					{
						g.SetColor(100, 228, 164);
						mySystem.ui.GraphicsEx.FillRectEx(g, listX + 3, listY + this.winFocus_[0] * rowHeight + 2, 185, 24);
					}
				}
				int totalTime = 0;
				// Row i sits at listY + i*28, so row 2 is at y 104. Rows from planSetSize_-1 on
				// are greyed and get no touch area. With planSetSize_ 3, rows 0 and 1 are live and
				// rows 2 and 3 are grey.
				for (int i = 0; i < slotCount; i++)
				{
					g.SetColor(164, 226, 196);
					mySystem.ui.GraphicsEx.DrawRectEx(g, listX, listY + i * rowHeight, 191, 27);
					if (this.planComic_.planHistory_[i] == 0)
					{
						g.SetColor(188, 206, 182);
						mySystem.ui.GraphicsEx.FillRectEx(g, listX + 1, listY + i * rowHeight + 1, 190, 26);
					}
					if (i >= this.planSetSize_ - 1)
					{
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
						mySystem.ui.GraphicsEx.FillRectEx(g, listX + 1, listY + i * rowHeight + 1, 190, 26);
					}
					else
					{
						if (this.planComic_.planHistory_[i] != 0)
						{
							script.PlanData planData2 = this.ap_.planData_[(int)this.planComic_.planHistory_[i]];
							// The icon's source x is 125 plus 25 for each step of
							// GetUsePoint()[0], and GetUsePoint()[1] is drawn as a number over it.
							mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(14), listX + 6, listY + i * rowHeight + 1, 1, 125 + planData2.GetUsePoint()[0] * 25, 24, 24);
							main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), planData2.GetUsePoint()[1] + string.Empty, listX + 6 + 15 - 2, listY + i * rowHeight + 16, 1, 137, 7, 9, 0, 2);
							g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
							mySystem.ui.GraphicsEx.DrawStringEx(g, planData2.name, listX + 40, listY + i * rowHeight + 20, 1);
							main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + planData2.useTime_, listX + 138 + 10, listY + i * rowHeight + 8, 1, 93, 8, 12, 0, 2);
							main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + planData2.level_, 199, listY + i * rowHeight + 8, 1, 54, 10, 12, 0, 2);
							// Only filled, non-grey rows add to the total shown at the bottom.
							totalTime += planData2.useTime_;
						}
						else
						{
							mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(14), listX + 6, listY + i * rowHeight + 1, 1, 200, 24, 24);
							g.SetColor(253, 253, 253);
							mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("設定なし"), listX + 40, listY + i * rowHeight + 20, 1);
						}
						g.SetColor(164, 226, 196);
						mySystem.ui.GraphicsEx.DrawLineEx(g, listX + 132, listY + i * rowHeight, listX + 132, listY + i * rowHeight + 27);
						mySystem.ui.GraphicsEx.DrawLineEx(g, listX + 162, listY + i * rowHeight, listX + 162, listY + i * rowHeight + 27);
						// The touch id ORs the row index into 196608. The decide button below uses
						// the same form with planSetSize_-1, which matches that row's focus index.
						AddTouchListEx(3, listX, listY + i * rowHeight, 192, rowHeight, 196608 | i, bririlin.unity.surface.TouchOption.Create(16).Margin(0, 0, 0, 0));
					}
				}
				// Row arrows and their touch areas follow the focused row. They are left out for
				// attribute-2 plans, which can't be scrolled.
				if (this.winFocus_[0] < this.planSetSize_ - 1 && !isRequest)
				{
					main.AppData.DrawMoveArrow(g, 1, 2, 10, listY + this.winFocus_[0] * rowHeight + 10, 204);
					AddTouchListEx(1, 0, 57 + this.winFocus_[0] * rowHeight - 16, 32, 32, 65552, bririlin.unity.surface.TouchOption.Create(2).Margin(0, 0, 0, 0));
					AddTouchListEx(1, 198, 57 + this.winFocus_[0] * rowHeight - 16, 32, 32, 65554, bririlin.unity.surface.TouchOption.Create(2).Margin(0, 0, 0, 0));
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
				mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("合計所要時間"), 55, winHeight - 42, 1);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, BririlinText.LT(string.Empty, new object[]
				{
					totalTime
				}), 170, winHeight - 42, 4);
				DrawWindowBottom(g, winWidth, winHeight - 14, BririlinText.LT("決定"), this.winFocus_[0] == this.planSetSize_ - 1, 196608 | this.planSetSize_ - 1, -1, -1);
			}
			if (this.winExeNum_ == 1)
			{
				int winWidth = 236;
				int winHeight = 218;
				// The count in the title leaves out entry 0, which the arrows never reach.
				// Example: list size 5 and winFocus_[3] 2 give the suffix 2/4.
				int planCount = this.openPlanList_.Size() - 1;
				string title = BririlinText.LT("プランの設定");
				script.PlanData planData3 = null;
				script.PlanData planData4 = this.ap_.planData_[(int)this.planComic_.planHistory_[this.winFocus_[0]]];
				bool isRequest = false;
				if (planData4.attribute_ == 2)
				{
					planData3 = planData4;
					isRequest = true;
				}
				else
				{
					planData3 = (script.PlanData)this.openPlanList_.ElementAt(this.winFocus_[3]);
					if (0 < planCount)
					{
						title = string.Concat(new object[]
						{
							title,
							"　",
							this.winFocus_[3],
							"/",
							planCount
						});
					}
				}
				main.AppData.DrawWindow(g, -1, title, winWidth, winHeight, 1, null, true, false);
				main.AppData.DrawBox(g, 8, 43, 218, 140);
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(2), 32, 24, 194, 163, 36, 16);
				// The header shows player physicalPoint_ divided by 10, then stateList[8].
				main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + this.ap_.player.physicalPoint_ / 10, 97, 26, 1, 80, 8, 12, 0, 4);
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(2), 115, 24, 194, 179, 37, 16);
				main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + this.ap_.player.stateList[8], 182, 26, 1, 80, 8, 12, 0, 4);
				if (this.winFocus_[2] == 0 && !isRequest)
				{
					main.AppData.DrawMoveArrow(g, 1, 2, 18, 59, 196);
					AddTouchListEx(1, 0, 35, 60, 48, 65552, bririlin.unity.surface.TouchOption.Create(4).Margin(0, 0, 0, 0));
					AddTouchListEx(1, 180, 35, 60, 48, 65554, bririlin.unity.surface.TouchOption.Create(4).Margin(0, 0, 0, 0));
				}
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(131), 28, 46, 0, 0, 180, 40);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				DrawMark(g, 47, 62, 0);
				main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + planData3.level_, 68, 60, 1, 54, 10, 12, 0, 1);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, planData3.name, 160, 72, 2);
				g.SetColor(229, 231, 233);
				mySystem.ui.GraphicsEx.DrawRectEx(g, 38, 86, 157, 25);
				g.SetColor(255, 255, 255);
				mySystem.ui.GraphicsEx.DrawRectEx(g, 39, 87, 155, 23);
				g.SetColor(242, 242, 242);
				mySystem.ui.GraphicsEx.FillRectEx(g, 40, 88, 154, 22);
				g.SetColor(229, 231, 233);
				mySystem.ui.GraphicsEx.DrawRectEx(g, 38, 111, 157, 25);
				g.SetColor(255, 255, 255);
				mySystem.ui.GraphicsEx.DrawRectEx(g, 39, 112, 155, 23);
				g.SetColor(242, 242, 242);
				mySystem.ui.GraphicsEx.FillRectEx(g, 40, 113, 154, 22);
				// Details are drawn only for a plan with a non-zero ID. Choosing entry 0 leaves
				// the two info boxes blank.
				if (planData3.ID != 0)
				{
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
					mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("要"), 49, 104, 1);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					int timeOffsetX = (!bririlin.unity.util.Language.English()) ? 0 : -10;
					mySystem.ui.GraphicsEx.DrawAnchorString(g, string.Empty + planData3.useTime_, 162 + timeOffsetX, 104, 4);
					mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("時間"), 164 + timeOffsetX, 104, 1);
					mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(14), 84, 111, 1, 125 + planData3.GetUsePoint()[0] * 25, 24, 24);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					// A non-zero first use value shows a use type from useTypeStr and its amount.
					// A zero one shows the second value as a cost in 万円 with comma grouping.
					if (planData3.GetUsePoint()[0] != 0)
					{
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
						mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("使用"), 49, 129, 1);
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
						int useOffsetX = (!bririlin.unity.util.Language.English()) ? 0 : -5;
						mySystem.ui.GraphicsEx.DrawStringEx(g, script.PlanData.useTypeStr[planData3.GetUsePoint()[0]], 133 + useOffsetX, 129, 1);
						main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + planData3.GetUsePoint()[1], 172, 118, 1, 54, 10, 12, 0, 2);
					}
					else
					{
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
						mySystem.ui.GraphicsEx.DrawStringEx(g, BririlinText.LT("費用"), 49, 129, 1);
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
						mySystem.ui.GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", new object[]
						{
							mySystem.ui.CanvasEx.CommaSeparate(planData3.GetUsePoint()[1])
						}), 186, 129, 4);
					}
					// Explanation lines are split on newlines and centred as a block on the wider
					// of the first two lines. Each width is measured minus one 。, so a trailing
					// full stop doesn't shift the centre. With no lines, x stays at 23.
					string[] expLines = mySystem.ui.CanvasEx.Split(planData3.expTxt_, "\n");
					int[] expPos = new int[2];
					expPos[0] = 23;
					if (2 <= expLines.Length)
					{
						int line1Width = g.GetFont(null).StringWidth(expLines[0]) - g.GetFont(null).StringWidth(BririlinText.LT("。"));
						int line2Width = g.GetFont(null).StringWidth(expLines[1]) - g.GetFont(null).StringWidth(BririlinText.LT("。"));
						if (line2Width <= line1Width)
						{
							expPos = mySystem.ui.GraphicsEx.GetAnchorPos(line1Width, 0, 0, 0, winWidth, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
						}
						else
						{
							expPos = mySystem.ui.GraphicsEx.GetAnchorPos(line2Width, 0, 0, 0, winWidth, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
						}
					}
					else if (0 < expLines.Length)
					{
						expPos = mySystem.ui.GraphicsEx.GetAnchorPos(g.GetFont(null).StringWidth(expLines[0]) - g.GetFont(null).StringWidth(BririlinText.LT("。")), 0, 0, 0, winWidth, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
					}
					mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(132), 14, 138);
					objects.Human playerHuman = this.ap_.GetPlayerHuman();
					// The clip limits the player figure to a 21 by 24 area while it is drawn, and
					// is cleared right after.
					mySystem.ui.GraphicsEx.SetClipEx(g, 186, 157, 21, 24);
					objects.Human.DrawHuman(g, 2, playerHuman.headID_, playerHuman.bodyID_, 183, 174);
					mySystem.ui.GraphicsEx.ClearClipEx(g);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					for (int j = 0; j < expLines.Length; j++)
					{
						mySystem.ui.GraphicsEx.DrawStringBoldEx(g, expLines[j], expPos[0], 156 + j * 16, mySystem.ui.GraphicsEx.DEFAULT_COLOR_WHITE, mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK, 1);
					}
				}
				// Attribute-2 plans get a red message in place of the decide button.
				if (isRequest)
				{
					g.SetColor(255, 0, 0);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, BririlinText.LT("依頼は変更できません"), 0, winHeight - 13, winWidth, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
				}
				else
				{
					// The decide button is drawn as focused when winFocus_[2] is 1.
					DrawWindowBottom(g, winWidth, winHeight - 14, BririlinText.LT("決定"), this.winFocus_[2] == 1, -1, -1, -1);
				}
			}
		}

		/// <summary>
		/// Builds a TYPE_GO_OUT_HOME window with forwardClockFlag turned off. Only destinations
		/// whose player.openGoOut_ entry is 0 are listed, the same 0-means-listed rule ProPlan uses
		/// for plans.
		/// </summary>
		public static resource.EventWindow CreateGoOutHome(int after)
		{
			resource.EventWindow eventWindow = new resource.EventWindow(TYPE_GO_OUT_HOME, after, 2);
			eventWindow.ap_.player.forwardClockFlag = false;
			eventWindow.goOutAnimPos_ = new int[3];
			eventWindow.goOutAnimCount_ = new mySystem.lib.counter.Counter(3);
			eventWindow.goOutList_ = new java.util.Vector();
			for (int i = 0; i < eventWindow.ap_.player.openGoOut_.Length; i++)
			{
				if (eventWindow.ap_.player.openGoOut_[i] == 0)
				{
					eventWindow.goOutList_.AddElement(eventWindow.ap_.goOutData_[i]);
				}
			}
			eventWindow.goOutExeFlag_ = false;
			eventWindow.goOutNewWait_ = new int[eventWindow.ap_.goOutFirstFlag_.Length];
			return eventWindow;
		}

		/// <summary>
		/// In non-debug builds this returns the normal go-out window. Otherwise it lists every
		/// entry of goOutData_ regardless of openGoOut_ and starts with winFocus_[0] set to index.
		/// </summary>
		public static resource.EventWindow CreateDebugGoOutHome(int after, int index)
		{
			if (!bririlin.common.cfg.Config.DEBUG)
			{
				return resource.EventWindow.CreateGoOutHome(after);
			}
			resource.EventWindow eventWindow = new resource.EventWindow(TYPE_GO_OUT_HOME_DEBUG, after, 2);
			eventWindow.ap_.player.forwardClockFlag = false;
			eventWindow.goOutAnimPos_ = new int[3];
			eventWindow.goOutAnimCount_ = new mySystem.lib.counter.Counter(3);
			eventWindow.goOutList_ = new java.util.Vector();
			for (int i = 0; i < eventWindow.ap_.goOutData_.Length; i++)
			{
				eventWindow.goOutList_.AddElement(eventWindow.ap_.goOutData_[i]);
			}
			eventWindow.goOutExeFlag_ = false;
			eventWindow.winFocus_[0] = index;
			eventWindow.goOutNewWait_ = new int[eventWindow.ap_.goOutFirstFlag_.Length];
			return eventWindow;
		}

		/// <summary>
		/// Window type ids are passed as the constructor's first argument, as the go-out factories
		/// do with 31 and 69.
		/// </summary>
		public const int TYPE_DEBUG_HUMAN_ANIME = 26;

		public const int TYPE_BIG_EVENT = 27;

		public const int TYPE_DETAILS = 28;

		public const int TYPE_GO_OUT_HOME = 31;

		public const int TYPE_GROW_ASSI = 32;

		public const int TYPE_FAN_LIST = 35;

		public const int TYPE_TROPHY = 36;

		public const int TYPE_REQUEST = 37;

		public const int TYPE_DEAD_LINE = 38;

		public const int TYPE_READ_ONE_RESULT = 39;

		public const int TYPE_MOVE = 40;

		public const int TYPE_SELIAL_BALLOON = 42;

		public const int TYPE_SALE_COMIC = 43;

		public const int TYPE_SERIAL_EVENT = 46;

		public const int TYPE_FIND_ASSI = 47;

		public const int TYPE_WINNING = 48;

		public const int TYPE_RANKING = 49;

		public const int TYPE_GET_STATE = 50;

		public const int TYPE_COMIC_PARAM_INFO = 54;

		public const int TYPE_FIND_COMPANY = 55;

		public const int TYPE_CHANGE_RHYTHM = 57;

		public const int TYPE_EVALUATION = 59;

		public const int TYPE_AUTO_DENIAL = 60;

		public const int TYPE_RECIEVE_SERIAL = 62;

		public const int TYPE_PROBLEM_TRANS = 68;

		public const int TYPE_GO_OUT_HOME_DEBUG = 69;

		/// <summary>
		/// Equals the 236 width DrawPlan uses as winWidth.
		/// </summary>
		public const int DISP_WINDOW_WITDH = 236;

		public const int DISP_DIALOG_HEIGHT = 132;

		public const int DISP_SCROLL_BAR_X = 226;

		public const int DISP_PAGE_ARRORW_SPACE = 186;

		public const int CALL_MENU_PRIZE = 15;

		public const int CALL_MENU_NETRANK = 16;

		private const int GROW_UP_COUNT_MAX = 80;

		private bririlin.unity.ui.Canvas gc_;

		private main.AppData ap_;

		/// <summary>
		/// Sub-screen of the current window; in the plan window, 0 is the slot list and 1 the
		/// picker.
		/// </summary>
		private int winExeNum_;

		/// <summary>
		/// Shared focus values. In the plan window, [0] is the row, [2] is the picker's sub-focus
		/// and [3] is the picker's list index, or a plan ID for attribute-2 plans.
		/// </summary>
		private int[] winFocus_;

		/// <summary>
		/// Set whenever the displayed screen changes, so the background image is redrawn.
		/// </summary>
		public bool refreshBackImgFlag_;

		/// <summary>
		/// Plan candidates for the focused slot: element 0 always, then opened plans not used in
		/// other slots.
		/// </summary>
		private java.util.Vector openPlanList_;

		/// <summary>
		/// Its planHistory_ holds one plan ID per slot, with 0 for empty. The ID is used directly
		/// as an index into ap_.planData_.
		/// </summary>
		private Comic planComic_;

		/// <summary>
		/// Row count of the plan window including the final decide row, so slots are rows 0 to
		/// planSetSize_-2.
		/// </summary>
		private int planSetSize_;

		/// <summary>
		/// Per-slot index into openPlanList_, used for horizontal scrolling in list mode.
		/// </summary>
		private int[] planFocus_;

		private mySystem.lib.counter.Counter goOutAnimCount_;

		private int[] goOutAnimPos_;

		private bool goOutExeFlag_;

		private java.util.Vector goOutList_;

		/// <summary>
		/// Both go-out factories size this to ap_.goOutFirstFlag_.
		/// </summary>
		private int[] goOutNewWait_;
	}
}
