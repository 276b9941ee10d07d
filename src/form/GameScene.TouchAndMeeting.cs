/*
 * Drives the game screen's touch handling, camera and zoom, sales-milestone checks, and two small
 * animated panels: one of readers, one of a meeting. GetTouchValue and SetTouchValue send each
 * touch to the innermost open event window or dialog first, and fall back to the form's own
 * selection value only when none is open. Camera drags, clicks and pinches come in through
 * OnTouchCamera, which converts screen coordinates to game space using ap_.scale_ and updates
 * mainCamera_ and mainCurPos_ in 4096 fixed-point units. Each panel keeps a list of per-figure
 * int[8] records; the Init method fills the list, the Pro method advances it once per tick, and
 * the Draw method renders it.
 */
using java.util;

using bririlin.unity;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;

using main;
using resource;
using mySystem.ui;


namespace form {

	/// <summary>
	/// ゲーム画面。
	/// </summary>
	public partial class GameScene : MyFormBase {

		/// <summary>
		/// コミックの売上部数のキリの良い数字を超えたかどうかチェックする。
		/// </summary>
		/// <param name="com">連載しているコミック</param>
		/// <returns>超えた場合`true`を返す。</returns>
		public bool CheckComicAchieve(Comic com) {
			// -1 means no baseline yet, so the first call only records the current total and never
			// reports a milestone.
			if (oldComicSaleAllNum_ == -1) {
				oldComicSaleAllNum_ = com.comicSaleAllNum_;
				return false;
			}
			if (oldComicSaleAllNum_ == com.comicSaleAllNum_) {
				return false;
			}
			
			// Up to ten million, milestones come from comicSaleAchieveList_; above that, every
			// multiple of ten million counts.
			int num = 10000000;
			bool f = false;
			if (oldComicSaleAllNum_ <= num) {
				// The loop stops at the first entry above the new total, so it relies on the list
				// being in ascending order; only the first threshold crossed is reported, even
				// when one jump passes several.
				for (int i = 0; i < comicSaleAchieveList_.Length; i++) {
					if (com.comicSaleAllNum_ < comicSaleAchieveList_[i]) {
						break;
					}
					if (comicSaleAchieveList_[i] > oldComicSaleAllNum_ && comicSaleAchieveList_[i] <= com.comicSaleAllNum_) {
						comicSaleAchieveValue_ = comicSaleAchieveList_[i];
						// Stores the milestone value and starts the achievement counter at 20.
						comicSaleAchieveCount_ = 20;
						f = true;
						break;
					}
				}
			} else {
				// Next multiple of ten million strictly above the old total: for example, old
				// 23,000,000 gives 23,000,000 + 7,000,000 = 30,000,000, and old 30,000,000 gives
				// 40,000,000.
				long t = oldComicSaleAllNum_ + (num - oldComicSaleAllNum_ % num);
				if (t > oldComicSaleAllNum_ && t <= com.comicSaleAllNum_) {
					comicSaleAchieveValue_ = t;
					comicSaleAchieveCount_ = 20;
					f = true;
				}
			}
			
			// The baseline always moves to the new total, so a milestone is reported once, on the
			// call that crosses it.
			oldComicSaleAllNum_ = com.comicSaleAllNum_;
			return f;
		}

		//////////////////////////////////////////////////////
		// アプリケーション

		public override int GetTouchValue(int type, int index) {
			// Priority order: the first sub-event's deepest nested dialog, then its scroll window,
			// then its ranking view, then the event itself; after that, the work window's dialog
			// or the work window.
			if (ap_.subEvent.Size() > 0) {
				EventWindow e = (EventWindow)ap_.subEvent.FirstElement();
				if (e.dialog_ != null) {
					EventWindow ew = e.dialog_;
					while (true) {
						if (ew.dialog_ == null) {
							return ew.GetTouchValue(type, index);
						}
						ew = ew.dialog_;
					}
				}
				if (e.seEvent_ != null && e.seEvent_.scrWindow_.Size() > 0) {
					return ((EventWindow)e.seEvent_.scrWindow_.FirstElement()).GetTouchValue(type, index);
				}
				if (e.netRank_ != null) {
					return e.netRank_.GetTouchValue(type, index);
				}
				return e.GetTouchValue(type, index);
			}
			if (ap_.workWindow_ != null) {
				EventWindow w = ap_.workWindow_;
				if (w.dialog_ != null) {
					return w.dialog_.GetTouchValue(type, index);
				}
				return w.GetTouchValue(type, index);
			}
			// Only the high 16 bits select the value kind; the masked type is also what the base
			// class receives.
			type = (int)(type & 0xFFFF0000L);
			switch (type) {
			case 0x00020000:
				return touchSelectValue_;
			}
			return base.GetTouchValue(type, index);
		}

