/*
 * Runs the new-game title flow and sets up the plan-choice window. ProTitle moves through
 * winExeNum_ steps and returns true when the flow ends: 0 chooses a new or existing cartoonist, 1
 * is the character form, 2 and 3 edit the birth month and day, 4 and 5 wait for a key, 6 picks a
 * road, and 7 confirms an overwrite. DrawTitle draws the same steps from the same fields.
 * titleMode_ 0 creates a new player. titleMode_ 1 edits the saved next-game character, and in that
 * mode the family name and birthday are drawn greyed. CreatePlanWindow sizes the plan slots from
 * the comic's theme and stage, then fills the plan list.
 */
namespace resource
{
	public partial class EventWindow
	{
		private bool ProTitle()
		{
			// Step 0 ends the window on the key code 4194304. It lets the player toggle between
			// new and existing only when some game mode has a clear flag of 0.
			if (this.winExeNum_ == 0)
			{
				this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					return true;
				}
				bool hasClearedMode = false;
				for (int i = 0; i < this.ap_.systemGameModeClearFlag_.Length; i++)
				{
					if (this.ap_.systemGameModeClearFlag_[i] == 0)
					{
						hasClearedMode = true;
					}
				}
				if (hasClearedMode)
				{
					this.nextGameSelect_ = this.FocusPro(this.nextGameSelect_, 2, 0);
				}
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					// A new cartoonist goes to the form (step 1). Reusing the saved one skips the
					// form and goes straight to the road choice (step 6). nextGameFlag_ records
					// which way was taken, so step 6 knows where its back key returns to.
					if (this.nextGameSelect_ == 0)
					{
						this.nextGameFlag_ = false;
						this.winExeNum_ = 1;
					}
					else
					{
						this.nextGameFlag_ = true;
						this.winExeNum_ = 6;
					}
				}
			}
			else if (this.winExeNum_ == 1)
			{
				if (this.titleMode_ == 0)
				{
					this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.winExeNum_ = 0;
					}
					// The form has seven rows, 0 to 6: head or gender, family name, name, month,
					// day, outfit, and the next button.
					this.winFocus_[0] = this.FocusPro(this.winFocus_[0], 7, 0);
				}
				if (this.titleMode_ == 1)
				{
					// In titleMode_ 1 the focus moves through titleEndingFocus_ and is mapped
					// through this table. The table is currently identical to 0..6, so every row
					// stays reachable.
					int[] focusMap = new int[]
					{
						0,
						1,
						2,
						3,
						4,
						5,
						6
					};
					this.titleEndingFocus_ = this.FocusPro(this.titleEndingFocus_, focusMap.Length, 0);
					this.winFocus_[0] = focusMap[this.titleEndingFocus_];
				}
				if (this.winFocus_[0] == 0)
				{
					if (this.titleMode_ == 0)
					{
						// Changing gender resets the default names, which differ by gender. The
						// outfit index is first clamped to the last valid head index for the new
						// gender.
						int prevGender = this.newGameGender_;
						this.newGameGender_ = this.FocusPro(this.newGameGender_, 2, 1);
						if (objects.Human.headImgID[this.newGameGender_].Length - 1 < this.newGameImgType_)
						{
							this.newGameImgType_ = objects.Human.headImgID[this.newGameGender_].Length - 1;
						}
						if (prevGender != this.newGameGender_)
						{
							if (this.newGameGender_ == 0)
							{
								this.newGameFamilyName_ = system.BririlinText.LT("藤山");
								this.newGameName_ = system.BririlinText.LT("ふじお");
							}
							else
							{
								this.newGameFamilyName_ = system.BririlinText.LT("藤沢");
								this.newGameName_ = system.BririlinText.LT("ふじこ");
							}
						}
					}
					if (this.titleMode_ == 1)
					{
						this.titleHeadID_ = this.FocusPro(this.titleHeadID_, objects.Human.exHeadImgID[this.newGameGender_].Length, 1);
					}
				}
				// Decide on the month or day row opens its editor (step 2 or 3), but only in
				// titleMode_ 0.
				if (this.titleMode_ != 1 && mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					if (this.winFocus_[0] == 3)
					{
						this.winExeNum_ = 2;
					}
					if (this.winFocus_[0] == 4)
					{
						this.winExeNum_ = 3;
					}
				}
				if (this.winFocus_[0] == 5)
				{
					if (this.titleMode_ == 0)
					{
						this.newGameImgType_ = this.FocusPro(this.newGameImgType_, objects.Human.bodyImgID[this.newGameGender_].Length, 1);
					}
					else
					{
						this.newGameImgType_ = this.FocusPro(this.newGameImgType_, objects.Human.exBodyImgID[this.newGameGender_].Length, 1);
					}
				}
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					// The family-name panel allows 6 characters and is offered only in titleMode_
					// 0. The name panel allows 8 characters in both modes.
					if (this.titleMode_ != 1 && this.winFocus_[0] == 1)
					{
						kfw.panel.MainPanel familyNamePanel = new kfw.panel.MainPanel(system.BririlinText.LT("名字"), this.newGameFamilyName_, 6);
						familyNamePanel.Show(bririlin.unity.ui.Canvas.GetInstance(), delegate(string ret)
						{
							// A null result leaves the name unchanged. A result containing a
							// banned word opens a dialog and also keeps the old name.
							if (ret == null)
							{
								return;
							}
							data.StreamingData instance = data.StreamingData.GetInstance();
							if (instance.CheckIfHaveBanWord(ret))
							{
								CreateDialogWindow(-1, "不可使用禁用词，请重试", 0);
								return;
							}
							this.newGameFamilyName_ = ret;
						});
						// The refresh flag is set when the panel is opened, not inside the
						// callback.
						this.refreshBackImgFlag_ = true;
					}
					if (this.winFocus_[0] == 2)
					{
						kfw.panel.MainPanel namePanel = new kfw.panel.MainPanel(system.BririlinText.LT("名前"), this.newGameName_, 8);
						namePanel.Show(bririlin.unity.ui.Canvas.GetInstance(), delegate(string ret)
						{
							if (ret == null)
							{
								return;
							}
							data.StreamingData instance = data.StreamingData.GetInstance();
							if (instance.CheckIfHaveBanWord(ret))
							{
								CreateDialogWindow(-1, "不可使用禁用词，请重试", 0);
								return;
							}
							this.newGameName_ = ret;
						});
						this.refreshBackImgFlag_ = true;
					}
					if (this.winFocus_[0] == 6)
					{
						if (this.titleMode_ == 0)
						{
							this.winExeNum_ = 6;
						}
						else
						{
							// In titleMode_ 1 the next button commits the edited character into
							// the next-game fields, cast to byte, and saves the settings before
							// the window ends.
							this.ap_.nextGamePlayerName_ = this.newGameName_;
							this.ap_.nextGamePlayerFamilyName_ = this.newGameFamilyName_;
							this.ap_.nextGamePlayerGender_ = (byte)this.newGameGender_;
							this.ap_.nextGamePlayerHeadID_ = (byte)this.titleHeadID_;
							this.ap_.nextGamePlayerBodyID_ = (byte)this.newGameImgType_;
							this.ap_.nextGamePlayerBirthMonth_ = (byte)this.newGameBirthMonth_;
							this.ap_.nextGamePlayerBirthDay_ = (byte)this.newGameBirthDay_;
							this.ap_.SaveSettingData();
							return true;
						}
					}
				}
			}
			else if (this.winExeNum_ == 2 || this.winExeNum_ == 3)
			{
				// Steps 2 and 3 share one editor. dateValue is loaded from the month or the day,
				// changed, and written back to the same field.
				int dateValue = 0;
				if (this.winExeNum_ == 2)
				{
					dateValue = this.newGameBirthMonth_;
				}
				if (this.winExeNum_ == 3)
				{
					dateValue = this.newGameBirthDay_;
				}
				this.newGameDataSelect_ = 0;
				int step = 1;
				if (this.newGameDataSelect_ == 1)
				{
					step = 10;
				}
				// The up key wraps 12 to 1 for months, and wraps past the month's MonthMaxDay to 1
				// for days. The down key wraps below 1 back to 12, or to that maximum.
				if (mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 262144))
				{
					if (this.winExeNum_ == 2)
					{
						dateValue += step;
						if (dateValue > 12)
						{
							dateValue = 1;
						}
					}
					if (this.winExeNum_ == 3)
					{
						dateValue += step;
						if (dateValue > main.AppData.MonthMaxDay(this.newGameBirthMonth_))
						{
							dateValue = 1;
						}
					}
				}
				if (mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 65536))
				{
					if (this.winExeNum_ == 2)
					{
						dateValue -= step;
						if (dateValue < 1)
						{
							dateValue = 12;
						}
					}
					if (this.winExeNum_ == 3)
					{
						dateValue -= step;
						if (dateValue < 1)
						{
							dateValue = main.AppData.MonthMaxDay(this.newGameBirthMonth_);
						}
					}
				}
				if (this.winExeNum_ == 2)
				{
					this.newGameBirthMonth_ = dateValue;
				}
				if (this.winExeNum_ == 3)
				{
					this.newGameBirthDay_ = dateValue;
				}
				// After any change, the day is clamped to the month's maximum. For example, day 31
				// becomes 30 when MonthMaxDay returns 30 for the chosen month.
				if (main.AppData.MonthMaxDay(this.newGameBirthMonth_) < this.newGameBirthDay_)
				{
					this.newGameBirthDay_ = main.AppData.MonthMaxDay(this.newGameBirthMonth_);
				}
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					this.winExeNum_ = 1;
				}
			}
			else if (this.winExeNum_ == 4)
			{
				this.newGameGender_ = this.FocusPro(this.newGameGender_, 2, 1);
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					this.winExeNum_ = 1;
				}
			}
			else if (this.winExeNum_ == 5)
			{
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					this.winExeNum_ = 1;
				}
			}
			else if (this.winExeNum_ == 6)
			{
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					if (!this.nextGameFlag_)
					{
						this.winExeNum_ = 1;
					}
					else
					{
						this.winExeNum_ = 0;
					}
					return false;
				}
				// Counts the modes with a clear flag of 0, stopping at 2. Any count above 0 makes
				// the third road selectable; otherwise only two roads are.
				int clearedCount = 0;
				for (int j = 0; j < this.ap_.systemGameModeClearFlag_.Length; j++)
				{
					if (this.ap_.systemGameModeClearFlag_[j] == 0)
					{
						clearedCount++;
						if (2 <= clearedCount)
						{
							clearedCount = 2;
						}
					}
				}
				if (clearedCount > 0)
				{
					this.newGameRoadSelectFocus_ = this.FocusPro(this.newGameRoadSelectFocus_, 3, 0);
				}
				else
				{
					this.newGameRoadSelectFocus_ = this.FocusPro(this.newGameRoadSelectFocus_, 2, 0);
				}
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					// When systemSettingInfo_[7] is 0, an overwrite confirmation is shown first
					// (step 7). Otherwise the flow ends at once with titleSelectType_ set to 1.
					if (this.ap_.systemSettingInfo_[7] == 0)
					{
						this.dialog_ = CreateDialogWindow(-1, system.BririlinText.LT("データが上書きされますが<br>よろしいですか"), 1);
						this.winExeNum_ = 7;
					}
					else
					{
						this.titleSelectType_ = 1;
						return true;
					}
				}
			}
			else if (this.winExeNum_ == 7 && this.dialog_.Process())
			{
				// A dialogPushState of 0 accepts and ends the flow. Any other answer returns to
				// the road list and drops the dialog.
				if (this.dialog_.dialogPushState == 0)
				{
					this.titleSelectType_ = 1;
					return true;
				}
				this.winExeNum_ = 6;
				this.dialog_ = null;
			}
			return false;
		}
		private void DrawTitle(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				int windowWidth = EventWindow.DISP_WINDOW_WITDH;
				int windowHeight = 218;
				main.AppData.DrawWindow(g, 0, system.BririlinText.LT("はじめから"), windowWidth, windowHeight, 1, null, true, false);
				// Row 1 of image 131 (y offset 40) is the highlighted frame. It is used for the
				// new-cartoonist button while nextGameSelect_ is 0.
				int newSelected = (this.nextGameSelect_ != 0) ? 0 : 1;
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(131), windowWidth / 2 - 90, 56, 0, 40 * newSelected, 180, 40);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("新しい漫画家を作成"), windowWidth / 2, 80, 2);
				if (this.nextGameSelect_ == 0)
				{
					main.AppData.DrawFingerSelectArrow(g, 2, true, 184, 70);
				}
				AddTouchListEx(3, windowWidth / 2 - 90, 56, 180, 40, 786432, null);
				g.SetColor(156, 224, 169);
				mySystem.ui.GraphicsEx.DrawRectEx(g, 29, 125, 182, 77);
				g.SetColor(255, 255, 255);
				mySystem.ui.GraphicsEx.FillRectEx(g, 30, 126, 180, 75);
				bool hasClearedMode = false;
				for (int i = 0; i < this.ap_.systemGameModeClearFlag_.Length; i++)
				{
					if (this.ap_.systemGameModeClearFlag_[i] == 0)
					{
						hasClearedMode = true;
					}
				}
				// Without any cleared mode, the existing-cartoonist option is drawn greyed and
				// gets no touch area. With one, the saved name, gender and portrait are drawn from
				// the next-game fields and the ex image tables.
				if (!hasClearedMode)
				{
					g.SetColor(203, 203, 203);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("既存の漫画家を使用"), windowWidth / 2, 142, 2);
				}
				else
				{
					if (this.nextGameSelect_ == 1)
					{
						main.AppData.DrawCurSor(g, 34, 128, 177, 71, true, 2);
					}
					AddTouchListEx(3, 29, 126, 180, 75, 786433, null);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("既存の漫画家を使用"), 58, 142, 1);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					if (bririlin.unity.util.Language.English())
					{
						// English puts the given name first and the family name last. Otherwise
						// the family name comes first, with no space.
						mySystem.ui.GraphicsEx.DrawAnchorString(g, this.ap_.nextGamePlayerName_ + " " + this.ap_.nextGamePlayerFamilyName_, 36, 170, 120, 12, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
					}
					else
					{
						mySystem.ui.GraphicsEx.DrawAnchorString(g, this.ap_.nextGamePlayerFamilyName_ + this.ap_.nextGamePlayerName_, 36, 170, 120, 12, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
					}
					mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("<0>性  20歳", new string[]
					{
						Player.genderStr[(int)this.ap_.nextGamePlayerGender_]
					}), 65, EventWindow.DISP_PAGE_ARRORW_SPACE, 1);
					objects.Human.DrawHuman(g, 2, objects.Human.exHeadImgID[(int)this.ap_.nextGamePlayerGender_][(int)this.ap_.nextGamePlayerHeadID_], objects.Human.exBodyImgID[(int)this.ap_.nextGamePlayerGender_][(int)this.ap_.nextGamePlayerBodyID_], 153, 166);
				}
			}
			// Steps 2 to 4 keep drawing the form, so the month, day or gender being edited stays
			// visible behind its editor.
			if (this.winExeNum_ == 1 || this.winExeNum_ == 2 || this.winExeNum_ == 3 || this.winExeNum_ == 4)
			{
				int windowWidth = EventWindow.DISP_WINDOW_WITDH;
				int windowHeight = 218;
				string title = system.BririlinText.LT("はじめから");
				if (this.titleMode_ == 1)
				{
					title = system.BririlinText.LT("キャラの作成");
				}
				main.AppData.DrawWindow(g, 0, title, windowWidth, windowHeight, 1, null, true, true);
				// The current draw offset is saved, then shifted by titlereReSize_ (and 8 pixels
				// up) for the form. It is restored before the bottom button is drawn.
				int[] offsetPos = mySystem.ui.GraphicsEx.GetOffSetPos();
				mySystem.ui.GraphicsEx.AddOffSet(this.titlereReSize_.x, this.titlereReSize_.y - 8);
				string firstLabel = system.BririlinText.LT("性別");
				if (this.titleMode_ == 1)
				{
					firstLabel = system.BririlinText.LT("顔");
				}
				string[] labels = new string[]
				{
					firstLabel,
					system.BririlinText.LT("名前"),
					system.BririlinText.LT("誕生日"),
					system.BririlinText.LT("服装")
				};
				if (bririlin.unity.util.Language.English())
				{
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE - 1);
				}
				// Each label cell is 26 pixels tall, starting at y = 76, so row i sits at 76 + i *
				// 26.
				for (int i = 0; i < labels.Length; i++)
				{
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(134, 164, 255));
					mySystem.ui.GraphicsEx.FillRectEx(g, 6, 76 + i * 26, 56, 26);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(128, 128, 128));
					mySystem.ui.GraphicsEx.DrawRectEx(g, 6, 76 + i * 26, 205, 26);
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
					mySystem.ui.GraphicsEx.DrawAnchorString(g, labels[i], 34, 94 + i * 26, 2);
				}
				// In English the given name takes the left cell (x 64) and the family name the
				// right cell (x 144); otherwise the two are swapped.
				int nameX = 144;
				int familyNameX = 64;
				if (bririlin.unity.util.Language.English())
				{
					nameX = 64;
					familyNameX = 144;
				}
				// Every row except the focused one gets a focus touch area, with IDs running from
				// 196608 upward by row. The next button continues this sequence with 196614.
				if (this.winFocus_[0] != 0)
				{
					AddTouchListEx(3, 64, 76, 160, 26, 196608, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				if (this.winFocus_[0] != 1)
				{
					AddTouchListEx(3, familyNameX, 102, 80, 26, 196609, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				if (this.winFocus_[0] != 2)
				{
					AddTouchListEx(3, nameX, 102, 80, 26, 196610, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				if (this.winFocus_[0] != 3)
				{
					AddTouchListEx(3, 64, 128, 80, 26, 196611, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				if (this.winFocus_[0] != 4)
				{
					AddTouchListEx(3, 144, 128, 80, 26, 196612, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				if (this.winFocus_[0] != 5)
				{
					AddTouchListEx(3, 64, 154, 160, 26, 196613, bririlin.unity.surface.TouchOption.Create(5).Margin(0, 0, 1, 1));
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				main.AppData.DrawMoveArrow(g, 1, 2, 84, 86, 86);
				// The arrow areas are added every frame, whatever the focus. In titleMode_ 1 the
				// family-name tap area and the birthday arrows are left out.
				AddTouchListEx(18, 64, 76, 80, 26, 16, null);
				AddTouchListEx(18, 144, 76, 80, 26, 18, null);
				if (this.titleMode_ != 1)
				{
					AddTouchListEx(4, familyNameX, 102, 80, 26, 65556, null);
				}
				AddTouchListEx(4, nameX, 102, 80, 26, 65556, null);
				if (this.titleMode_ != 1)
				{
					main.AppData.DrawMoveArrow(g, 1, 2, 69, 138, 50);
					AddTouchListEx(18, 64, 128, 40, 26, 16, null);
					AddTouchListEx(18, 104, 128, 40, 26, 18, null);
				}
				if (this.titleMode_ != 1)
				{
					main.AppData.DrawMoveArrow(g, 1, 2, 140, 138, 50);
					AddTouchListEx(18, 144, 128, 40, 26, 16, null);
					AddTouchListEx(18, 184, 128, 40, 26, 18, null);
				}
				main.AppData.DrawMoveArrow(g, 1, 2, 84, 164, 86);
				AddTouchListEx(18, 64, 154, 80, 26, 16, null);
				AddTouchListEx(18, 144, 154, 80, 26, 18, null);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 0)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, 99, 82, 60, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				// The first row shows the gender label in mode 0, and the raw head number in mode
				// 1.
				if (this.titleMode_ == 0)
				{
					mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>性", new string[]
					{
						Player.genderStr[this.newGameGender_]
					}), 129, 94, 2);
				}
				else
				{
					mySystem.ui.GraphicsEx.DrawAnchorString(g, string.Empty + this.titleHeadID_, 129, 94, 2);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 1)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, familyNameX + 35 - 30, 108, 60, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				if (this.titleMode_ != 0)
				{
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
				}
				mySystem.ui.GraphicsEx.DrawAnchorString(g, this.newGameFamilyName_, familyNameX + 35, 120, 2);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 2)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, nameX + 35 - 30, 108, 60, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, this.newGameName_, nameX + 35, 120, 2);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 3)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, 79, 134, 40, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				if (this.titleMode_ != 0)
				{
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
				}
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", this.newGameBirthMonth_), 99, 146, 2);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 4)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, 150, 134, 40, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				if (this.titleMode_ != 0)
				{
					g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
				}
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", this.newGameBirthDay_), 172, 146, 2);
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_CURSOR_COLOR);
				if (this.winFocus_[0] == 5)
				{
					mySystem.ui.GraphicsEx.FillRectEx(g, 99, 160, 60, 14);
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, string.Empty + (this.newGameImgType_ + 1), 129, 172, 2);
				// In mode 0 the portrait head comes from a fixed per-gender pair (0 or 20). In
				// mode 1 it comes from exHeadImgID by titleHeadID_. The body comes from the
				// matching body table, indexed by newGameImgType_.
				int[] headIds = null;
				int headId = 0;
				int bodyId = 0;
				if (this.titleMode_ == 0)
				{
					headIds = new int[]
					{
						0,
						20
					};
					headId = headIds[this.newGameGender_];
					int[] bodyIds = objects.Human.bodyImgID[this.newGameGender_];
					bodyId = bodyIds[this.newGameImgType_];
				}
				else
				{
					headIds = objects.Human.exHeadImgID[this.newGameGender_];
					headId = headIds[this.titleHeadID_];
					int[] bodyIds = objects.Human.exBodyImgID[this.newGameGender_];
					bodyId = bodyIds[this.newGameImgType_];
				}
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(EventWindow.DISP_DIALOG_HEIGHT), 6, 26);
				objects.Human.DrawHuman(g, 2, headId, bodyId, 97, 42);
				mySystem.ui.GraphicsEx.SetOffsetPos(offsetPos[0], offsetPos[1]);
				if (bririlin.unity.util.Language.English())
				{
					mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE);
				}
				DrawWindowBottom(g, windowWidth, windowHeight - 14, system.BririlinText.LT("次へ"), this.winFocus_[0] == 6, 196614, -1, -1);
			}
			if (this.winExeNum_ == 6)
			{
				int windowWidth = EventWindow.DISP_WINDOW_WITDH;
				int windowHeight = 218;
				main.AppData.DrawWindow(g, -1, system.BririlinText.LT("はじめから"), windowWidth, windowHeight, 1, null, true, false);
				main.AppData.DrawBox(g, 8, 42, 218, 164);
				string[] roadNames = new string[]
				{
					system.BririlinText.LT("ｽﾄｰﾘｰﾏﾝｶﾞ家の道"),
					system.BririlinText.LT("少女ﾏﾝｶﾞ家の道"),
					system.BririlinText.LT("ｷﾞｬｸﾞﾏﾝｶﾞ家の道")
				};
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("目指す道の選択"), 119, 38, 2);
				int clearedCount = 0;
				for (int i = 0; i < this.ap_.systemGameModeClearFlag_.Length; i++)
				{
					if (this.ap_.systemGameModeClearFlag_[i] == 0)
					{
						clearedCount++;
						if (2 <= clearedCount)
						{
							clearedCount = 2;
						}
					}
				}
				// The road rows are 40 pixels apart, starting at y = 55. With nothing cleared, the
				// third row shows question marks and gets no touch area. Each shown row labels its
				// clear state from systemGameModeClearFlag_.
				for (int i = 0; i < roadNames.Length; i++)
				{
					int selected = (this.newGameRoadSelectFocus_ != i) ? 0 : 1;
					mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(131), 28, 55 + i * 40, 0, 40 * selected, 180, 40);
					if (clearedCount == 0 && i == 2)
					{
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_GRAY);
						mySystem.ui.GraphicsEx.DrawStringEx(g, "?   ?   ?   ?   ? ", 72, 62 + i * 40 + 18, 1);
					}
					else
					{
						mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(133), 33, 55 + i * 40 + 5, 30 * i, 0, 30, 30);
						g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
						mySystem.ui.GraphicsEx.DrawStringEx(g, roadNames[i], 72, 55 + i * 40 + 18, 1);
						if (this.ap_.systemGameModeClearFlag_[i] == 1)
						{
							g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_RED);
							mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("未ｸﾘｱ"), 169, 55 + i * 40 + 34, 1);
						}
						else
						{
							g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
							mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｸﾘｱ済"), 169, 55 + i * 40 + 34, 1);
						}
					}
					if (i != 2 || (i == 2 && clearedCount > 0))
					{
						// The row index is OR-ed into the touch ID, so each row reports its own
						// ID.
						AddTouchListEx(10, 28, 55 + i * 40, 180, 40, 851968 | i, bririlin.unity.surface.TouchOption.Create(16).Margin(0, 0, 0, 0));
					}
				}
				g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLUE);
				string[] roadDescs = new string[]
				{
					system.BririlinText.LT("一般的でﾊﾞﾗﾝｽの取れた道"),
					system.BririlinText.LT("やさしめな少女ﾏﾝｶﾞの道"),
					system.BririlinText.LT("ｷﾞｬｸﾞｾﾝｽを求める険しい道")
				};
				// The offset is shifted back by titlereReSize_.x, so the description is centred
				// across the whole window width.
				mySystem.ui.GraphicsEx.AddOffSet(-this.titlereReSize_.x, 0);
				mySystem.ui.GraphicsEx.DrawAnchorString(g, roadDescs[this.newGameRoadSelectFocus_], 0, 192, windowWidth, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
			}
			if (this.winExeNum_ == 7 && this.dialog_ != null)
			{
				this.dialog_.Draw(g);
			}
		}
    /// <summary>
    /// Builds the plan-choice window for com. The slot count comes from the theme volume plus the
    /// stage volume: 120 or more gives 4, 90 or more gives 3, 50 or more gives 2, and anything less
    /// gives 1. For example, 70 + 25 = 95 gives 3 slots.
    /// </summary>
    public static EventWindow CreatePlanWindow(int after, Comic com)
		{
			EventWindow eventWindow = new EventWindow(EventWindow.TYPE_PLAN, after, 4);
			eventWindow.openPlanList_ = new java.util.Vector();
			eventWindow.planComic_ = com;
			int totalVolume = eventWindow.ap_.comTheme_[com.setting_[1]].volume + eventWindow.ap_.comStage_[com.setting_[2]].volume;
			if (120 <= totalVolume)
			{
				eventWindow.planSetSize_ = 4;
			}
			else if (90 <= totalVolume)
			{
				eventWindow.planSetSize_ = 3;
			}
			else if (50 <= totalVolume)
			{
				eventWindow.planSetSize_ = 2;
			}
			else
			{
				eventWindow.planSetSize_ = 1;
			}
			int keepPlanId = int.MinValue;
			// For createType_ 2 or 3, the first queued request plan is taken out of the queue and
			// placed in the last slot, and keepPlanId records it. With nothing queued, a last-slot
			// plan with attribute_ 2 is cleared to 0.
			if (eventWindow.ap_.player.createType_ == 2 || eventWindow.ap_.player.createType_ == 3)
			{
				if (eventWindow.ap_.player.requestPlanList_.Size() > 0)
				{
					int requestPlanId = ((int[])eventWindow.ap_.player.requestPlanList_.ElementAt(0))[0];
					com.planHistory_[eventWindow.planSetSize_ - 1] = requestPlanId;
					keepPlanId = requestPlanId;
					eventWindow.ap_.player.requestPlanList_.RemoveElementAt(0);
				}
				else if (eventWindow.ap_.planData_[com.planHistory_[eventWindow.planSetSize_ - 1]].attribute_ == 2)
				{
					com.planHistory_[eventWindow.planSetSize_ - 1] = 0;
				}
			}
			// planFocus_ is sized before planSetSize_ is incremented, so it holds one entry per
			// slot. From here on, planSetSize_ is the slot count plus one.
			eventWindow.planFocus_ = new int[eventWindow.planSetSize_];
			eventWindow.planSetSize_++;
			for (int i = 0; i < eventWindow.ap_.planData_.Length; i++)
			{
				// Plan 0 is always listed. Other plans are listed when their openPlan_ entry is 0.
				if (i == 0 || eventWindow.ap_.player.openPlan_[i] == 0)
				{
					eventWindow.openPlanList_.AddElement(eventWindow.ap_.planData_[i]);
				}
			}
			// planSize_ is recorded before the plans already in use are removed, so it counts
			// every open plan.
			eventWindow.planSize_ = eventWindow.openPlanList_.Size();
			// Plans already placed in history slots 1 and up are removed from the choice list.
			// Slot 0 is not checked, and 0 entries are skipped. The inner loop runs from the end,
			// so removals do not shift entries it has yet to visit.
			for (int j = 1; j < eventWindow.planComic_.planHistory_.Length; j++)
			{
				if (eventWindow.planComic_.planHistory_[j] != 0)
				{
					for (int k = eventWindow.openPlanList_.Size() - 1; 0 <= k; k--)
					{
						script.PlanData planData = (script.PlanData)eventWindow.openPlanList_.ElementAt(k);
						if (planData.ID == eventWindow.planComic_.planHistory_[j])
						{
							eventWindow.openPlanList_.RemoveElement(planData);
						}
					}
				}
			}
			// Any history slot holding a plan whose openPlan_ entry is 1 is cleared to 0, except
			// the request plan kept above.
			for (int l = 0; l < eventWindow.planComic_.planHistory_.Length; l++)
			{
				int planId = eventWindow.planComic_.planHistory_[l];
				if (keepPlanId != planId && eventWindow.ap_.player.openPlan_[planId] == 1)
				{
					eventWindow.planComic_.planHistory_[l] = 0;
				}
			}
			return eventWindow;
		}
	}
}
