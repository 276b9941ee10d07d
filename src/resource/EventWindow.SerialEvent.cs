/*
 * Builds and runs several kinds of EventWindow: newly found items, serial events, fan letters,
 * found assistant candidates, an award ceremony and a money ranking. Each kind has a static Create
 * method that fills its own fields and picks a starting winExeNum_, a Pro method called once per
 * frame that moves winExeNum_ through a small state machine and returns true when the window is
 * done, and a Draw method that renders the current state. Serial and fan letter windows drain
 * their event's scrWindow_ queue from the front, one child window per call, removing a child only
 * once its Process returns true. The new find window passes its assistant and company lists on
 * through ap_.subEvent when it closes.
 */
using mySystem.lib.counter;
using mySystem.lib.graphics;
using mySystem.ui;
using java.lang;
using java.util;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using objects;
using script;
using Object = System.Object;
using String = System.String;
using surface;
using system;

namespace resource
{
	public partial class EventWindow
	{
		//新発見関連のウィンドウを生成する
		public static EventWindow CreateNewFind(int after, Vector v)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_NEW_FIND, after, 1);
			eventWindow.newFindList_ = new Vector();
			var scriptResults = new Vector();
			// Each element is an int[] whose first value indexes finadata_; negative entries are
			// skipped, and every remaining one runs its script and adds its result Vector to
			// scriptResults.
			for (var i = 0; i < v.Size(); i++)
			{
				var entry = (int[]) v.ElementAt(i);
				if (0 <= entry[0])
				{
					scriptResults.AddElement(eventWindow.ap_.finadata_[entry[0]].ExeScript());
				}
			}
			eventWindow.newFindAssi_ = new Vector();
			eventWindow.newFindCompany_ = new Vector();
			// Script results are split three ways by item[0]: 9 goes to the assistant list and 5
			// to the company list, keeping only item[1] as a one-value array, and every other item
			// goes into the display list whole.
			for (var j = 0; j < scriptResults.Size(); j++)
			{
				var results = (Vector) scriptResults.ElementAt(j);
				for (var k = 0; k < results.Size(); k++)
				{
					var item = (int[]) results.ElementAt(k);
					if (item[0] == 9)
					{
						eventWindow.newFindAssi_.AddElement(new int[]
						{
							item[1]
						});
					}
					else if (item[0] == 5)
					{
						eventWindow.newFindCompany_.AddElement(new int[]
						{
							item[1]
						});
					}
					else
					{
						// Inserting at the front reverses the order, and DrawNewFind and
						// ProNewFind read and remove from the end, so items come out in the order
						// the scripts produced them.
						eventWindow.newFindList_.InsertElementAt(item, 0);
					}
				}
			}
			// With nothing to show, state 0 makes ProNewFind skip the animation and DrawNewFind
			// draw nothing.
			if (eventWindow.newFindList_.Size() <= 0)
			{
				eventWindow.winExeNum_ = 0;
			}
			else
			{
				eventWindow.winExeNum_ = 1;
			}
			return eventWindow;
		}

		//新発見関連の処理をする
		bool ProNewFind()
		{
			// State 0 finishes right away but still queues the assistant and company windows, so
			// those finds are not lost when there is no list to show.
			if (this.winExeNum_ == 0)
			{
				if (0 < this.newFindAssi_.Size())
				{
					this.ap_.subEvent.AddElement(EventWindow.CreateFindAssi(-1, this.newFindAssi_));
				}
				if (0 < this.newFindCompany_.Size())
				{
					this.ap_.subEvent.AddElement(EventWindow.CreateFindCompany(-1, this.newFindCompany_));
				}
				return true;
			}
			if (this.winExeNum_ == 1)
			{
				this.gc_.SetSoftLabel(String.Empty, String.Empty, null, null);
				// The sound plays each time the count is at 0, which happens on the first page and
				// again on every later page, because the count is reset below.
				if (this.newFindAnimCount_ == 0)
				{
					this.ap_.sndMana_.PlaySe(7);
				}
				// The count is the height of the clip in DrawNewFind, so the list is revealed from
				// the top down; going up by 4 from 0, it passes 87 on the 22nd call (88) and is
				// held at 87.
				this.newFindAnimCount_ += 4;
				if (87 <= this.newFindAnimCount_)
				{
					this.newFindAnimCount_ = 87;
					this.gc_.SetSoftLabel(String.Empty, "戻る", null, null);
					// Input is read only once the reveal is complete, so a key press during the
					// animation is ignored.
					if (CanvasEx.GetKeyD(this.gc_, 1048576) || CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						// One page holds four items, the same four DrawNewFind shows, so up to
						// four are dropped from the end; on the last page fewer remain and the
						// Size check stops early.
						for (var i = 0; i < 4; i++)
						{
							if (0 < this.newFindList_.Size())
							{
								this.newFindList_.RemoveElementAt(this.newFindList_.Size() - 1);
							}
						}
						if (0 < this.newFindList_.Size())
						{
							// Resetting the count starts the reveal and the sound again for the
							// next page.
							this.newFindAnimCount_ = 0;
						}
						else
						{
							if (0 < this.newFindAssi_.Size())
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateFindAssi(-1, this.newFindAssi_));
							}
							if (0 < this.newFindCompany_.Size())
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateFindCompany(-1, this.newFindCompany_));
							}
							return true;
						}
					}
				}
			}
			return false;
		}


		///新発見関連のDraw
		void DrawNewFind(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				return;
			}
			var winW = EventWindow.DISP_DIALOG_WITDH;
			var winH = EventWindow.DISP_DIALOG_HEIGHT;
			AppData.DrawWindow(g, 0, BririlinText.LT("新発見"), winW, winH, 1, null, true, false);
			this.blinkCount_.BlinkCount();
			// The clip height follows newFindAnimCount_, so the rows and the message below grow
			// into view as ProNewFind counts up to 87.
			GraphicsEx.SetClipEx(g, 43, 29, 152, this.newFindAnimCount_);
			var row = 0;
			var offSetPos = GraphicsEx.GetOffSetPos();
			for (var i = 0; i < 4; i++)
			{
				if (i < this.newFindList_.Size())
				{
					// Reading from Size() - 1 - i shows the four items at the end of the list,
					// which are the ones ProNewFind removes next.
					var item = (int[]) this.newFindList_.ElementAt(this.newFindList_.Size() - 1 - i);
					var name = String.Empty;
					// item[0] picks which table item[1] indexes for the name; the publish and
					// setting tables are also indexed by the player's myRoad_.
					if (item[0] == 3)
					{
						name = this.ap_.problemData_[item[1]].name;
					}
					if (item[0] == 4)
					{
						name = this.ap_.planData_[item[1]].name;
					}
					if (item[0] == 5)
					{
						name = this.ap_.publishData_[this.ap_.player.myRoad_][item[1]].name;
					}
					if (item[0] == 6)
					{
						name = this.ap_.comSetting_[this.ap_.player.myRoad_].settingName[item[1]];
					}
					if (item[0] == 7)
					{
						name = this.ap_.comTheme_[item[1]].name;
					}
					if (item[0] == 8)
					{
						name = this.ap_.comStage_[item[1]].name;
					}
					if (item[0] == 9)
					{
						name = this.ap_.assiData_[item[1]].name;
					}
					if (item[0] == 10)
					{
						name = this.ap_.goOutData_[item[1]].name_;
					}
					// Fewer than four rows are shifted down to sit near the middle of the window;
					// with 2 rows the shift is winH / 2 - 24 - 20 + 2, that is winH / 2 - 42. The
					// offset saved before the loop is restored at the end of each row, so the
					// shift does not add up.
					if (this.newFindList_.Size() < 4)
					{
						var offsetY = winH / 2 - this.newFindList_.Size() * 12 - 12 - 6 - 2 + this.newFindList_.Size() * 1;
						GraphicsEx.AddOffSet(0, offsetY);
					}
					g.SetColor(26, 121, 236);

					var label = String.Empty;
					// For type 3 the label depends on the problem's attribute, 1 giving one text
					// and anything else the other; other types take their label from
					// commnadListStr by type number.
					if (item[0] == 3)
					{
						var result = this.ap_.problemData_[item[1]].attribute == 1
							? BririlinText.LT("買い物")
							: BririlinText.LT("修行");
						label = result;
					}
					else
					{
						label = FindData.commnadListStr[item[0]];
					}
					// Label, name and closing bracket are drawn one after another on one line,
					// each x found from the measured widths before it with gaps of 5; rows are 16
					// pixels apart from y 33.
					GraphicsEx.DrawStringEx(g, BririlinText.LT("<0>「", label), 49, 33 + row * 16, 1);
					var font = g.GetFont(null);
					var stringWidth = font.StringWidth(BririlinText.LT("<0>「", label));
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.DrawStringEx(g, name, 49 + stringWidth + 5, 33 + row * 16, 1);
					var nameFont = g.GetFont(null);
					var nameWidth = nameFont.StringWidth(name);
					g.SetColor(26, 121, 236);
					GraphicsEx.DrawStringEx(g, BririlinText.LT("」"), 49 + stringWidth + nameWidth + 5 + 5, 33 + row * 16,
						1);
					row++;
					GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
				}
			}
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawStringEx(g, BririlinText.LT("を新しく発見しました"), 55, 110, 1);
			if (this.blinkCount_.GetFlag())
			{
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(1), 186, 109, 86, 21, 7, 5);
			}
			// The first clip is cleared and a small new one is set so that only part of the player
			// figure is drawn at the lower left.
			GraphicsEx.ClearClipEx(g);
			GraphicsEx.SetClipEx(g, 12, 86, 26, 29);
			Human.DrawHuman(g, 0, this.ap_.player.headID_, this.ap_.player.bodyID_, 12, 104);
			GraphicsEx.ClearClipEx(g);
			if (this.blinkCount_.GetFlag())
			{
				DrawMark(g, 19, 76, 3);
			}
			// Signature of the other Draw methods here that end the same way: one touch entry of
			// type 2 with zero bounds and no callback.
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		//シリアルイベント関連のウィンドウを生成する
		public static EventWindow CreateSerialEvent(int after, SerialEvent ev, Comic com, Publisher pub)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_SERIAL_EVENT, after, 1);
			eventWindow.seEvent_ = ev;
			eventWindow.seCom_ = com;
			eventWindow.sePub_ = pub;
			// TermAnalysis decides from the evasion term script whether the evasion branch
			// applies. If it does and windows are already queued, state 0 runs them first; with
			// none queued the evasion moves run at once in state 1; if not, state 2 runs the
			// normal moves.
			if (SerialEvent.TermAnalysis(ev.scrWindow_, ev.evasionTermScr_, ev.evasionRepParam_, com, pub))
			{
				eventWindow.evasionFlag_ = true;
				if (0 < ev.scrWindow_.Size())
				{
					eventWindow.winExeNum_ = 0;
				}
				else
				{
					eventWindow.winExeNum_ = 1;
				}
			}
			else
			{
				eventWindow.winExeNum_ = 2;
			}
			return eventWindow;
		}


		//シリアルイベント関連の処理をする
		bool ProSerialEvent()
		{
			// State 0 runs the queued windows in order. A type 3 child is a choice dialog, and its
			// answer replaces the evasion decision: a push state of 0 clears evasionFlag_ and any
			// other value sets it, so the last such dialog decides.
			if (this.winExeNum_ == 0)
			{
				if (0 < this.seEvent_.scrWindow_.Size())
				{
					var eventWindow = (EventWindow) this.seEvent_.scrWindow_.ElementAt(0);
					if (eventWindow.Process())
					{
						if (eventWindow.GetWindowType() == 3)
						{
							if (eventWindow.dialogPushState == 0)
							{
								this.evasionFlag_ = false;
							}
							else
							{
								this.evasionFlag_ = true;
							}
						}
						// The refresh flag is set whenever a child window closes so the background
						// image is redrawn without it.
						this.refreshBackImgFlag_ = true;
						this.seEvent_.scrWindow_.RemoveElement(eventWindow);
					}
				}
				else if (this.evasionFlag_)
				{
					this.winExeNum_ = 1;
				}
				else
				{
					this.winExeNum_ = 2;
				}
			}
			else
			{
				if (this.winExeNum_ == 1)
				{
					// State 1 runs the evasion move script with its own parameters and the flag
					// true; the windows it queues into scrWindow_ are then run in state 3.
					SerialEvent.MoveAnalysis(this.seEvent_.scrWindow_, this.seEvent_.evasionMoveScr_,
						this.seEvent_.evasionMoveRepParam_, this.seCom_, this.sePub_, true);
					this.winExeNum_ = 3;
				}
				else
				{
					if (this.winExeNum_ == 2)
					{
						// State 2 runs the normal move script; for events with attribute 0 the
						// comic's flag for this event ID is then set to 0.
						SerialEvent.MoveAnalysis(this.seEvent_.scrWindow_, this.seEvent_.moveScr_,
							this.seEvent_.moveRepParam_, this.seCom_, this.sePub_, false);
						if (this.seEvent_.attribute_ == 0)
						{
							this.seCom_.serialEventFlag_[this.seEvent_.ID_] = 0;
						}
						this.winExeNum_ = 3;
					}
					else
					{
						// State 3 shows the windows the move script queued, and the event ends
						// only when that queue is empty, so a script that queues nothing ends on
						// the next call.
						if (this.winExeNum_ == 3)
						{
							if (0 < this.seEvent_.scrWindow_.Size())
							{
								var nextWindow = (EventWindow) this.seEvent_.scrWindow_.ElementAt(0);
								if (nextWindow.Process())
								{
									this.refreshBackImgFlag_ = true;
									this.seEvent_.scrWindow_.RemoveElement(nextWindow);
								}
							}
							else
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		//シリアルイベント関連のDraw
		void DrawSerialEvent(bririlin.unity.ui.Graphics g)
		{
			// Only states 0 and 3 have a child window to show; states 1 and 2 pass in one call and
			// draw nothing.
			if (this.winExeNum_ == 0 || this.winExeNum_ == 3)
			{
				if (0 < this.seEvent_.scrWindow_.Size())
				{
					var eventWindow = (EventWindow) this.seEvent_.scrWindow_.ElementAt(0);
					eventWindow.Draw(g);
				}
			}
		}

		//ファンレター関連のウィンドウを生成する
		public static EventWindow CreateFanLetterEvent(int after, FanLetterEvent ev, Comic com, Publisher pub)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_FANLETTER_EVENT, after, 1);
			eventWindow.fanletterEvent_ = ev;
			eventWindow.seCom_ = com;
			eventWindow.sePub_ = pub;
			// The window starts in state 1, so the bonus runs on the first call and state 0, which
			// drains queued windows first, is not reached from this factory.
			eventWindow.winExeNum_ = 1;
			return eventWindow;
		}


		//ファンレター関連の処理をする
		bool ProFanLetterEvent()
		{
			if (this.winExeNum_ == 0)
			{
				if (0 < this.fanletterEvent_.scrWindow_.Size())
				{
					var eventWindow = (EventWindow) this.fanletterEvent_.scrWindow_.ElementAt(0);
					if (eventWindow.Process())
					{
						this.refreshBackImgFlag_ = true;
						this.fanletterEvent_.scrWindow_.RemoveElement(eventWindow);
					}
				}
				else
				{
					this.winExeNum_ = 1;
				}
			}
			else
			{
				if (this.winExeNum_ == 1)
				{
					// ExecuteBonus runs once, and state 2 then shows the windows left in the fan
					// letter's scrWindow_, one per call, until it is empty.
					this.fanletterEvent_.ExecuteBonus();
					this.winExeNum_ = 2;
				}
				else
				{
					if (this.winExeNum_ == 2)
					{
						if (0 < this.fanletterEvent_.scrWindow_.Size())
						{
							var nextWindow = (EventWindow) this.fanletterEvent_.scrWindow_.ElementAt(0);
							if (nextWindow.Process())
							{
								this.refreshBackImgFlag_ = true;
								this.fanletterEvent_.scrWindow_.RemoveElement(nextWindow);
							}
						}
						else
						{
							return true;
						}
					}
				}
			}
			return false;
		}


		//ファンレター関連のDraw
		void DrawFanLetterEvent(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0 || this.winExeNum_ == 2)
			{
				if (0 < this.fanletterEvent_.scrWindow_.Size())
				{
					var eventWindow = (EventWindow) this.fanletterEvent_.scrWindow_.ElementAt(0);
					eventWindow.Draw(g);
				}
			}
		}

		//アシスタント発見関連のウィンドウを生成する
		public static EventWindow CreateFindAssi(int after, Vector v)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_FIND_ASSI, after, 1);
			// The talk window tells the player how many candidates were met, using v.Size(); v
			// holds one-value int[] arrays of assistant IDs, as built by CreateNewFind.
			eventWindow.dialog_ = EventWindow.CreateTalkWindow(-1, eventWindow.ap_.player.headID_,
				eventWindow.ap_.player.bodyID_, eventWindow.ap_.player.GetFullName(),
				new[]
				{
					BririlinText.LT("アシスタント候補\n<0>人と知り合いました", v.Size())
				}, "\t");
			eventWindow.findAssiList_ = v;
			return eventWindow;
		}


		//アシスタント発見関連の処理をする
		bool ProFindAssi()
		{
			if (this.winExeNum_ == 0)
			{
				// When the talk closes, the sound plays, the dialog is dropped, and state 1 shows
				// the candidates one by one.
				if (this.dialog_.Process())
				{
					this.ap_.sndMana_.PlaySe(7);
					this.refreshBackImgFlag_ = true;
					this.winExeNum_ = 1;
					this.dialog_ = null;
				}
			}
			else
			{
				if (this.winExeNum_ == 1)
				{
					// The focus moves through the candidate list, and DrawFindAssi uses it as the
					// index of the page to show.
					this.winFocus_[0] = FocusPro(this.winFocus_[0], this.findAssiList_.Size(), 1);
					this.gc_.SetSoftLabel(String.Empty, BririlinText.LT("戻る"), null, null);
					if (CanvasEx.GetKeyD(this.gc_, 1048576) || CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						var hasAssiRoom = false;
						// Every room is checked; if none has attribute 4 and event 43 may run,
						// that event starts as the window closes.
						for (var i = 0; i < this.ap_.room_.Length; i++)
						{
							for (var j = 0; j < this.ap_.room_[i].Length; j++)
							{
								if (this.ap_.room_[i][j].attribute_ == 4)
								{
									hasAssiRoom = true;
								}
							}
						}
						if (!hasAssiRoom && this.ap_.CheckExeEvent(43))
						{
							this.ap_.ExeFixedEvent(43);
						}
						return true;
					}
				}
			}
			return false;
		}

		//アシスタント発見関連のDraw
		void DrawFindAssi(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				this.dialog_.Draw(g);
			}
			else
			{
				if (this.winExeNum_ == 1)
				{
					// The first value of the focused entry is the assistant ID, passed on with the
					// list size and focus.
					var assiID = ((int[]) this.findAssiList_.ElementAt(this.winFocus_[0]))[0];
					DrawAssistantPage(g, 3, assiID, this.findAssiList_.Size(), this.winFocus_[0]);
				}
			}
		}

		//優勝処理
		public static EventWindow CreateWinning(int after, bool type, Comic com, Publisher pub, bool slowly = false)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_WINNING, after, 1);
			eventWindow.winningList_ = new Vector();
			eventWindow.winCom_ = com;
			eventWindow.winPub_ = pub;
			// The list holds the fixed names with their ages, then the player last with
			// stateList[15] as the age, so the player's index is Size() - 1.
			for (var i = 0; i < Publisher.winningManStrList_.Length; i++)
			{
				eventWindow.winningList_.AddElement(new Object[]
				{
					JString.New(Publisher.winningManStrList_[i]),
					new JInteger(Publisher.winningManAgeList_[i])
				});
			}
			eventWindow.winningList_.AddElement(new Object[]
			{
				JString.New(eventWindow.ap_.player.GetFullName()),
				new JInteger(eventWindow.ap_.player.stateList[15])
			});
			eventWindow.winBlinkCount_.SetInterval(4);
			eventWindow.winningStr_ = BririlinText.LT("今回の受賞者は……………");
			eventWindow.winningStrCount_ = new Counter(0);
			eventWindow.winningBlackCount_ = 255;
			var ret = "";
			eventWindow.slowFlag_ = false;

			// Only in debug builds can slowly set slowFlag_ and lengthen the roll interval to 40;
			// slowFlag_ also makes the roll wait for a key before the winner is shown.
			if (Config.DEBUG)
			{
				if (slowly)
				{
					eventWindow.slowFlag_ = slowly;
					eventWindow.winBlinkCount_.SetInterval(40);
				}
			}

			String manName;
			// type true makes the player win. Otherwise a random index is taken, and it is also
			// used with winningManStrList_, so it must fall among the fixed entries, which come
			// first.
			if (type)
			{
				eventWindow.winningIndex_ = eventWindow.winningList_.Size() - 1;
				ret = eventWindow.ap_.player.GetFullName();
			}
			else
			{
				eventWindow.winningIndex_ = CanvasEx.GetRandInt(eventWindow.gc_, eventWindow.winningList_.Size() - 1);
				manName = Publisher.winningManStrList_[eventWindow.winningIndex_];
				ret = manName;
			}
			var message = new[]
			{
				BririlinText.LT("<0>さんでした！\nおめでとうございます！", ret)
			};
			eventWindow.winningWord_ =
				new MyString(
					CanvasEx.ToStrCustomArray(
						CanvasEx.Split(GraphicsEx.convEngStr(message[0]), "\n"),
						4,
						!Language.English()
							? 14
							: 20), 16, 4, 0);
			eventWindow.winningWordEndCnt_ = new Counter(6);
			eventWindow.winningBgmFlag_ = false;
			eventWindow.winningRoolFlag_ = false;
			return eventWindow;
		}

		//優勝処理
		bool ProWinning()
		{
			// aboutFrame_ counts frames within the current state; the modulo keeps it from going
			// past int.MaxValue, and each state change resets it to 0.
			this.aboutFrame_ = (this.aboutFrame_ + 1) % 2147483647;
			if (this.winExeNum_ == 0)
			{
				this.gc_.SetSoftLabel(String.Empty, String.Empty, null, null);
				// The fade starts at 255 and drops by 25 per frame. The value is clamped to 0 when
				// drawn, so the screen stays black for a while until the value passes -150
				// after 17 frames. Only then do the BGM and the opening text start.
				this.winningBlackCount_ -= 25;
				if (this.winningBlackCount_ < -150)
				{
					if (!this.winningBgmFlag_)
					{
						this.winningBgmFlag_ = true;
						this.ap_.sndMana_.StopBgm();
						this.ap_.sndMana_.PlayBgm(3, true);
					}
					// The ceremony number is (stateList[2] - 1) * 6 + stateList[3] / 2, six a year. For
					// example, 2 and 5 give 6 + 2 = 8.
					var ceremonyNo = (this.ap_.player.stateList[2] - 1) * 6 + this.ap_.player.stateList[3] / 2;
					// The ceremony message names the number and the publisher; the two values are
					// joined with a tab to fill the two slots.
					var openingText = new[]
					{
						BririlinText.LT("第<0>回<1>大賞\n授賞式が始まりました。", ceremonyNo + "\t" + this.winPub_.name)
					};
					this.winningWord_ =
						new MyString(
							CanvasEx.ToStrCustomArray(
								CanvasEx.Split(openingText[0],
									"\n"),4,
								!Language.English()
									? 14
									: 20), 16, 4, 0, 1);
					this.winExeNum_ = 1;
					this.aboutFrame_ = 0;
				}
			}
			else
			{
				if (this.winExeNum_ == 1)
				{
					// The opening text must report state 1 and a key must be pressed before the
					// name roll starts.
					if (this.winningWord_.Process(false, false, false) == 1 && CanvasEx.GetKeyD(this.gc_, 1048576))
					{
						this.winningRoolFlag_ = true;
						this.winExeNum_ = 2;
						this.aboutFrame_ = 0;
					}
				}
				else
				{
					if (this.winExeNum_ == 2)
					{
						// While rolling, the blink counter's pass count cycles over the list
						// indices up to Size() - 1, and DrawWinning shows the entry at that index.
						this.winBlinkCount_.CountTypePassCountLoop(false, this.winningList_.Size() - 1);
						this.winningStrCount_.Count();
						// winningStrCount_ shows one more character of the lead-in text at each
						// pass; reaching an ellipsis sets the interval to 12, so the dots come out
						// slowly. Three passes after the last character it moves on; DrawWinning
						// blanks the text on the last of these.
						if (this.winningStrCount_.GetPassCount() < StringEx.Length(this.winningStr_) + 3)
						{
							if (this.winningStrCount_.GetPassCount() < StringEx.Length(this.winningStr_))
							{
								var ch = StringEx.CharAt(this.winningStr_, this.winningStrCount_.GetPassCount());
								if (ch == '…')
								{
									this.winningStrCount_.SetInterval(12);
								}
							}
						}
						else
						{
							var proceed = true;
							if (this.slowFlag_)
							{
								proceed = false;
								if (CanvasEx.GetKeyD(this.gc_, 1048576))
								{
									proceed = true;
								}
							}
							if (proceed)
							{
								this.winExeNum_ = 3;
								this.aboutFrame_ = 0;
								// The counter is cleared and restarted at interval 0 so state 3
								// counts frames from zero.
								this.winningStrCount_.SetInterval(0);
								this.winningStrCount_.Reset();
							}
						}
					}
					else
					{
						if (this.winExeNum_ == 3)
						{
							// Rolling stops at once. DrawWinning shows the winner's entry after 20
							// passes, and after 40 the closing text begins.
							this.winningStrCount_.Count();
							this.winningRoolFlag_ = false;
							if (40 < this.winningStrCount_.GetPassCount())
							{
								this.winExeNum_ = 4;
								this.aboutFrame_ = 0;
								var winner = (Object[]) this.winningList_.ElementAt(this.winningIndex_);
								var closingText = new[]
								{
									BririlinText.LT(
										"<0>さんです！\nおめでとうございます！<page><1>さんには\n素敵なﾄﾛﾌｨｰが贈られます。<page>また次回会いましょう。\nさようなら。",
										(String) winner[0] + "\t" + (String) winner[0])
								};
								this.winningWord_ =
									new MyString(
										CanvasEx.ToStrCustomArray(CanvasEx.Split(
											closingText[0], "\n"),4,
											!Language.English()
												? 14
												: 19), 16,
										4, 0, 1);
							}
						}
						else
						{
							// In state 4 the key is handed to Process to step through the pages,
							// and a result of 2 ends the text.
							if (this.winExeNum_ == 4 && this.winningWord_.Process(false, false,
								    CanvasEx.GetKeyD(this.gc_, 1048576)) == 2)
							{
								this.winExeNum_ = 5;
								this.aboutFrame_ = 0;
							}
						}
					}
				}
			}
			// This is checked after the chain above, so it also runs in the same call in which
			// state 4 moves to 5.
			if (this.winExeNum_ == 5)
			{
				this.gc_.SetSoftLabel(String.Empty, BririlinText.LT("戻る"), null, null);
				if (CanvasEx.GetKeyD(this.gc_, 1048576) || CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					return true;
				}
			}
			return false;
		}

		//優勝処理
		void DrawWinning(bririlin.unity.ui.Graphics g)
		{
			if (this.winExeNum_ == 0)
			{
				// The fade value is clamped to 0..255 before use, because ProWinning takes it
				// below 0.
				var alpha = this.winningBlackCount_;
				if (alpha < 0)
				{
					alpha = 0;
				}
				if (255 < alpha)
				{
					alpha = 255;
				}
				this.ap_.FillScreen(g, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0), alpha);
				return;
			}
			g.SetColor(0, 0, 0);
			var originX = g.GetOriginX();
			var originY = g.GetOriginY();
			// The origin is set to 0,0 so the black fill and background image cover the whole game
			// view, +1 on each side, and is then restored for the other parts.
			g.SetOrigin(0, 0);
			GraphicsEx.FillRectEx(g, 0, 0, GameView.GetInstance().GetGameWidth() + 1,
				GameView.GetInstance().GetGameHeight() + 1);
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(157), 0, 0);
			g.SetOrigin(originX, originY);
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(155), 0, 0);
			var frame = 0;
			// The figure image has two frames 28 pixels wide; frame 1 shows for the first 8 frames
			// of state 1 and throughout state 5.
			if (this.winExeNum_ == 1 && this.aboutFrame_ < 8)
			{
				frame = 1;
			}
			if (this.winExeNum_ == 5)
			{
				frame = 1;
			}
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(158), 180, 124, 28 * frame, 0, 28, 33);
			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(156), 26, 158);
			g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			GraphicsEx.DrawAnchorString(g,
				BririlinText.LT("<0>大賞　受賞式", this.winPub_.name), 120,
				32, 2);
			Object[] entry = null;
			// During the roll the name and age follow the blink counter's index; once it stops,
			// the chosen winner is shown only after 20 counts in state 3 or later.
			if (this.winningRoolFlag_)
			{
				entry = (Object[]) this.winningList_.ElementAt(this.winBlinkCount_.GetPassCount());
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, (String) entry[0], 120, 88, 2);
				GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>歳", (int) (JInteger) entry[1]), 120,
					104, 2);
			}
			else
			{
				if (3 <= this.winExeNum_ && !this.winningRoolFlag_ && 20 < this.winningStrCount_.GetPassCount())
				{
					entry = (Object[]) this.winningList_.ElementAt(this.winningIndex_);
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					GraphicsEx.DrawAnchorString(g, (String) entry[0], 120, 88, 2);
					GraphicsEx.DrawAnchorString(g, BririlinText.LT("<0>歳", (int) (JInteger) entry[1]), 120, 104, 2);
				}
			}
			if (this.winExeNum_ == 2)
			{
				String teaser = String.Empty;
				// The teaser grows one character per count. After the whole text it stays for two
				// more counts, then goes blank until ProWinning leaves state 2.
				if (this.winningStrCount_.GetPassCount() < StringEx.Length(this.winningStr_))
				{
					teaser = StringEx.SubstringJ(this.winningStr_, 0, this.winningStrCount_.GetPassCount());
				}
				else
				{
					if (this.winningStrCount_.GetPassCount() < StringEx.Length(this.winningStr_) + 2)
					{
						teaser = this.winningStr_;
					}
				}
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawStringEx(g, teaser, 54, 189, 1);
			}
			else
			{
				if (this.winExeNum_ == 1 || this.winExeNum_ == 4)
				{
					g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
					if (Language.English())
					{
						this.winningWord_.DrawString(g, 40, 189, 1);
					}
					else
					{
						this.winningWord_.DrawString(g, 54, 189, 1);
					}
				}
			}
			if (this.winExeNum_ == 1 || this.winExeNum_ == 4)
			{
				// The next-page mark shows only when the text reports state 1, blinking by
				// winningWordEndCnt_.
				if (this.winningWord_.state_ == 1 && this.winningWordEndCnt_.BlinkCount())
				{
					GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(1), 188, 214, 102, 21, 7, 6);
				}
			}
			AddTouchListEx(2, 0, 0, 0, 0, 0, null);
		}

		//ランキング処理
		public static EventWindow CreateRanking(int after)
		{
			var eventWindow = new EventWindow(EventWindow.TYPE_RANKING, after, 1);
			var entries = new Vector();
			// Each rival gives name, money and ID; the player is added last with maxHaveMoney_ and
			// int.MinValue as an ID to mark the entry.
			for (var i = 0; i < eventWindow.ap_.ranking_.Length; i++)
			{
				var ranking = eventWindow.ap_.ranking_[i];
				entries.AddElement(new Object[]
				{
					JString.New(ranking.name_),
					new JLong(ranking.money_),
					new JInteger(ranking.ID_)
				});
			}
			entries.AddElement(new Object[]
			{
				JString.New(eventWindow.ap_.player.GetFullName()),
				new JLong(eventWindow.ap_.player.maxHaveMoney_),
				new JInteger(-2147483648)
			});
			var rows = new Object[entries.Size()][];
			for (var j = 0; j < rows.Length; j++)
			{
				rows[j] = (Object[]) entries.ElementAt(j);
			}
			// Bubble sort, largest money first. Only a strict less-than swaps, so equal amounts
			// keep their order and the player stays below rivals with the same money.
			var swapped = true;
			while (swapped)
			{
				swapped = false;
				for (var k = 0; k < rows.Length - 1; k++)
				{
					var money = ((JLong) rows[k][1]).LongValue();
					var nextMoney = ((JLong) rows[k + 1][1]).LongValue();
					if (money < nextMoney)
					{
						var swap = rows[k + 1];
						rows[k + 1] = rows[k];
						rows[k] = swap;
						swapped = true;
					}
				}
			}
			eventWindow.rankingList_ = new Vector();
			// The player's entry is left out when it ends up last after sorting, so with 10 rivals
			// and the player poorest the list has 10 rows; a tie for last also leaves the player
			// out.
			for (var l = 0; l < rows.Length; l++)
			{
				if (rows.Length - 1 == l && ((JInteger) rows[l][2]).IntValue() == -2147483648)
				{
					continue;
				}
				eventWindow.rankingList_.AddElement(rows[l]);
			}
			return eventWindow;
		}


		//ランキング処理
		bool ProRanking()
		{
			this.gc_.SetSoftLabel(String.Empty, BririlinText.LT("戻る"), null, null);
			if (CanvasEx.GetKeyD(this.gc_, 4194304))
			{
				return true;
			}
			// Up and down are read with GetKeyDtoA, and the back key ends the window before any
			// scrolling.
			var upKey = CanvasEx.GetKeyDtoA(this.gc_, 131072);
			var downKey = CanvasEx.GetKeyDtoA(this.gc_, 524288);
			// Focus wraps over Size() - 8 positions, so scroll rows are offsets of the nine-row
			// view. This needs more than eight entries, because the modulo fails when scrollCount is 0
			// or below.
			var scrollCount = this.rankingList_.Size() - 8;
			if (upKey)
			{
				this.winFocus_[0] = (this.winFocus_[0] - 1 + scrollCount) % scrollCount;
			}
			if (downKey)
			{
				this.winFocus_[0] = (this.winFocus_[0] + 1) % scrollCount;
			}
			// With 12 entries scrollCount is 4; pressing up at focus 0 gives (0 - 1 + 4) % 4 = 3,
			// and the scroll position jumps to that last offset.
			if (upKey && this.winFocus_[0] == scrollCount - 1)
			{
				this.scrollFocus_ = this.winFocus_[0];
			}
			// ScrollPro gets scrollCount + 1 as its count, together with the new focus and the
			// keys pressed this frame.
			ScrollPro(this.winFocus_[0], scrollCount + 1, 1, upKey, downKey);
			return false;
		}
	}
}