		public override bool ProcessBackKey() {
			// While any event or work window is open, the back key is consumed here and the base
			// handling is skipped.
			if (ap_.subEvent.Size() > 0 || ap_.workWindow_ != null) {
				return true;
			}
			return base.ProcessBackKey();
		}

		public override void SetTouchValue(int type, int value) {
			// Touches that arrive while another form is current are dropped.
			if (AppData.FORMID_GAME != FormManager.GetInstance().GetCurrentForm().GetId()) {
				return;
			}
			if (ap_.subEvent.Size() > 0) {
				EventWindow e = (EventWindow)ap_.subEvent.FirstElement();
				if (e.dialog_ != null) {
					EventWindow ew = e.dialog_;
					while (true) {
						if (ew.dialog_ == null) {
							ew.SetTouchValue(type, value);
							break;
						}
						ew = ew.dialog_;
					}
				} else if (e.seEvent_ != null && e.seEvent_.scrWindow_.Size() > 0) {
					((EventWindow)e.seEvent_.scrWindow_.FirstElement()).SetTouchValue(type, value);
				} else if (e.netRank_ != null) {
					e.netRank_.SetTouchValue(type, value);
				} else {
					e.SetTouchValue(type, value);
				}
				return;
			}
			if (ap_.workWindow_ != null) {
				EventWindow w = ap_.workWindow_;
				if (w.dialog_ != null) {
					w.dialog_.SetTouchValue(type, value);
				} else {
					w.SetTouchValue(type, value);
				}
				return;
			}
			type = (int)(type & 0xFFFF0000L);
			switch (type) {
			case 0x00020000:
				touchSelectValue_ = value;
				break;
			default:
				base.SetTouchValue(type, value);
				break;
			}
		}

		/// <summary>
		/// Every touch event is reported as handled, but only component 17 reaches the camera
		/// logic.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e) {
			if (e.component.id == 17) {
				OnTouchCamera(e.type, e.component.value, e);
				return true;
			}
			return true;
		}
		public void OnTouchCamera(int type, int v, TouchEvent e) {
			// Screen deltas are divided by the percent scale to get game pixels: for example, at
			// scale 150 a 30 px drag becomes 20.
			float dx = e.dx * 100 / ap_.scale_;
			float dy = e.dy * 100 / ap_.scale_;
			switch (type) {
			case 0:		//ドラッグ開始
				touchDragCamera_ = true;
				break;
			case 8:		// ドラッグ
				if (touchDragCamera_) {
					// Multi-touch moves are left to the pinch case so that zooming does not also
					// pan.
					if (UnityEngine.Input.touchCount >= 2) {
						break;
					}
					int[] camera = GraphicsEx.GetCamera();
					ap_.mainCamera_.x -= (int)(camera[0] + dx * 4096f);
					ap_.mainCamera_.y -= (int)(camera[1] + dy * 4096f);
					
					// The camera is read back after SetCameraDrag so that mainCamera_ matches
					// whatever position GraphicsEx settled on.
					GraphicsEx.SetCameraDrag(ap_.mainCamera_.x, ap_.mainCamera_.y);
					int[] camera2 = GraphicsEx.GetCamera();
					ap_.mainCamera_.x = camera2[0];
					ap_.mainCamera_.y = camera2[1];
					// Set to 999 during drags and to 0 on click.
					cursorInvisibleCount_ = 999;
				}
				break;
			case 5:		// クリック
				// Offsets of a 240 px wide and 240 px high area centred in the game view: for
				// example, a width of 400 gives sx = 80.
				int sx = (view_.GetGameWidth() - 240) / 2;
				int sy = (view_.GetGameHeight() - 240) / 2;
				int[] cam = GraphicsEx.GetCamera();
				float x = e.x * 100 / ap_.scale_;
				float y = e.y * 100 / ap_.scale_;
				
				ap_.mainCurPos_.x = (int)(x - sx + cam[0]) * 4096;
				ap_.mainCurPos_.y = ((int)y - sy + cam[1]) * 4096;
				cursorInvisibleCount_ = 0;
				CursorPro();

				forcusCameraFlag_ = false;

				// With an object under the cursor, the click is replayed as a key click; otherwise
				// the human lock and camera mode are cleared.
				if (selectObject_ != null) {
					Canvas.GetInstance().KeyClick(1048576);
				} else {
					tmpId_ = -1;
					ap_.curLockHumanIndex_ = int.MinValue;
					ap_.cameraMode_ = 0;
				}
				break;
			case 1:		//ドラッグ終
				touchDragCamera_ = false;
				break;
			case 12:	// ピンチ
				// The accumulated pinch may overshoot the maximum by PINCH_SACLE_PADDING, but
				// SetScale still clamps the applied scale to 100–150.
				pinchScaleValue_ = AppData.Clamp(pinchScaleValue_ + e.pinch, GetScaleMin(), GetScaleMax() + GameScene.PINCH_SACLE_PADDING);
				int v2 = pinchScaleValue_;
				SetScale(v2);
				touchDragCamera_ = false;
				break;
			}
		}
		
