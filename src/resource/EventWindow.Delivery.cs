/*
 * Renders and advances several event window types: a circulation increase, a yes/no manuscript
 * delivery, an award race status panel and a rising problem-point number. It also holds shared
 * static dialog drawers and an assistant info page. Each type has a static Create method that
 * builds an EventWindow with its type constant and stores the data it needs. A Pro method runs
 * each frame and returns true when the window is finished, and a Draw method paints it from the
 * same fields. The static drawers register touch areas through AddTouchListEx with the same codes,
 * so a caller can tell the buttons apart.
 */
namespace resource
{
	using java.util;
	using bririlin.unity.graph;
	using bririlin.unity.ui;
	using bririlin.unity.surface;
	using main;
	using mySystem.ui;
	using objects;
	using script;
	using system;
	using bririlin.unity.util;

	public partial class EventWindow
	{
		/// <summary>
		/// Animates on circulationCount_. Before frame 40 it shows the old count with a blinking
		/// increase. From frame 40 the new count slides into a clipped strip. Stars are drawn until
		/// frame 80, and a label eases in from frame 60.
		/// </summary>
		private void DrawCirculation(Graphics g)
		{
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("発行部数変化"), winWidth, winHeight, 1, null, true, false);
			GraphicsEx.DrawStringBoldEx(g, this.winPub_.name, 140, 43, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
			GraphicsEx.DrawStringBoldEx(g, this.winPub_.magazineName, 140, 59, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
			int confidenceStep = this.confidenceChangeCount_ * 2;
			if (confidenceStep > 50)
			{
				confidenceStep = 50;
			}
			if (this.circulationCount_ < 40)
			{
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("<0>万部", this.circulationValue_[0]), 140, 79, 2);
				// The increase is visible for frames 0 to 10 of every 20, which makes it blink.
				if (this.circulationCount_ % 20 <= 10)
				{
					if (Language.English())
					{
						GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
					}
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
					// Places the increase at 140 plus half the width of the count text plus 4, so
					// it follows the count drawn around x 140.
					int plusX = 140 + g.GetFont(null).StringWidth(BririlinText.LT("<0>万部", this.circulationValue_[0])) / 2 + 4;
					GraphicsEx.DrawStringEx(g, BririlinText.LT("+<0>万部", this.circulationValue_[1] - this.circulationValue_[0]), plusX, 79, 1);
					if (Language.English())
					{
						GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
					}
				}
			}
			else
			{
				// Frames since 40 drive the slide; for example, at count 45 Graph.Easing gets
				// frame 5 between 100 and 79. The clip hides the text outside the strip.
				int slideFrame = this.circulationCount_ - 40;
				int valueY = Graph.Easing(100, 79, 10, slideFrame, 0);
				GraphicsEx.SetClipEx(g, 60, 68, 160, 14);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("<0>万部", this.circulationValue_[1]), 140, valueY, 2);
				GraphicsEx.ClearClipEx(g);
			}
			this.winPub_.Draw(g, 14, 28);
			if (this.circulationCount_ < 80)
			{
				// Stars are drawn from the end of growUpStar_ back to the start, so earlier
				// entries are painted over later ones.
				for (int i = this.growUpStar_.Size() - 1; 0 <= i; i--)
				{
					ObjectBase objectBase = (ObjectBase)this.growUpStar_.ElementAt(i);
					objectBase.Draw(g);
				}
			}
			if (this.circulationCount_ >= 60)
			{
				int labelFrame = this.circulationCount_ - 60;
				int labelY = Graph.Easing(56, 48, 10, labelFrame, 100);
				GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("原稿料UP"), 44, labelY, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 2);
			}
			string message = BririlinText.LT("先生の人気で部数が増えました!");
			g.SetColor(222, 222, 222);
			GraphicsEx.FillRectEx(g, 12, winHeight - 40, 206, 24);
			int headOffsetY = 0;
			// When head and body share one of IDs 37 to 39, the figure is drawn 15 pixels higher
			// inside its clip box.
			if (this.winPub_.headID_ == this.winPub_.bodyID_)
			{
				if (this.winPub_.headID_ == 37 || this.winPub_.headID_ == 38 || this.winPub_.headID_ == 39)
				{
					headOffsetY = -15;
				}
			}
			GraphicsEx.SetClipEx(g, 10, winHeight - 40, 34, 24);
			Human.DrawHuman(g, 0, this.winPub_.headID_, this.winPub_.bodyID_, 15, winHeight - 48 + 25 + headOffsetY);
			GraphicsEx.ClearClipEx(g);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, message, 38, winHeight - 40 + 11 + 6, 1);
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		/// <summary>
		/// The window holds its own yes/no dialog. ProDelivery forwards to that dialog and acts on
		/// the answer.
		/// </summary>
		public static EventWindow CreateDelivery(int after)
		{
			EventWindow eventWindow = new EventWindow(TYPE_DELIVERY, after, 0);
			eventWindow.dialog_ = EventWindow.CreateDialogWindow(-1, BririlinText.LT("今すぐ依頼された原稿を渡しますか?"), 1);
			return eventWindow;
		}

		private bool ProDelivery()
		{
			if (this.dialog_ != null && this.dialog_.Process())
			{
				// Only the first answer (dialogPushState 0) delivers, and only when a request is
				// selected (index not int.MinValue) and its state is 1 or 2. Delivery sets that
				// publisher's deadline to 0 and runs DeadLineExe(true) on the game form.
				if (this.dialog_.dialogPushState == 0 && this.ap_.player.requestIndex_ != int.MinValue && (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 1 || this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 2))
				{
					Publisher publisher = this.ap_.publishData_[this.ap_.player.myRoad_][this.ap_.player.requestIndex_];
					publisher.deadLine_ = 0;
					form.GameScene gameScene = (form.GameScene)this.ap_.forms_[AppData.FORMID_GAME];
					gameScene.DeadLineExe(true);
				}
				// The dialog is cleared after being handled, and later calls then return true
				// through the null check below.
				this.dialog_ = null;
				return true;
			}
			return this.dialog_ == null;
		}

		private void DrawDelivery(Graphics g)
		{
			if (this.dialog_ != null)
			{
				this.dialog_.Draw(g);
			}
		}

		public static EventWindow CreateAwardRace(int after, Publisher pub, Comic com)
		{
			EventWindow eventWindow = new EventWindow(TYPE_AWARD_RACE, after, 0);
			eventWindow.winPub_ = pub;
			eventWindow.winCom_ = com;
			return eventWindow;
		}

		private bool ProAwardRace()
		{
			this.gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"), null, null);
			// Closes when either key 4194304 or 1048576 is pressed.
			return mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576);
		}

		private void DrawAwardRace(Graphics g)
		{
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("<0> 賞レースの状況", this.winPub_.name), winWidth, winHeight, 1, null, true, false);
			// Works out the next award month from month (stateList[3]), day and hour, with a
			// cutoff on the 15th at 11:00. In an odd month it shows the next month. In an even
			// month it shows the current month before the cutoff and two months ahead after it.
			// For example, month 4 after the cutoff gives (5)%12+1 = 6, and month 12 gives 2.
			int awardMonth = this.ap_.player.stateList[3];
			int day = this.ap_.player.stateList[4];
			int hour = this.ap_.player.stateList[5];
			bool nominationAnnounced = false;
			if (this.ap_.player.stateList[3] % 2 == 1)
			{
				awardMonth = this.ap_.player.stateList[3] % 12 + 1;
				if (day > 15 || (day == 15 && hour >= 11))
				{
					// After the nomination cutoff with nominatFlag_ set to 1, the target moves two
					// more months ahead; for example, month 3 on day 20 goes from 4 to (5)%12+1 =
					// 6.
					nominationAnnounced = true;
					if (this.winPub_.nominatFlag_ == 1)
					{
						awardMonth = (awardMonth + 1) % 12 + 1;
					}
				}
			}
			else if (day > 15 || (day == 15 && hour >= 11))
			{
				awardMonth = (this.ap_.player.stateList[3] + 1) % 12 + 1;
			}
			else
			{
				nominationAnnounced = true;
				if (this.winPub_.nominatFlag_ == 1)
				{
					awardMonth = (awardMonth + 1) % 12 + 1;
				}
			}
			g.SetColor(220, 200, 172);
			GraphicsEx.DrawRectEx(g, 35, 24, 160, 20);
			g.SetColor(255, 255, 128);
			GraphicsEx.FillRectEx(g, 36, 25, 159, 19);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("次の大賞発表"), 46, 39, 1);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("", awardMonth), 186, 39, 4);
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(165), 14, 64);
			string[] adviceLines = new string[]
			{
				string.Empty,
				string.Empty
			};
			// getTrophyFlag_[2] equal to 1 selects the advice lines; any other value shows the
			// blue fixed pair.
			if (this.winPub_.getTrophyFlag_[2] == 1)
			{
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				if (nominationAnnounced && this.winPub_.nominatFlag_ == 1)
				{
				}
				else
				{
					GraphicsEx.DrawStringEx(g, BririlinText.LT("候補作品 「<0>」", this.winCom_.name_), 42, 59, 1);
				}
				// Advice is chosen in order: the nominated-and-announced case first, then whether
				// the comic meets the publisher's winning terms, then its nomination terms, then a
				// fallback.
				if (nominationAnnounced && this.winPub_.nominatFlag_ == 1)
				{
					adviceLines[0] = BririlinText.LT("今回はノミネートされませんで");
					adviceLines[1] = BririlinText.LT("したが次回は頑張りましょう!");
				}
				else if (SerialEvent.TermAnalysis(this.ap_.subEvent, this.winPub_.winnigTerm_, this.winPub_.winnigTermStr_, this.winCom_, this.winPub_))
				{
					adviceLines[0] = BririlinText.LT("いい調子です!今の人気を落と");
					adviceLines[1] = BririlinText.LT("さないようにしましょう。");
				}
				else if (SerialEvent.TermAnalysis(this.ap_.subEvent, this.winPub_.nominatTerm_, this.winPub_.nominatTermStr_, this.winCom_, this.winPub_))
				{
					adviceLines[0] = BririlinText.LT("大賞を狙うには少し人気が");
					adviceLines[1] = BririlinText.LT("足りないかもしれません。");
				}
				else
				{
					adviceLines[0] = BririlinText.LT("今のままでは厳しいです。");
					adviceLines[1] = BririlinText.LT("人気上位を目指しましょう。");
				}
			}
			else
			{
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
				adviceLines[0] = BririlinText.LT("既に大賞を受賞済です。");
				adviceLines[1] = BririlinText.LT("おめでとうございます。");
			}
			for (int i = 0; i < adviceLines.Length; i++)
			{
				GraphicsEx.DrawStringEx(g, adviceLines[i], 22, 79 + i * 16, 1);
			}
			int headOffsetY = 0;
			if (this.winPub_.headID_ == this.winPub_.bodyID_)
			{
				// Same head offset rule as in DrawCirculation, but the shift is 10 pixels here.
				if (this.winPub_.headID_ == 37 || this.winPub_.headID_ == 38 || this.winPub_.headID_ == 39)
				{
					headOffsetY = -10;
				}
			}
			GraphicsEx.SetClipEx(g, 196, 64, 30, 34);
			Human.DrawHuman(g, 2, this.winPub_.headID_, this.winPub_.bodyID_, 196, 86 + headOffsetY);
			GraphicsEx.ClearClipEx(g);
			GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
			GraphicsEx.DrawStringBoldEx(g, BririlinText.LT("発表1ヶ月前まで連載する必要があります"), 14, winHeight - 16 - 1, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
			GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		public static EventWindow CreateProblemTrans(int after, int point)
		{
			EventWindow eventWindow = new EventWindow(TYPE_PROBLEM_TRANS, after, 0);
			// The first assignment is overwritten at once by the given point.
			eventWindow.problemTransPoint_ = 0;
			eventWindow.problemTransPoint_ = point;
			return eventWindow;
		}

		private bool ProProblemTrans()
		{
			// Finishes after 11 frames, when the count first goes past 10.
			this.problemTransCount_++;
			return this.problemTransCount_ > 10;
		}

		private void DrawProblemTrans(Graphics g)
		{
			int width_ = 236;
			int height_ = 218;
			// Centres the 236x218 panel on a 240x240 area, then draws the point number 1 pixel
			// higher each frame, starting at y 29.
			int[] anchorPos = GraphicsEx.GetAnchorPos(width_, height_, 0, 0, 240, 240, 2);
			GraphicsEx.SetOffsetPos(anchorPos[0], anchorPos[1]);
			AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + this.problemTransPoint_, 218, 29 - this.problemTransCount_, 1, 80, 8, 12, 0, 4);
		}

		public static void DrawDialog(Graphics g, string[] text, int type, int focus)
		{
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("メッセージ"), winWidth, winHeight, 1, null, true, true);
			Canvas instance = Canvas.GetInstance();
			int[] offSetPos = GraphicsEx.GetOffSetPos();
			// Type 1 draws two buttons with touch codes 196608 and 196609, matching focus 0 and 1.
			// Any other type draws one button, and the whole game area answers with 196608.
			if (type == 1)
			{
				DrawGeneralBottom(g, 20, winHeight - 17, BririlinText.LT("はい"), focus == 0);
				EventWindow.AddTouchListEx(3, 20, winHeight - 34, winWidth / 2 - 20, 18, 196608, TouchOption.Create().Margin(10, 0, 20, 20));
				DrawGeneralBottom(g, winWidth / 2 + 10, winHeight - 17, BririlinText.LT("いいえ"), focus == 1);
				EventWindow.AddTouchListEx(3, winWidth / 2, winHeight - 34, winWidth / 2 - 20, 18, 196609, TouchOption.Create().Margin(0, 10, 20, 20));
			}
			else
			{
				DrawGeneralBottom(g, winWidth / 2 - 40, winHeight - 17, BririlinText.LT("了解"), false);
				EventWindow.AddTouchList(3, 0, 0, surface.GameView.GetInstance().GetGameWidth(), surface.GameView.GetInstance().GetGameHeight(), 196608, TouchOption.Create().Margin(0, 0, 10, 10));
			}
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			if (Language.English())
			{
				// In English the lines are joined with newlines and laid out as a single wrapped
				// block.
				string fullText = string.Empty;
				for (int i = 0; i < text.Length; i++)
				{
					if (i > 0)
					{
						fullText += "\n";
					}
					fullText += text[i];
				}
				TextLayout.Draw(g, fullText, (float)(14 + GraphicsEx.getDrawOffsetPosX()), (float)(24 + GraphicsEx.getDrawOffsetPosY()), 204f, 68f, GraphicsEx.DEFAULT_COLOR_BLACK, 6, 34);
			}
			else
			{
				for (int j = 0; j < text.Length; j++)
				{
					// Each line is shifted up by 6 pixels for every extra line to centre the
					// block; three lines start 12 pixels higher. The current draw offset is
					// subtracted, and it is reset to (0,0) at the end.
					GraphicsEx.DrawAnchorString(g, text[j], 27 - offSetPos[0], 87 + j * 15 + g.GetFont(null).GetHeight() - 6 * (text.Length - 1) - offSetPos[1] - 4, 187, 58, 2);
				}
			}
			GraphicsEx.SetOffsetPos(0, 0);
		}

		public static void DrawExDialog(Graphics g, string title, string[] text, string button)
		{
			int winWidth = DISP_DIALOG_WITDH;
			int winHeight = DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, title, winWidth, winHeight, 1, null, true, true);
			Canvas instance = Canvas.GetInstance();
			int[] offSetPos = GraphicsEx.GetOffSetPos();
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			for (int i = 0; i < text.Length; i++)
			{
				GraphicsEx.DrawAnchorString(g, text[i], 27 - offSetPos[0], 84 + i * 15 + g.GetFont(null).GetHeight() - 6 * (text.Length - 1) - offSetPos[1], 187, 58, 2);
			}
			DrawWindowBottom(g, winWidth, winHeight - 14, button, true, -1, -1, -1);
			GraphicsEx.SetOffsetPos(0, 0);
		}

		public static void DrawCommodityDialog(Graphics g, string[] text, int focus, int pay, int evId)
		{
			int winWidth = DISP_WINDOW_WITDH;
			int winHeight = 218;
			AppData.DrawWindow(g, 0, BririlinText.LT("商品化"), winWidth, winHeight, 1, null, true, true);
			AppData instance = AppData.GetInstance();
			GraphicsEx.DrawImageEx(g, instance.commonImg.GetImg(117), 9, 25);
			GraphicsEx.DrawImageEx(g, instance.commonImg.GetImg(35), 30, 31);
			Human.DrawHuman(g, 2, instance.player.headID_, instance.player.bodyID_, 134, 54);
			int drawX = 16;
			if (evId != -1)
			{
				// evId values 11 to 23 pick a 48-pixel icon from a sheet 7 cells wide; evId 20
				// gives index 9, which is column 2, row 1, so the source is (96,48). Other IDs
				// draw no icon.
				int iconIndex = evId - 11;
				if (iconIndex >= 0 && iconIndex < 13)
				{
					GraphicsEx.DrawImageEx(g, AppData.GetInstance().commonImg.GetImg(166), drawX, 124, 48 * (iconIndex % 7), 48 * (iconIndex / 7), 48, 48);
				}
			}
			drawX += 60;
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			if (Language.English())
			{
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
				for (int i = 0; i < text.Length; i++)
				{
					GraphicsEx.DrawAnchorString(g, text[i], drawX, 130 + 14 * i, 1);
				}
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				GraphicsEx.DrawStringEx(g, BririlinText.LT("報酬"), drawX, 174, 1);
				GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(pay)), drawX + 85, 174, 4);
			}
			else
			{
				for (int j = 0; j < text.Length; j++)
				{
					GraphicsEx.DrawAnchorString(g, text[j], drawX, 136 + 16 * j, 1);
				}
				GraphicsEx.DrawStringEx(g, BririlinText.LT("報酬"), drawX, 168, 1);
				GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(pay)), drawX + 85, 168, 4);
			}
			// The two buttons use the same touch codes as DrawDialog, 196608 and 196609.
			DrawGeneralBottom(g, 24, winHeight - 17, BririlinText.LT("受ける"), focus == 0);
			EventWindow.AddTouchListEx(3, 24, 180, 80, 24, 196608, null);
			DrawGeneralBottom(g, 132, winHeight - 17, BririlinText.LT("断る"), focus == 1);
			EventWindow.AddTouchListEx(3, 132, 180, 80, 24, 196609, null);
		}

		private void DrawAssistantPage(Graphics g, int mode, int index, int size, int focus)
		{
			int width_ = DISP_WINDOW_WITDH;
			int height_ = 218;
			string title = BririlinText.LT("アシスタント");
			int color = 0;
			string buttonLabel = string.Empty;
			// Mode 0 to 3 sets the title suffix, the figure colour and the button label. In
			// English, modes 0 and 3 put the phrase before the title, while modes 1 and 2 put it
			// after. Any other mode keeps the plain title and an empty button label.
			if (mode == 0)
			{
				color = 0;
				if (Language.English())
				{
					title = BririlinText.LT("の採用") + " " + title;
				}
				else
				{
					title += BririlinText.LT("の採用");
				}
				buttonLabel = BririlinText.LT("雇用する");
			}
			if (mode == 1)
			{
				color = 2;
				if (Language.English())
				{
					title = title + " " + BririlinText.LT("の情報");
				}
				else
				{
					title += BririlinText.LT("の情報");
				}
				buttonLabel = BririlinText.LT("解雇する");
			}
			if (mode == 2)
			{
				color = 0;
				if (Language.English())
				{
					title = title + " " + BririlinText.LT("の成長");
				}
				else
				{
					title += BririlinText.LT("の成長");
				}
				buttonLabel = BririlinText.LT("決定");
			}
			if (mode == 3)
			{
				color = 0;
				if (Language.English())
				{
					title = BririlinText.LT("を発見") + " " + title;
				}
				else
				{
					title += BririlinText.LT("を発見");
				}
				buttonLabel = BririlinText.LT("閉じる");
			}
			bool hasPages = false;
			// A page counter is added only when there is more than one page and neither size nor
			// focus is the int.MinValue marker; focus 0 of 3 gives "1/3".
			if (1 < size && size != -2147483648 && focus != -2147483648)
			{
				string baseTitle = title;
				title = string.Concat(new object[]
				{
					baseTitle,
					"\u3000",
					focus + 1,
					"/",
					size
				});
				hasPages = true;
			}
			AppData.DrawWindow(g, -1, title, width_, height_, 1, null, true, false);
			AppData.DrawBox(g, 8, 45, 218, 137);
			if (hasPages)
			{
				AppData.DrawMoveArrow(g, 1, 2, 20, 5, DISP_PAGE_ARRORW_SPACE);
				// The two touch areas split the top 48 pixels into a left half (65552) and a right
				// half (65554) for paging.
				AddTouchListEx(1, 0, 0, 120, 48, 65552, TouchOption.Create().Margin(0, 0, 0, 0));
				AddTouchListEx(1, 120, 0, 120, 48, 65554, TouchOption.Create().Margin(0, 0, 0, 0));
			}
			AssistantData assistant = this.ap_.assiData_[index];
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, assistant.name, 0, 38, width_, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(127), 10, 45);
			g.SetColor(59, 112, 112);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("月給"), 96, 76, 1);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("所持ﾌﾟﾗﾝ"), 84, 102, 1);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>万円", CanvasEx.CommaSeparate(assistant.pay_)), 185, 76, 2);
			// A havePlan_ of 0 means the assistant has no plan; any other value indexes planData_.
			if (assistant.havePlan_ != 0)
			{
				GraphicsEx.DrawAnchorString(g, this.ap_.planData_[assistant.havePlan_].name, 185, 102, 2);
			}
			else
			{
				GraphicsEx.DrawAnchorString(g, BririlinText.LT("なし"), 185, 102, 2);
			}
			if (mode == 0 || mode == 1 || mode == 3)
			{
				Human.DrawHuman(g, color, assistant.headID, assistant.bodyID, 38, 89);
			}
			if (mode == 2)
			{
				Human.DrawHuman(g, color, assistant.headID, assistant.bodyID, 38, 89);
			}
			g.SetColor(101, 188, 255);
			GraphicsEx.DrawRectEx(g, 24, 127, 189, 32);
			g.SetColor(249, 249, 249);
			GraphicsEx.FillRectEx(g, 25, 128, 187, 30);
			g.SetColor(59, 112, 112);
			GraphicsEx.DrawStringEx(g, Player.skillStrList[1], 41, 148, 1);
			AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + assistant.param_[0], 108, 137, 1, 80, 8, 12, 0, 4);
			GraphicsEx.DrawStringEx(g, Player.skillStrList[2], 136, 148, 1);
			AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + assistant.param_[1], 202, 137, 1, 80, 8, 12, 0, 4);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g, assistant.introduce, width_ / 2, 176, 2);
			int buttonColor = GraphicsEx.DEFAULT_COLOR_BLACK;
			// Mode 1 draws the button label in red; other modes use black.
			if (mode == 1)
			{
				buttonColor = GraphicsEx.DEFAULT_COLOR_RED;
			}
			DrawWindowBottom(g, width_, height_ - 14, buttonLabel, true, -1, buttonColor, -1);
		}
	}
}
