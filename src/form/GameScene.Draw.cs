/*
 * Draws one frame of the main game screen by layering, in a fixed order, the sky, a cached
 * offscreen image of the field scaled to the view, an overlay, the info bars, production
 * animations, touch buttons, the side menu, the request deadline panel, status badges and finally
 * popups and event windows. The offscreen is built once on the first Draw with DynamicRender as
 * its callback, and DynamicRender centres the field and calls _draw, which wraps DrawField. The
 * origin and offset are moved for each section and restored afterwards. Touch areas registered
 * during the frame are attached only when no work window or sub-event is open, and the list is
 * reset at the end of every frame.
 */
using System;
using mySystem.ui;
using resource;
using script;


namespace form
{
	public partial class GameScene : MyFormBase
	{
		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			base.Draw(g);
			GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
			int originX = g.GetOriginX();
			int originY = g.GetOriginY();
			// Centres a 240-pixel field, for example width 320 gives (320-240)/2 = 40; fieldY adds
			// 24 before halving, so height 480 gives (480-240+24)/2 = 132, 12 pixels below true
			// centre.
			int fieldX = (view_.GetGameWidth() - 0xf0) / 2;
			int fieldY = (view_.GetGameHeight() - 0xf0 + 0x18) / 2;
			DrawSky(g);
			if (offscreenObject_ == null)
			{
				// Created lazily, so later frames reuse the same offscreen.
				offscreenObject_ = Offscreen.CreateOffscreen(DynamicRender, null, GetLayoutMethod, 0);
			}
			// The source rectangle shrinks as scale_ grows: with scale_ 200 and width 320, srcW =
			// 320*0.5 = 160, so the top-left quarter of the offscreen is stretched over the whole
			// view, a 2x zoom; scale_ 100 draws 1:1.
			int srcW = (int)((float)view_.GetGameWidth() * (100f / (float)ap_.scale_));
			int srcH = (int)((float)view_.GetGameHeight() * (100f / (float)ap_.scale_));
			g.DrawScaledImage(offscreenObject_.Image, 0f, 0f, (float)view_.GetGameWidth(), (float)view_.GetGameHeight(), 0, 0, srcW, srcH);
			g.SetRenderMode(1, 0xff, 0xff);
			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(116), 0, 0);
			// Resets the render mode so later draws do not inherit mode 1.
			g.SetRenderMode();
			bool dimmed = false;
			if (0 < ap_.subEvent.Size())
			{
				EventWindow eventWindow = (EventWindow)ap_.subEvent.ElementAt(0);
				if (eventWindow.GetWindowType() == 13)
				{
					// Darkens the whole screen with black at alpha 0x60 while the top sub-event
					// window is of type 13.
					ap_.FillScreen2(g, GraphicsEx.DEFAULT_COLOR_BLACK, 0x60);
					dimmed = true;
				}
			}
			int currentHour = ap_.player.stateList[5];
			if (moonMoveCount_ <= 0)
			{
				moonMoveCount_++;
			}
			// moonPos_ is stored in fixed point with 4096 units per pixel; this draws a 40x24
			// region taken at (188, 34) of image 2.
			GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(2), moonPos_.x / 4096, moonPos_.y / 4096, 188, 0x22, 40, 0x18);
			DrawUpInfoBar(g);
			int bottomBarY = view_.GetGameHeight() - 0xf0;
			// DrawDownInfoBar draws relative to this origin, height minus 240.
			g.SetOrigin(originX, bottomBarY);
			DrawDownInfoBar(g);
			if (ap_.subEvent.Size() == 0 && ap_.workWindow_ == null)
			{
				// Mode is -1 while actionState[1] is 1, but createType_ 2 or 3 overrides it to 1;
				// meeting production takes precedence over reading, and a negative counter means
				// that animation is inactive.
				int productionMode = 0;
				if (ap_.player.actionState[1] == 1)
				{
					productionMode = -1;
				}
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3)
				{
					productionMode = 1;
				}
				if (0 <= meetingProduction_)
				{
					DrawMeeting(g, productionMode);
				}
				else if (0 <= readingProduction_)
				{
					DrawReader(g, productionMode);
				}
			}
			g.SetOrigin(originX, originY);
			if (ap_.workWindow_ == null && ap_.subEvent.Size() == 0)
			{
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(109), surface.GameView.GetInstance().GetGameWidth() + 1 - 32, 64);
				AddTouchListEx(4, surface.GameView.GetInstance().GetGameWidth() + 1 - 32, 64, 32, 30, 65561, bririlin.unity.surface.TouchOption.Create(4));
				// int.MinValue marks no active request and is tested first, so requestState_ is
				// never indexed with it.
				if (ap_.player.requestIndex_ != -2147483648 && (ap_.player.requestState_[ap_.player.requestIndex_] == 1 || ap_.player.requestState_[ap_.player.requestIndex_] == 2) && CheckDeliveryOK())
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(171), surface.GameView.GetInstance().GetGameWidth() + 1 - 32 - 54, 64);
					AddTouchListEx(4, surface.GameView.GetInstance().GetGameWidth() + 1 - 32 - 54, 64, 46, 30, 65565, bririlin.unity.surface.TouchOption.Create(4));
				}
				// The draw-manga button appears only when no production animation runs; its touch
				// width 0x6c (108) equals twice the 54-pixel shift, centring it.
				if (readingProduction_ < 0 && meetingProduction_ < 0 && ap_.player.actionState[1] == 1 && ap_.player.createType_ != 2 && ap_.player.createType_ != 3)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(111), surface.GameView.GetInstance().GetGameWidth() / 2 - 54, surface.GameView.GetInstance().GetGameHeight() + 1 - 32 - 1);
					g.SetColor(0xff, 0xff, 0xff);
					GraphicsEx.DrawShadowString(g, MyFormBase.LT("まんがを描く"), surface.GameView.GetInstance().GetGameWidth() / 2 - 54 + 28 - 1, surface.GameView.GetInstance().GetGameHeight() + 1 - 10, bririlin.unity.ui.Graphics.GetColorOfRGB(0x18, 0x18, 0x18), bririlin.unity.ui.Graphics.GetColorOfRGB(0xa0, 160, 160));
					AddTouchListEx(4, surface.GameView.GetInstance().GetGameWidth() / 2 - 54, surface.GameView.GetInstance().GetGameHeight() + 1 - 32, 0x6c, 0x22, 65562, bririlin.unity.surface.TouchOption.Create(4));
				}
				if (ap_.player.createType_ == 2 || ap_.player.createType_ == 3)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0xba), surface.GameView.GetInstance().GetGameWidth() + 1 - 32, 96);
					AddTouchListEx(4, surface.GameView.GetInstance().GetGameWidth() + 1 - 32, 96, 32, 30, 65566, bririlin.unity.surface.TouchOption.Create(4));
				}
			}
			bool hasSpecialRoom = false;
			// Scans every room of every floor for attribute 4, which adds the sixth menu row.
			for (int i = 0; i < ap_.room_.Length; i++)
			{
				for (int j = 0; j < ap_.room_[i].Length; j++)
				{
					if (ap_.room_[i][j].attribute_ == 4)
					{
						hasSpecialRoom = true;
					}
				}
			}
			int[] offSetPos = GraphicsEx.GetOffSetPos();
			// Offset and origin are zeroed so the menu is drawn against the screen's left edge;
			// both are restored after the menu.
			GraphicsEx.SetOffsetPos(0, 0);
			g.SetOrigin(0, 0);
			int menuTop = 0;
			int menuWidth = 0x50;
			int menuItemHeight = 0x28;
			int menuItemCount = (!hasSpecialRoom) ? 5 : 6;
			// Centres the rows below the 24-pixel top bar: height 480 with 6 rows of 40 gives 24 +
			// (480-24-240)/2 = 132.
			menuTop = 0x18 + (view_.GetGameHeight() - 0x18 - menuItemCount * menuItemHeight) / 2;
			int menuIndex = 0;
			// One row per main menu entry; the row for k 3 (assistants) only with the special room.
			for (int k = 0; k < 6; k++)
			{
				if (k == 3 && !hasSpecialRoom)
				{
					continue;
				}
				// The sprite row comes from k while the screen row and touch id use menuIndex, so
				// rows close up when k 3 is skipped and, without the special room, touch index 3
				// maps to k 4.
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0x70), 0, menuTop + menuItemHeight * menuIndex, 0, 40 * k, 30, 0x28);
				AddTouchListEx(10, 0, menuTop + menuItemHeight * menuIndex, 32, 0x28, 131072 | menuIndex, bririlin.unity.surface.TouchOption.Create(4).Margin(0, 0, 0, 0));
				menuIndex++;
			}
			if (0 < ap_.player.stateList[13])
			{
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0xa0), 0, menuTop + 80 + 26);
				// Shows the count in stateList[13] as a badge beside the menu.
				main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), ap_.player.stateList[13] + string.Empty, 17, menuTop + 80 + 26 + 1, 1, 137, 7, 9, 0, 1);
			}
			GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
			g.SetOrigin(originX, originY);
			if (ap_.player.requestIndex_ != -2147483648 && (ap_.player.requestState_[ap_.player.requestIndex_] == 1 || ap_.player.requestState_[ap_.player.requestIndex_] == 2))
			{
				int offsetX = 0;
				if (0 < ap_.subEvent.Size())
				{
					EventWindow topWindow = (EventWindow)ap_.subEvent.ElementAt(0);
					if (topWindow.GetWindowType() == 4)
					{
						offsetX = 0;
					}
				}
				Publisher publisher = ap_.publishData_[ap_.player.myRoad_][ap_.player.requestIndex_];
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), 0 + offsetX, 0x18, 0x3b, 0x72, 0x45, 0x11);
				// Label slice width is 30 in English and 28 otherwise; the source row is 0, or 16
				// when createType_ is 3.
				int labelWidth = (!bririlin.unity.util.Language.English()) ? 28 : 30;
				if (ap_.player.createType_ != 3)
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0x62), 2 + offsetX, 0x18, 0, 0, labelWidth, 16);
				}
				else
				{
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0x62), 2 + offsetX, 0x18, 0, 16, labelWidth, 16);
				}
				// Counts hours until 20:00: hour 15 gives 20-15 = 5, hour 22 gives 24-22+20 = 22;
				// otherwise the deadline_ value itself is shown with the label slice at row 32.
				if ((publisher.deadLine_ == 1 && ap_.player.stateList[5] > 20) || publisher.deadLine_ == 0)
				{
					if (bririlin.unity.util.Language.English())
					{
						offsetX += 10;
					}
					int hoursLeft = (ap_.player.stateList[5] <= 20) ? (20 - ap_.player.stateList[5]) : (0x18 - ap_.player.stateList[5] + 20);
					main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + hoursLeft, 45 + offsetX, 26, 1, 106, 8, 12, 0, 4);
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0xa4), 46 + offsetX, 26);
				}
				else
				{
					if (bririlin.unity.util.Language.English())
					{
						offsetX += 6;
					}
					main.AppData.DrawNumImage(g, ap_.commonImg.GetImg(1), string.Empty + publisher.deadLine_, 45 + offsetX, 26, 1, 106, 8, 12, 0, 4);
					GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(0x62), 42 + offsetX, 25, 0, 32, labelWidth, 16);
				}
			}
			bool hasPendingComic = false;
			for (int l = 0; l < ap_.comicList_.Size(); l++)
			{
				Comic comic = (Comic)ap_.comicList_.ElementAt(l);
				// States 2, 19 and 9 count as pending; the banner is shown only when no sub-event
				// is open.
				if (comic.comicState_ == 2 || comic.comicState_ == 0x13 || comic.comicState_ == 9)
				{
					hasPendingComic = true;
				}
			}
			if (ap_.subEvent.Size() <= 0 && hasPendingComic)
			{
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(14), 0, 0x18, 0x3b, 0xb3, 0x45, 0x12);
			}
			if (0 <= autoSaveCount_)
			{
				// The save icon shows while the counter is non-negative and loses one per frame,
				// so a start value n shows it for n+1 frames.
				autoSaveCount_--;
				GraphicsEx.DrawImageEx(g, ap_.commonImg.GetImg(159), 0, 0x18);
			}
			// Windows are drawn in field coordinates; the top sub-event is drawn last so it sits
			// above the popup and the work window.
			g.SetOrigin(fieldX, fieldY);
			_drawRescueCar(g);
			if (0 < ap_.popUpMessasge.Size() && ap_.subEvent.Size() <= 0)
			{
				EventWindow popUpWindow = (EventWindow)ap_.popUpMessasge.ElementAt(0);
				popUpWindow.Draw(g);
			}
			if (ap_.workWindow_ != null && ap_.workWindow_.GetWindowType() == 0x2c)
			{
				ap_.workWindow_.Draw(g);
			}
			else if (ap_.workWindow_ != null && ap_.workWindow_.GetWindowType() == 0x1f && ap_.player.actionState[3] != 0 && ap_.subEvent.Size() <= 0)
			{
				ap_.workWindow_.Draw(g);
			}
			if (0 < ap_.subEvent.Size())
			{
				EventWindow subWindow = (EventWindow)ap_.subEvent.ElementAt(0);
				subWindow.Draw(g);
			}
			g.SetOrigin(originX, originY);
			if (ap_.workWindow_ == null && ap_.subEvent.Size() == 0)
			{
				AttachTouchList(g);
			}
			ResetTouchList();
		}

		private bool DynamicRender(bririlin.unity.ui.Graphics g, Offscreen offscreen)
		{
			bool result = false;
			// Clears to fully transparent before redrawing, so the sky drawn beneath shows through
			// empty areas.
			offscreen.Clear(bririlin.unity.ui.Graphics.GetColorOfRGB(0xff, 0xff, 0xff, 0));

			int x = (view_.GetGameWidth() - 240) / 2;
			int y = (view_.GetGameHeight() - 240) / 2;
			g.SetOrigin(x, y);
			// Passes draw_ as the frame count; the method reports success whenever _draw returns.
			_draw(g, draw_);
			result = true;
			g.SetOrigin(0, 0);
			return result;
		}

		public void _draw(bririlin.unity.ui.Graphics g, int frameCount)
		{
			bool isWorkEvent = false;
			if (0 < ap_.subEvent.Size())
			{
				EventWindow eventWindow = (EventWindow)ap_.subEvent.ElementAt(0);
				if (eventWindow.GetWindowType() == 0x2c)
				{
					isWorkEvent = true;
				}
			}
			if (0 < ap_.subEvent.Size())
			{
				EventWindow currentEvent = (EventWindow)ap_.subEvent.ElementAt(0);
				// Reads the top event's refresh flag and clears it on the event, so each request
				// is taken only once.
				refreshFlag_ = currentEvent.refreshBackImgFlag_;
				currentEvent.refreshBackImgFlag_ = false;
			}
			refreshFlag_ = false;
			try
			{
				// Exceptions from DrawField are logged with errLine_ and swallowed, so a failing
				// field draw does not abort the rest of the frame.
				DrawField(g);
			}
			catch (Exception ex)
			{
				bririlin.unity.util.Log.Info("draw field err line=" + errLine_);
				bririlin.unity.util.Log.Info(ex);
			}
			if (debugWalkPointMode)
			{
				// Debug overlay for walk points, drawn after the field in the same origin.
				DrawAdjustWalkPoint(g);
			}
		}
	}
}