		private void SetScale(int scale) {
			if (scale < GetScaleMin()) {
				scale = GetScaleMin();
			}
			if (scale > GetScaleMax()) {
				scale = GetScaleMax();
			}
			if (scale == ap_.scale_) {
				return;
			}
			// The visible size in game pixels is the screen size × 100 / scale: for example, a
			// width of 480 shows 480 px at scale 100 and 320 px at scale 150.
			int oldw = (int)(view_.GetGameWidth() * (100.0f / ap_.scale_));
			int oldh = (int)(view_.GetGameHeight() * (100.0f / ap_.scale_));
			ap_.scale_ = scale;
			int newW = (int)(view_.GetGameWidth() * (100.0f / ap_.scale_));
			int newh = (int)(view_.GetGameHeight() * (100.0f / ap_.scale_));
			// Half the change in visible size shifts the camera so that the zoom stays centred;
			// for the 480 → 320 example, tmpw = -80.
			int tmpw = (newW - oldw) / 2;
			int tmph = (newh - oldh) / 2;
			int[] camera = GraphicsEx.GetCamera();
			ap_.mainCamera_.x -= camera[0] + tmpw * 4096;
			ap_.mainCamera_.y -= camera[1] + tmph * 4096;
			GraphicsEx.SetCameraDrag(ap_.mainCamera_.x, ap_.mainCamera_.y);
			int[] camera2 = GraphicsEx.GetCamera();
			ap_.mainCamera_.x = camera2[0];
			ap_.mainCamera_.y = camera2[1];
		}
		
		/// <summary>
		/// The scale is a percentage, and GetScaleMax caps it at 150.
		/// </summary>
		private int GetScaleMin() {
			return 100;
		}
		
		private int GetScaleMax() {
			return 150;
		}
		
		
		//////////////////////////////////////////////////////

		public override int GetHashCode() { return base.GetHashCode (); }







		/// <summary>
		/// Layout of each int[8] record: [0] character 0–3, [2] sprite column 0–2, [3] animation
		/// timer, [6] comment index or -1 for none, [7] comment age. ofs rotates the characters, so
		/// ofs 1 gives 1, 2, 3, 0.
		/// </summary>
		private void InitReader(int ofs) {
			this.readerData.Clear();
			int cnt = ofs;
			for (int i=0; i<4; i++) {
				int[] d = new int[8];
				d[0] = (i + cnt) % 4;		//character
				d[1] = AppData.Random(4);
				d[2] = AppData.Random(3);
				d[3] = AppData.Random(20);	// timer
				d[4] = 0;
				d[5] = AppData.Random(2) != 0 ? 120 : -15;
				d[6] = -1;
				d[7] = 0;
				this.readerData.Add(d);
			}
		}
		
		private void ProReader() {
			bool comment = false;
			for (int i=0; i<this.readerData.Size(); i++) {
				int[] d = this.readerData.ElementAt(i);
				d[3]++;
				// The threshold is re-rolled on every tick, so a pose lasts between 21 and 40
				// ticks.
				if (d[3] > AppData.Random(20) + 20) {
					d[2] = AppData.Random(3);
					d[3] = 0;
				}
				if (d[6] != -1) {
					comment = true;
					d[7]++;
					// A comment stays up for 21 ticks: [7] goes 1…21, and it is cleared when it
					// passes 20.
					if (d[7] > 20) {
						d[6] = -1;
						d[7] = 0;
					}
				}
			}
			// At most one comment is shown at a time; when none is active, each tick has a
			// 1-in-100 chance of giving a random reader a random comment.
			if (!comment && AppData.Random(100) == 0) {
				int[] d2 = this.readerData.ElementAt(AppData.Random(this.readerData.Size()));
				d2[6] = AppData.Random(this.commentList.Length);
			}
		}
		
		private void DrawReader(Graphics g, int mode) {
			int bx = view_.GetGameWidth() - 105;
			int by = 134;
			// Mode -1 puts the panel at y 170, mode 1 at 117, and any other mode at 134.
			if (mode == -1) {
				by = 170;
			}
			if (mode == 1) {
				by = 117;
			}
			Comic c = null;
			// Create types 2 and 3 measure the serialised comic; other types measure the most
			// recent comic in comicList_.
			if (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3) {
				c = this.ap_.GetComic(this.ap_.player.serialIndex_);
			} else {
				c = (Comic)this.ap_.comicList_.LastElement();
			}
			if (c != null) {
				int wmax = 190;
				int hmax = wmax / 2;
				int period = c.createEndPeriod_;
				int total = 0;
				int height = 0;
				// Reproduces a bar height: up to period 1000 it scales to at most 95 (for example,
				// 500 gives 47); beyond that, 95 plus a share of the next 7000 (for example, 2400
				// gives 95 + 19 = 114).
				if (period <= 1000) {
					total = period * 100 / 1000;
					height = hmax * total / 100;
				} else {
					height = hmax;
					period -= 1000;
					total = period * 100 / 7000;
					total = hmax * total / 100;
					height += total;
				}
				// Only heights over 96 raise the panel by 13 px, which needs a period above 1000.
				if (height > 48 + 48) {
					by -= 13;
				}
			}
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(179), bx, by);
			GraphicsEx.SetClipEx(g, bx + 1, by + 1, 103, 68);
			for (int i=0; i<this.readerData.Size(); i++) {
				int[] d = this.readerData.ElementAt(i);
				Image img = null;
				if (d[0] == 0) {
					img = this.ap_.commonImg.GetImg(183);
				}
				if (d[0] == 1) {
					img = this.ap_.commonImg.GetImg(180);
				}
				if (d[0] == 2) {
					img = this.ap_.commonImg.GetImg(181);
				}
				if (d[0] == 3) {
					img = this.ap_.commonImg.GetImg(182);
				}
				int dx = d[2];
				int speed = d[3];
				int x = bx + 16 + 18 * i;
				// The sprite column comes from the pose in [2], and the row alternates every 10
				// timer ticks.
				GraphicsEx.DrawImageEx(g, img, x, by + 30, dx * 20, (speed / 10 % 2) * 20, 20, 20);
				if (d[6] != -1) {
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), x - 35 + 10, by + 24 - 19, 2, 130, 72, 18);
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), x - 35 + 32 + 10, by + 24 - 19 + 16, 74, 130, 5, 5);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					// The bubble text uses a font 3 smaller, and the default size is restored
					// afterwards.
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 3);
					GraphicsEx.DrawStringEx(g, this.commentList[d[6]], x - 35 + 10 + 37, by + 24 - 19 + 12, 2);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				}
			}
			GraphicsEx.ClearClipEx(g);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
			GraphicsEx.DrawStringEx(g, MyFormBase.LT("読書中"), bx + 52, by + 67, 2);
		}

		private void InitMeeting(int ofs) {
			this.meetingData.Clear();
			int cnt = ofs;
			for (int i=0; i<4; i++) {
				int[] d = new int[8];
				// Even slots add ofs and odd slots subtract it, so ofs 1 swaps neighbours into 1,
				// 0, 3, 2; here [0] is used as a sprite column rather than a character image.
				d[0] = i + ((i % 2 != 0) ? (-cnt) : cnt);
				d[1] = AppData.Random(4);
				d[2] = AppData.Random(3);
				d[3] = AppData.Random(20);	// timer
				d[4] = 0;
				d[5] = AppData.Random(2) != 0 ? 120 : -15;
				d[6] = -1;
				d[7] = 0;
				this.meetingData.Add(d);
			}
		}
		
		private void ProMeeting() {
			bool comment = false;
			for (int i=0; i<this.meetingData.Size(); i++) {
				int[] d = this.meetingData.ElementAt(i);
				d[3]++;
				if (d[3] > AppData.Random(20) + 20) {
					d[2] = AppData.Random(3);
					d[3] = 0;
				}
				if (d[6] != -1) {
					comment = true;
					d[7]++;
					if (d[7] > 20) {
						d[6] = -1;
						d[7] = 0;
					}
				}
			}
			// Same single-comment rule as the readers, but it draws from commentList2.
			if (!comment && AppData.Random(100) == 0) {
				int[] d2 = this.meetingData.ElementAt(AppData.Random(this.meetingData.Size()));
				d2[6] = AppData.Random(this.commentList2.Length);
			}
		}
		
		private void DrawMeeting(Graphics g, int mode) {
			int bx = view_.GetGameWidth() - 105;
			int by = 134;
			if (mode == -1) {
				by = 170;
			}
			if (mode == 1) {
				by = 117;
			}
			Comic c = null;
			if (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3) {
				c = this.ap_.GetComic(this.ap_.player.serialIndex_);
			} else {
				c = (Comic)this.ap_.comicList_.LastElement();
			}
			if (c != null) {
				int wmax = 190;
				int hmax = wmax / 2;
				int period = c.createEndPeriod_;
				int total = 0;
				int height = 0;
				if (period <= 1000) {
					total = period * 100 / 1000;
					height = hmax * total / 100;
				} else {
					height = hmax;
					period -= 1000;
					total = period * 100 / 7000;
					total = hmax * total / 100;
					height += total;
				}
				if (height > 48 + 48) {
					by -= 13;
				}
			}
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(184), bx, by);
			GraphicsEx.SetClipEx(g, bx + 1, by + 1, 103, 68);
			for (int i=0; i<this.meetingData.Size(); i++) {
				int[] d = this.meetingData.ElementAt(i);
				int dx = d[0];
				int dy = d[2];
				int timer = d[3];
				int x = bx + 12 + 20 * i;
				// Each figure is clipped to the top 46 px of the panel inside the outer clip, and
				// the clip is popped again after each figure.
				g.ClipRect(bx + GraphicsEx.GetOffSetPosX(), by + GraphicsEx.GetOffSetPosY(), 105, 46, true);
				// Figures are 20×26 cells and bob down 1 px every 10 timer ticks.
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(185), x, by + 20 + timer / 10 % 2, dx * 20, dy * 26, 20, 26);
				g.PopClip();

				if (d[6] != -1) {
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), x - 35 + 10, by + 20 - 19, 2, 130, 72, 18);
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), x - 35 + 32 + 10, by + 20 - 19 + 16, 74, 130, 5, 5);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 3);
					GraphicsEx.DrawStringEx(g, this.commentList2[d[6]], x - 35 + 10 + 37, by + 20 - 19 + 12, 2);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				}
			}
			g.ClearClip();
			g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
			GraphicsEx.DrawStringEx(g, MyFormBase.LT("掲載会議中"), bx + 52, by + 67, 2);
		}
	}
}
