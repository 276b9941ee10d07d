/*
 * Builds and runs the game's modal windows. Static factories create an EventWindow whose winType_
 * picks its behavior: talk, event, news, dialog, main menu, system menu, assistant state, and many
 * more types handled by per-type methods. Each factory fills only the fields its type uses. Each
 * frame the owner calls Process, which reads keys through the shared Canvas, advances that type's
 * state and returns true once the window should close; Draw then renders the same type through
 * _draw. Windows can nest: a system menu holds its own dialog_, drives it from its own Process and
 * draws it from _draw, and a finished dialog leaves its choice in dialogPushState for the parent
 * to read. The main-menu focus and the menu tables are static, so every instance shares them.
 */
namespace resource
{
	public partial class EventWindow
	{
		/// <summary>
		/// Builds a talk window (type 0, one focus slot) from one or more pages of dialogue. Each
		/// page goes through parameter replacement, localization and tab-to-newline conversion,
		/// then becomes a MyString that the non-English path draws. Every row of every MyString
		/// also becomes its own TextLayout for the English path. winFocus_[0] is the index of the
		/// current page.
		/// </summary>
		public static EventWindow CreateTalkWindow(int after, int headID, int bodyID, string name, string[] text, string repParam = "")
		{
			EventWindow eventWindow = new EventWindow(0, after, 1);
			// Replacement runs over all entries before the second loop reads them. With an empty
			// text array, talkStr_ and textLays_ both end up with length zero.
			string[] replaced = new string[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				replaced[i] = mySystem.ui.CanvasEx.Replace(text[i], repParam);
			}
			eventWindow.talkStr_ = new mySystem.lib.graphics.MyString[text.Length];
			for (int j = 0; j < text.Length; j++)
			{
				// Localization runs after parameter replacement. Tabs become line breaks, so a tab
				// in the source text starts a new line when the text is split on newline.
				replaced[j] = system.BririlinText.LT(replaced[j]).Replace('\t', '\n');
				eventWindow.talkStr_[j] = new mySystem.lib.graphics.MyString(mySystem.ui.CanvasEx.ToStrCustomArray(mySystem.ui.CanvasEx.Split(replaced[j], "\n", false, false), 4, 16), 16, 4, 0);
			}
			// Counts rows across all pages so textLays_ can be sized exactly; for example, pages
			// with 3 rows and 1 row give 4 layouts.
			int lineCount = 0;
			for (int k = 0; k < eventWindow.talkStr_.Length; k++)
			{
				lineCount += eventWindow.talkStr_[k].strArray_.Length;
			}
			eventWindow.textLays_ = new bririlin.unity.ui.TextLayout[lineCount];
			int layIndex = 0;
			for (int l = 0; l < eventWindow.talkStr_.Length; l++)
			{
				for (int m = 0; m < eventWindow.talkStr_[l].strArray_.Length; m++)
				{
					// Each row is itself an array of string pieces. They are joined back into one
					// string, so each TextLayout receives one whole row.
					string line = string.Empty;
					for (int n = 0; n < eventWindow.talkStr_[l].strArray_[m].Length; n++)
					{
						line += eventWindow.talkStr_[l].strArray_[m][n];
					}
					// Every talk layout gets the same size, speed, color and line spacing.
					// layIndex runs across pages, so textLays_ itself does not record where one
					// page ends and the next begins.
					eventWindow.textLays_[layIndex] = new bririlin.unity.ui.TextLayout();
					eventWindow.textLays_[layIndex].SetSize(198f, 64f);
					eventWindow.textLays_[layIndex].SetSpeed(2000);
					eventWindow.textLays_[layIndex].SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
					eventWindow.textLays_[layIndex].SetLineSpace(6);
					eventWindow.textLays_[layIndex].SetText(line);
					layIndex++;
				}
			}
			eventWindow.talkHeadID_ = headID;
			eventWindow.talkBodyID_ = bodyID;
			eventWindow.talkCharName_ = name;
			// Speaker animation counter: Process loops it over the frames of Human.animList[2],
			// and DrawTalk passes its pass count to DrawHuman.
			eventWindow.talkCharCount_ = new mySystem.lib.counter.Counter(4);
			return eventWindow;
		}

		/// <summary>
		/// Builds an event message window (type 1, no focus slots) from a raw string split on
		/// sepParam. Only type 3 uses getTitleId, as the trophy image drawn above the text. Sound
		/// is not played here but on the first Process frame, guarded by eventSeCheck_.
		/// </summary>
		public static EventWindow CreateEventWindow(int after, int type, string text, string sepParam, int SeID, int getTitleId = -1)
		{
			EventWindow eventWindow = new EventWindow(1, after, 0);
			eventWindow.eventText_ = mySystem.ui.CanvasEx.Split(text, sepParam);
			eventWindow.eventType = type;
			// The counter starts at zero. Process accepts the close keys only once twice its pass
			// count exceeds 54.
			eventWindow.eventAnimCount_ = new mySystem.lib.counter.Counter(0);
			eventWindow.eventSeCheck_ = false;
			eventWindow.eventSeID_ = SeID;
			if (eventWindow.eventType == 3)
			{
				eventWindow.eventTitleID_ = getTitleId;
			}
			return eventWindow;
		}

		/// <summary>
		/// Builds an event message window from table entry eventIndex in AppData. Text, message
		/// type and sound id all come from the parallel arrays evMessage_, evMessageType_ and
		/// evMessageSEID_. repParam serves twice: as the substitution parameter for every line when
		/// it is non-empty, and, for type 2, as a tab-separated record holding the price.
		/// </summary>
		public static EventWindow CreateEventWindow(int after, int eventIndex, string repParam, script.Publisher pub = null)
		{
			EventWindow eventWindow = new EventWindow(1, after, 0);
			eventWindow.eventText_ = mySystem.ui.CanvasEx.Split(eventWindow.ap_.evMessage_[eventIndex], "\n");
			// An empty repParam skips substitution and leaves the table text as it is.
			if (0 < java.lang.StringEx.Length(repParam))
			{
				for (int i = 0; i < eventWindow.eventText_.Length; i++)
				{
					eventWindow.eventText_[i] = mySystem.ui.CanvasEx.Replace(eventWindow.eventText_[i], repParam);
				}
			}
			eventWindow.eventType = eventWindow.ap_.evMessageType_[eventIndex];
			eventWindow.eventSeID_ = eventWindow.ap_.evMessageSEID_[eventIndex];
			eventWindow.eventAnimCount_ = new mySystem.lib.counter.Counter(0);
			eventWindow.eventSeCheck_ = false;
			if (eventWindow.eventType == 2)
			{
				// For type 2 the fifth tab-separated field is parsed with its commas removed; a
				// field of "1,200" gives eventPayPrice_ 1200. With four or fewer fields the price
				// stays at its default of 0.
				string[] parameters = mySystem.ui.CanvasEx.Split(repParam, "\t", true, true);
				if (4 < parameters.Length)
				{
					string text = parameters[4];
					eventWindow.eventPayPrice_ = java.lang.JInteger.ParseInt(mySystem.ui.CanvasEx.Replace(text, ",", string.Empty));
				}
			}
			if (eventWindow.eventType == 3)
			{
				// For type 3 the message lines are searched for each of these seven localized
				// names to decide which trophy image to show.
				string[] titleNames = new string[]
				{
					system.BririlinText.LT("新人賞"),
					system.BririlinText.LT("長期連載"),
					system.BririlinText.LT("出版社大賞"),
					system.BririlinText.LT("長編アニメ映画大賞"),
					system.BririlinText.LT("漫画ランキング一位"),
					system.BririlinText.LT("漫画ランク最上級"),
					system.BririlinText.LT("漫画界大賞")
				};
				// The break leaves only the inner loop. Within one line the lowest matching name
				// index wins, but a later line that matches replaces the index found on an earlier
				// line.
				int titleIndex = -1;
				for (int j = 0; j < eventWindow.eventText_.Length; j++)
				{
					for (int k = 0; k < titleNames.Length; k++)
					{
						if (eventWindow.eventText_[j].IndexOf(titleNames[k]) != -1)
						{
							titleIndex = k;
							break;
						}
					}
				}
				// In English, every line has one unit string swapped for another. This runs after
				// the title search, so the search sees the untouched text.
				if (bririlin.unity.util.Language.English())
				{
					for (int l = 0; l < eventWindow.eventText_.Length; l++)
					{
						eventWindow.eventText_[l] = bririlin.unity.util.StringUtil.Replace(eventWindow.eventText_[l], "万円", "币");
					}
				}
				// Titles 0 to 2 are per-publisher trophies laid out three per publisher: pub.ID 2
				// with title 1 gives trophy 7. Titles 3 to 6 map to trophies 21 to 24: title 5
				// gives 23. The first case reads pub.ID, so a type 3 message naming one of those
				// three titles needs a publisher passed in.
				if (titleIndex == 0 || titleIndex == 1 || titleIndex == 2)
				{
					eventWindow.eventTitleID_ = main.AppData.GetInstance().trophyList_[pub.ID * 3 + titleIndex].imgID_;
				}
				else
				{
					eventWindow.eventTitleID_ = main.AppData.GetInstance().trophyList_[21 + (titleIndex - 3)].imgID_;
				}
			}
			return eventWindow;
		}

		/// <summary>
		/// Builds a news window (type 2) with two renderings of the same body. newsText_ holds
		/// pages of rows for the non-English path, and textLays_ holds character-count pages for
		/// English. Tabs become newlines before parameter substitution.
		/// </summary>
		public static EventWindow CreateNewsWindow(int after, int attribute, string headLine, string text, string repParam)
		{
			EventWindow eventWindow = new EventWindow(2, after, 1);
			string newsBody = text.Replace('\t', '\n');
			newsBody = mySystem.ui.CanvasEx.Replace(newsBody, repParam);
			eventWindow.newsAttribute_ = attribute;
			eventWindow.newsText_ = mySystem.ui.CanvasEx.ToStrCustomArray(mySystem.ui.CanvasEx.Split(newsBody, "\n", false, false, false, false), 7, 16);
			eventWindow.newsHeadLine_ = headLine;
			// A page is flushed only when it already exceeds maxChars before the next line is
			// added, so a page can run past 140 characters. With 60-character lines, a page grows
			// to 61, 122 and then 183 characters (newlines included), and the fourth line starts a
			// new page.
			int maxChars = 140;
			string[] lines = mySystem.ui.CanvasEx.Split(newsBody, "\n", false, true);
			string page = string.Empty;
			java.util.Vector<string> pages = new java.util.Vector<string>();
			for (int i = 0; i < lines.Length; i++)
			{
				if (page.Length > maxChars)
				{
					pages.Add(page);
					page = string.Empty;
				}
				// Empty lines are dropped only at the start of a page. Blank lines between
				// paragraphs survive, but a blank line never opens a page.
				if (page.Length != 0 || lines[i].Length != 0)
				{
					page = page + lines[i] + "\n";
				}
			}
			// Adds the last partial page. A body made only of empty lines yields no pages and a
			// zero-length textLays_.
			if (page.Length > 0)
			{
				pages.Add(page);
			}
			eventWindow.textLays_ = new bririlin.unity.ui.TextLayout[pages.Size()];
			for (int j = 0; j < pages.Size(); j++)
			{
				eventWindow.textLays_[j] = new bririlin.unity.ui.TextLayout();
				// News layouts use a larger box, a slower speed and a font 3 sizes below the
				// default, with the localized font turned off.
				eventWindow.textLays_[j].SetSize(210f, 145f);
				eventWindow.textLays_[j].SetSpeed(1000);
				eventWindow.textLays_[j].SetFontSize(mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE - 3);
				eventWindow.textLays_[j].SetLocalizeFontEnable(false);
				eventWindow.textLays_[j].SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
				eventWindow.textLays_[j].SetLineSpace(6);
				eventWindow.textLays_[j].SetText(pages.ElementAt(j));
			}
			return eventWindow;
		}

		/// <summary>
		/// Shorthand that opens the dialog with choice 0 focused.
		/// </summary>
		public static EventWindow CreateDialogWindow(int after, string text, int type = 0)
		{
			return EventWindow.CreateDialogWindow(after, text, type, 0);
		}

		/// <summary>
		/// Builds a dialog (type 3) with one focus slot that holds the highlighted choice; the text
		/// is split into lines on newline. Process treats dialogType_ 0 as a single confirm, and
		/// types 1 and 2 as two-choice dialogs whose focus toggles between 0 and 1.
		/// </summary>
		public static EventWindow CreateDialogWindow(int after, string text, int type, int defFocus)
		{
			EventWindow eventWindow = new EventWindow(3, after, 1);
			eventWindow.dialogText_ = mySystem.ui.CanvasEx.Split(text, "\n", true, true);
			eventWindow.dialogType_ = type;
			eventWindow.winFocus_[0] = defFocus;
			return eventWindow;
		}

		/// <summary>
		/// Variant for paid offers. pay is added to ap_.eventAfterAddMoney_ only when the player
		/// confirms choice 0. evId is passed to DrawCommodityDialog when dialogType_ is 2. Focus
		/// always starts on choice 0.
		/// </summary>
		public static EventWindow CreateDialogWindow(int after, string text, string repParam, int type, int pay, int evId = -1)
		{
			EventWindow eventWindow = new EventWindow(3, after, 1);
			string replaced = mySystem.ui.CanvasEx.Replace(text, repParam);
			eventWindow.dialogText_ = mySystem.ui.CanvasEx.Split(replaced, "\n", true, true);
			eventWindow.dialogType_ = type;
			eventWindow.dialogPay_ = pay;
			eventWindow.dialogEvId_ = evId;
			eventWindow.winFocus_[0] = 0;
			return eventWindow;
		}

		/// <summary>
		/// Builds the main menu (type 4) from a vector of int[][] entries shaped like the static
		/// menu tables. entry[0][0] indexes menuStrList for the heading, and entry[1], when
		/// present, lists the sub-menu codes. It also sorts the player's problems into two lists by
		/// attribute.
		/// </summary>
		public static EventWindow CreateMainMenu(int after, java.util.Vector list)
		{
			EventWindow eventWindow = new EventWindow(4, after, 1);
			eventWindow.menuExeList = list;
			eventWindow.menuMainList = new string[list.Size()];
			for (int i = 0; i < eventWindow.menuMainList.Length; i++)
			{
				int[][] menuData = (int[][])eventWindow.menuExeList.ElementAt(i);
				eventWindow.menuMainList[i] = java.lang.JString.New(EventWindow.menuStrList[menuData[0][0]]);
			}
			// Null means the main list has focus; Process and _draw both branch on it.
			eventWindow.subMenuList = null;
			eventWindow.problemList_ = new java.util.Vector[2];
			eventWindow.problemList_[0] = new java.util.Vector();
			eventWindow.problemList_[1] = new java.util.Vector();
			// problemList[j][0] is the player's count for problem j. Attribute 1 problems are
			// added once per count, so a count of 3 adds three references. Attribute 0 problems
			// are added at most once. Problems with any other attribute are not listed.
			for (int j = 0; j < eventWindow.ap_.problemData_.Length; j++)
			{
				if (0 < eventWindow.ap_.player.problemList[j][0])
				{
					if (eventWindow.ap_.problemData_[j].attribute == 1)
					{
						for (int k = 0; k < eventWindow.ap_.player.problemList[j][0]; k++)
						{
							eventWindow.problemList_[1].AddElement(eventWindow.ap_.problemData_[j]);
						}
					}
					if (eventWindow.ap_.problemData_[j].attribute == 0)
					{
						bool skip = false;
						// An attribute 0 problem whose move script begins with code 4 is left out
						// when no human in ap_.human_ has def type 1.
						if (eventWindow.ap_.problemData_[j].GetMoveScript()[0][0] == 4)
						{
							int assiCount = 0;
							for (int l = 0; l < eventWindow.ap_.human_.Size(); l++)
							{
								objects.Human human = (objects.Human)eventWindow.ap_.human_.ElementAt(l);
								if (human.GetDefType() == 1)
								{
									assiCount++;
								}
							}
							if (assiCount == 0)
							{
								skip = true;
							}
						}
						if (!skip)
						{
							eventWindow.problemList_[0].AddElement(eventWindow.ap_.problemData_[j]);
						}
					}
				}
			}
			return eventWindow;
		}

		/// <summary>
		/// Builds a system menu window (type 5). menuType selects what Process and _draw run: 0
		/// saves, 1 and 2 hand off to the settings and help methods, 3 runs the network ranking
		/// sample, and 4 and 5 go through confirmation dialogs.
		/// </summary>
		public static EventWindow CreateSystemMenuWindow(int after, int menuType)
		{
			EventWindow eventWindow = new EventWindow(5, after, 1);
			eventWindow.systemMenuType_ = menuType;
			if (menuType == 4)
			{
				// When the build flag asks for the SDK quit call, it is made here at construction
				// and dialog_ stays null, so Process ends the window on its first frame. Otherwise
				// a two-choice confirmation dialog is created.
				if (GameDefines.B_NeedCallSDKQuit)
				{
					TalkingDataGA.DoSDKCallQuit();
				}
				else
				{
					eventWindow.dialog_ = EventWindow.CreateDialogWindow(-1, system.BririlinText.LT("ゲームを終了します"), 1);
				}
			}
			if (menuType == 5)
			{
				eventWindow.dialog_ = EventWindow.CreateDialogWindow(-1, system.BririlinText.LT("ゲームを終了して\nカイロパークへ接続します"), 1);
			}
			if (menuType == 3)
			{
				// Process and _draw read netRank_ without a null check, so menu type 3 depends on
				// this setup.
				eventWindow.netRank_ = new NetRank.RankSample();
				eventWindow.netRank_.Init();
			}
			return eventWindow;
		}

		/// <summary>
		/// Builds the assistant info window (type 8, no focus slots). DrawAssiState reads the head,
		/// body and assistant id from this window's own Human, which Copy fills from the given one.
		/// </summary>
		public static EventWindow CreateAssiStateWindow(int after, objects.Human human)
		{
			EventWindow eventWindow = new EventWindow(8, after, 0);
			eventWindow.assiState_ = new objects.Human();
			eventWindow.assiState_.Copy(human);
			return eventWindow;
		}

		public bool Process()
		{
			return this.Process(false);
		}

		/// <summary>
		/// Runs one frame and returns true when the window should close. processEnd_ is set to 1 on
		/// entry and is reset to 0 only if control reaches the end without a branch returning.
		/// highSpeed is forwarded only to the go-out-home, plan execution and debug go-out
		/// handlers.
		/// </summary>
		public bool Process(bool highSpeed)
		{
			this.processEnd_ = 1;
			if (this.winType_ == 4)
			{
				this.refreshBackImgFlag_ = true;
				// Counts opening frames and stops at 3; _draw passes this value to both menu
				// drawers.
				this.menuOpenTime_++;
				if (3 < this.menuOpenTime_)
				{
					this.menuOpenTime_ = 3;
				}
				if (this.subMenuList == null)
				{
					this.gc_.SetSoftLabel(system.BririlinText.LT("ｾｰﾌﾞ"), system.BririlinText.LT("戻る"), null, null);
					// On the main list, key 4194304 or 65536 closes the menu. Key 2097152 queues a
					// type 0 system menu window on ap_.subEvent and also closes the menu.
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 65536))
					{
						return true;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 2097152))
					{
						this.ap_.subEvent.AddElement(EventWindow.CreateSystemMenuWindow(-1, 0));
						return true;
					}
					// Focus lives in the static menuMainFocus_, so it is kept when the menu closes
					// and is built again.
					EventWindow.menuMainFocus_ = this.FocusPro(EventWindow.menuMainFocus_, this.menuMainList.Length, 0);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 262144))
					{
						// Only a true result from MainMenuDecide closes the menu; on false, the
						// menu keeps running.
						bool decided = this.MainMenuDecide(EventWindow.menuMainFocus_);
						if (decided)
						{
							return true;
						}
					}
				}
				else
				{
					this.subMenuOpenTime_++;
					int[][] menuData = (int[][])this.menuExeList.ElementAt(EventWindow.menuMainFocus_);
					this.gc_.SetSoftLabel(system.BririlinText.LT("ｾｰﾌﾞ"), system.BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 2097152))
					{
						this.ap_.subEvent.AddElement(EventWindow.CreateSystemMenuWindow(-1, 0));
						return true;
					}
					this.winFocus_[0] = this.FocusPro(this.winFocus_[0], this.subMenuList.Length, 0);
					// These keys close only the sub-menu. Focus and open time reset and
					// subMenuList returns to null, so the main list has focus again from the next
					// frame.
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 65536) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.winFocus_[0] = 0;
						this.subMenuOpenTime_ = 0;
						this.subMenuList = null;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
					{
						int[][] selected = (int[][])this.menuExeList.ElementAt(EventWindow.menuMainFocus_);
						// Codes 5 and 1 replace ap_.workWindow_ with a go-out-home window. Any
						// other code asks GetMenuWindow and queues the result on ap_.subEvent when
						// it is non-null. Either way the main menu closes.
						if (selected[1][this.winFocus_[0]] == 5 || selected[1][this.winFocus_[0]] == 1)
						{
							this.ap_.workWindow_ = EventWindow.CreateGoOutHome(-1);
						}
						else
						{
							EventWindow eventWindow = GetMenuWindow(selected[1][this.winFocus_[0]]);
							if (eventWindow != null)
							{
								this.ap_.subEvent.AddElement(eventWindow);
							}
						}
						return true;
					}
				}
			}
			else if (this.winType_ == 5)
			{
				if (this.systemMenuType_ == 0)
				{
					// Saving is a two-step state kept in winExeNum_. The first frame saves and
					// moves to 1; later frames wait for key 1048576 or 4194304 to close. _draw
					// changes its message when the step changes.
					if (this.winExeNum_ == 0)
					{
						this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
						this.ap_.Save(false);
						this.winExeNum_ = 1;
					}
					else if (this.winExeNum_ == 1)
					{
						this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
						if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
						{
							return true;
						}
					}
				}
				if (this.systemMenuType_ == 1)
				{
					return this.MenuSystemGameSetting();
				}
				if (this.systemMenuType_ == 2)
				{
					return this.MenuSystemHelp();
				}
				if (this.systemMenuType_ == 3)
				{
					// While errState is 0, the ranking sample runs until its Update returns true,
					// and the background refresh flag is raised while it has no window. A nonzero
					// errState makes _draw show the error dialog instead, and either key clears
					// it. This branch returns false itself, so processEnd_ stays 1.
					if (this.netRank_.errState == 0)
					{
						if (this.netRank_.window_ == null)
						{
							this.refreshBackImgFlag_ = true;
						}
						if (this.netRank_.Update())
						{
							return true;
						}
					}
					else if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576) || mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.netRank_.errState = 0;
					}
					return false;
				}
				// With no dialog, the window closes at once. Otherwise it waits until the dialog
				// finishes, and a dialogPushState of 0 removes all forms.
				if (this.systemMenuType_ == 4 && (this.dialog_ == null || this.dialog_.Process()))
				{
					if (this.dialog_ != null && this.dialog_.dialogPushState == 0)
					{
						form.FormManager.GetInstance().RemoveAllForms();
					}
					return true;
				}
				// Type 5 always has a dialog_ from its factory. Choice 0 opens the site in the
				// browser and drops the dialog before the window closes.
				if (this.systemMenuType_ == 5 && this.dialog_.Process())
				{
					if (this.dialog_.dialogPushState == 0)
					{
						bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
						this.dialog_ = null;
					}
					return true;
				}
			}
			if (this.winType_ == 0)
			{
				this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
				if (bririlin.unity.util.Language.English())
				{
					return this.UpdateTextLayout(this.winFocus_[0]);
				}
				// Non-English talk loops the speaker counter over the frames of animList[2] and
				// feeds key 1048576 to the current page's MyString. A result of 2 moves to the
				// next page.
				this.talkCharCount_.CountTypePassCountLoop(false, objects.Human.animList[2].Length - 1);
				int talkResult = this.talkStr_[this.winFocus_[0]].Process(false, false, mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576));
				if (talkResult == 2)
				{
					this.winFocus_[0]++;
					// Past the last page, the index is clamped back onto it so DrawTalk still
					// indexes a valid page, and the window closes.
					if (this.talkStr_.Length - 1 < this.winFocus_[0])
					{
						this.winFocus_[0] = this.talkStr_.Length - 1;
						return true;
					}
				}
			}
			if (this.winType_ == 1)
			{
				this.gc_.SetSoftLabel(string.Empty, string.Empty, null, null);
				this.eventAnimCount_.Count();
				int passCount = this.eventAnimCount_.GetPassCount();
				// Close keys are ignored until animFrame exceeds 54. A pass count of 27 gives 54
				// and is still locked; 28 gives 56 and unlocks them.
				int animFrame = passCount * 2;
				// Sound plays once, on the first frame. Type 2 always plays sound effect 7 and
				// ignores eventSeID_. Other types play their jingle only when the id is not
				// negative.
				if (!this.eventSeCheck_)
				{
					this.eventSeCheck_ = true;
					if (this.eventType == 2)
					{
						this.ap_.sndMana_.PlaySe(7);
					}
					else if (0 <= this.eventSeID_)
					{
						this.ap_.sndMana_.PlayJingle(this.eventSeID_);
					}
				}
				if (this.eventType == 3)
				{
					// Confetti is built on the first type 3 frame: 40 particles stored as boxed
					// ints { color, x, y, dx, dy, frame }. y is negated, so particles start at or
					// above the top. DrawEvent draws the list whenever it is non-null.
					if (this.obj_list == null)
					{
						this.obj_list = new object[40][];
						int n = 0;
						while (n < this.obj_list.Length)
						{
							this.obj_list[n] = new object[]
							{
								main.AppData.Random(5),
								main.AppData.Random(240),
								-main.AppData.Random(50),
								main.AppData.Random(3) - 1,
								main.AppData.Random(3) + 1,
								main.AppData.Random(4)
							};
							n++;
						}
					}
					for (int i = 0; i < this.obj_list.Length; i++)
					{
						object[] obj = this.obj_list[i];
						obj[1] = (int)obj[1] + (int)obj[3];
						obj[2] = (int)obj[2] + (int)obj[4];
						// A particle that passes y 160 moves back near the top, keeping its x,
						// speeds and color.
						if ((int)obj[2] > 160)
						{
							obj[2] = main.AppData.Random(20);
						}
						// The frame cycles 0 to 4. DrawEvent draws a width of 1 + frame % 3, so
						// widths run 1, 2, 3, 1, 2 and repeat.
						obj[5] = (int)obj[5] + 1;
						if ((int)obj[5] > 4)
						{
							obj[5] = 0;
						}
					}
				}
				if (54 < animFrame)
				{
					this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						return true;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
					{
						return true;
					}
				}
			}
			if (this.winType_ == 2)
			{
				this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
				if (bririlin.unity.util.Language.English())
				{
					// English news pages are TextLayouts. The current one is flushed every frame
					// until it reports its end, and the length check keeps the index inside
					// textLays_.
					if (this.textLays_.Length > this.winFocus_[0] && !this.textLays_[this.winFocus_[0]].IsEnd())
					{
						this.textLays_[this.winFocus_[0]].Flush();
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 65536))
					{
						// Keys 65536 and 262144 page back and forward with wrap-around. With 3
						// pages, going back from page 0 gives (0 - 1 + 3) % 3 = 2.
						this.winFocus_[0] = (this.winFocus_[0] - 1 + this.textLays_.Length) % this.textLays_.Length;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 262144))
					{
						this.winFocus_[0] = (this.winFocus_[0] + 1) % this.textLays_.Length;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
					{
						// Key 1048576 steps forward without wrapping. After the last page it
						// leaves the focus on that page and closes the window.
						this.winFocus_[0]++;
						if (this.textLays_.Length <= this.winFocus_[0])
						{
							this.winFocus_[0] = this.textLays_.Length - 1;
							return true;
						}
					}
				}
				else
				{
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 65536))
					{
						this.winFocus_[0] = (this.winFocus_[0] - 1 + this.newsText_.Length) % this.newsText_.Length;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 262144))
					{
						this.winFocus_[0] = (this.winFocus_[0] + 1) % this.newsText_.Length;
					}
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
					{
						this.winFocus_[0]++;
						if (this.newsText_.Length <= this.winFocus_[0])
						{
							this.winFocus_[0] = this.newsText_.Length - 1;
							return true;
						}
					}
				}
				// Key 4194304 closes the news window from any page and in either language.
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					return true;
				}
			}
			if (this.winType_ == 3)
			{
				// dialogPushState records how the dialog ended, for a parent to read after Process
				// returns true. It is 0 for confirm or choice 0, and 1 for cancel or choice 1.
				if (this.dialogType_ == 0)
				{
					this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.dialogPushState = 0;
						return true;
					}
				}
				if (this.dialogType_ == 1 || this.dialogType_ == 2)
				{
					this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
					if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
					{
						this.dialogPushState = 1;
						return true;
					}
					// The toggle uses GetKeyDtoA; either direction flips the focus between the two
					// choices.
					if (mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 65536) || mySystem.ui.CanvasEx.GetKeyDtoA(this.gc_, 262144))
					{
						if (this.winFocus_[0] == 0)
						{
							this.winFocus_[0] = 1;
						}
						else
						{
							this.winFocus_[0] = 0;
						}
					}
				}
				// On confirm, a single-button dialog reports 0. A two-choice dialog reports its
				// focus, and accepting choice 0 also adds dialogPay_ to ap_.eventAfterAddMoney_;
				// dialogs built without a pay add 0.
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 1048576))
				{
					if (this.dialogType_ == 0)
					{
						this.dialogPushState = 0;
					}
					if (this.dialogType_ == 1 || this.dialogType_ == 2)
					{
						if (this.winFocus_[0] == 0)
						{
							this.dialogPushState = 0;
							this.ap_.eventAfterAddMoney_ += this.dialogPay_;
						}
						else
						{
							this.dialogPushState = 1;
						}
					}
					return true;
				}
			}
			// Every remaining type hands the frame to its own handler and returns that handler's
			// result directly.
			if (this.winType_ == 7)
			{
				return this.ProProfile();
			}
			if (this.winType_ == 8)
			{
				this.gc_.SetSoftLabel(string.Empty, system.BririlinText.LT("戻る"), null, null);
				if (mySystem.ui.CanvasEx.GetKeyD(this.gc_, 4194304))
				{
					return true;
				}
			}
			if (this.winType_ == 11)
			{
				return this.DebugProcess();
			}
			if (this.winType_ == 12)
			{
				return this.ProObjSelect();
			}
			if (this.winType_ == 13)
			{
				return this.ProHumanCommand();
			}
			if (this.winType_ == 14)
			{
				return this.ProPopUpMessage();
			}
			if (this.winType_ == 17)
			{
				return this.ProProblem();
			}
			if (this.winType_ == 19)
			{
				return this.ProAddRoomSelect();
			}
			if (this.winType_ == 20)
			{
				return this.ProAddAssistant();
			}
			if (this.winType_ == 21)
			{
				return this.ProDismissAssistant();
			}
			if (this.winType_ == 22)
			{
				return this.ProWritingComplete();
			}
			if (this.winType_ == 23)
			{
				return this.ProSelectPublisher();
			}
			if (this.winType_ == 24)
			{
				return this.ProGrowUp();
			}
			if (this.winType_ == 25)
			{
				return this.ProCreateStart();
			}
			if (this.winType_ == EventWindow.TYPE_DEBUG_HUMAN_ANIME)
			{
				return this.ProDebugHumanAnime();
			}
			if (this.winType_ == EventWindow.TYPE_BIG_EVENT)
			{
				return this.ProBigEvent();
			}
			if (this.winType_ == EventWindow.TYPE_DETAILS)
			{
				return this.ProDetiles();
			}
			if (this.winType_ == EventWindow.TYPE_TITLE)
			{
				return this.ProTitle();
			}
			if (this.winType_ == EventWindow.TYPE_PLAN)
			{
				return this.ProPlan();
			}
			if (this.winType_ == EventWindow.TYPE_GO_OUT_HOME)
			{
				return this.ProGoOutHome(highSpeed);
			}
			if (this.winType_ == EventWindow.TYPE_GROW_ASSI)
			{
				return this.ProGrowAssi();
			}
			if (this.winType_ == EventWindow.TYPE_USE_ITEM)
			{
				return this.ProUseItem();
			}
			if (this.winType_ == EventWindow.TYPE_PARAM_UP)
			{
				return this.ProParamUp();
			}
			if (this.winType_ == EventWindow.TYPE_FAN_LIST)
			{
				return this.ProFunList();
			}
			if (this.winType_ == EventWindow.TYPE_TROPHY)
			{
				return this.ProTrophy();
			}
			if (this.winType_ == EventWindow.TYPE_REQUEST)
			{
				return this.ProRequest();
			}
			if (this.winType_ == EventWindow.TYPE_DEAD_LINE)
			{
				return this.ProDeadLine();
			}
			if (this.winType_ == EventWindow.TYPE_READ_ONE_RESULT)
			{
				return this.ProReadOneResult();
			}
			if (this.winType_ == EventWindow.TYPE_MOVE)
			{
				return this.ProMove();
			}
			if (this.winType_ == EventWindow.TYPE_NEXT_SERIAL)
			{
				return this.ProNextSerial();
			}
			if (this.winType_ == EventWindow.TYPE_SELIAL_BALLOON)
			{
				return this.ProSerialBalloon();
			}
			if (this.winType_ == EventWindow.TYPE_SALE_COMIC)
			{
				return this.ProSaleComic();
			}
			if (this.winType_ == EventWindow.TYPE_EXE_PLAN)
			{
				return this.ProExePlan(highSpeed);
			}
			if (this.winType_ == EventWindow.TYPE_NEW_FIND)
			{
				return this.ProNewFind();
			}
			if (this.winType_ == EventWindow.TYPE_SERIAL_EVENT)
			{
				return this.ProSerialEvent();
			}
			if (this.winType_ == EventWindow.TYPE_FIND_ASSI)
			{
				return this.ProFindAssi();
			}
			if (this.winType_ == EventWindow.TYPE_WINNING)
			{
				return this.ProWinning();
			}
			if (this.winType_ == EventWindow.TYPE_RANKING)
			{
				return this.ProRanking();
			}
			if (this.winType_ == EventWindow.TYPE_GET_STATE)
			{
				return this.ProGetState();
			}
			if (this.winType_ == EventWindow.TYPE_GET_EXP)
			{
				return this.ProGetExp();
			}
			if (this.winType_ == EventWindow.TYPE_KNOW_EVENT)
			{
				return this.ProKnowEvent();
			}
			if (this.winType_ == EventWindow.TYPE_PLAY_POINT)
			{
				return this.ProPlayPoint();
			}
			if (this.winType_ == EventWindow.TYPE_COMIC_PARAM_INFO)
			{
				return this.ProComicParamInfo();
			}
			if (this.winType_ == EventWindow.TYPE_FIND_COMPANY)
			{
				return this.ProFindCompany();
			}
			if (this.winType_ == EventWindow.TYPE_FANLETTER_EVENT)
			{
				return this.ProFanLetterEvent();
			}
			if (this.winType_ == EventWindow.TYPE_CHANGE_RHYTHM)
			{
				return this.ProChangeRhythm();
			}
			if (this.winType_ == EventWindow.TYPE_BRINGING)
			{
				return this.ProBringing();
			}
			if (this.winType_ == EventWindow.TYPE_EVALUATION)
			{
				return this.ProEvaluation();
			}
			if (this.winType_ == EventWindow.TYPE_AUTO_DENIAL)
			{
				return this.ProAutoDenial();
			}
			if (this.winType_ == EventWindow.TYPE_CONFIDENCE_CHANGE)
			{
				return this.ProConfidenceChange();
			}
			if (this.winType_ == EventWindow.TYPE_RECIEVE_SERIAL)
			{
				return this.ProRecieveSerial();
			}
			if (this.winType_ == EventWindow.TYPE_FIRST_STAGE_THEME)
			{
				return this.ProFirstStageTheme();
			}
			if (this.winType_ == EventWindow.TYPE_GENERAL_REPORT)
			{
				return this.ProGeneralReport();
			}
			if (this.winType_ == EventWindow.TYPE_CIRCULATION)
			{
				return this.ProCirculation();
			}
			if (this.winType_ == EventWindow.TYPE_DELIVERY)
			{
				return this.ProDelivery();
			}
			if (this.winType_ == EventWindow.TYPE_AWARD_RACE)
			{
				return this.ProAwardRace();
			}
			if (this.winType_ == EventWindow.TYPE_PROBLEM_TRANS)
			{
				return this.ProProblemTrans();
			}
			if (this.winType_ == EventWindow.TYPE_GO_OUT_HOME_DEBUG)
			{
				return this.ProGoOutHomeDebug(highSpeed);
			}
			// Reached only when no branch returned, so processEnd_ drops back to 0 and the window
			// stays open.
			this.processEnd_ = 0;
			return false;
		}

		/// <summary>
		/// Draws one frame of the window. It sets the default font size, resets the touch list,
		/// runs the type-specific drawing, attaches touch regions, and resets the list again.
		/// </summary>
		public void Draw(bririlin.unity.ui.Graphics g)
		{
			mySystem.ui.GraphicsEx.SetFontSize(g, mySystem.ui.GraphicsEx.DEFUALT_FONT_SIZE);
			ResetTouchList();
			this._draw(g);
			// While a nested dialog_ still has push state 0, this window's touch regions are not
			// attached. The nested dialog's own Draw, called from _draw, runs its own reset,
			// attach and reset cycle.
			if (this.dialog_ == null || this.dialog_.dialogPushState != 0)
			{
				AttachTouchList(g);
			}
			ResetTouchList();
		}

		/// <summary>
		/// Every window stores its type, keeps the after value in afterExeNum, and gets a winFocus_
		/// array of focusSize slots. Event and assistant windows get 0 slots, and their Process and
		/// draw code never indexes it. The constructor also takes the shared AppData and Canvas
		/// instances and creates three blink counters of 6.
		/// </summary>
		public EventWindow(int type, int after, int focusSize)
		{
			this.winType_ = type;
			this.afterExeNum = after;
			this.winFocus_ = new int[focusSize];
			this.ap_ = main.AppData.GetInstance();
			this.gc_ = bririlin.unity.ui.Canvas.GetInstance();
			this.blinkCount_ = new mySystem.lib.counter.Counter(6);
			this.requestIcon_ = new mySystem.lib.counter.Counter(6);
			this.winBlinkCount_ = new mySystem.lib.counter.Counter(6);
		}

		/// <summary>
		/// Process と同じ振り分けで種類ごとの描画を呼ぶ。描画オフセットは最後に戻す
		/// </summary>
		private void _draw(bririlin.unity.ui.Graphics g)
		{
			if (this.winType_ == 0)
			{
				this.DrawTalk(g);
			}
			if (this.winType_ == 1)
			{
				this.DrawEvent(g);
			}
			if (this.winType_ == 2)
			{
				this.DrawNews(g);
			}
			if (this.winType_ == 3)
			{
				// 種類 2 は商品化（受ける・断る）
				if (this.dialogType_ == 2)
				{
					EventWindow.DrawCommodityDialog(g, this.dialogText_, this.winFocus_[0], this.dialogPay_, this.dialogEvId_);
				}
				else
				{
					EventWindow.DrawDialog(g, this.dialogText_, this.dialogType_, this.winFocus_[0]);
				}
			}
			if (this.winType_ == 4)
			{
				// メインメニューは左に縦並び、サブメニューは選んだ行の右
				int ty = (240 - this.menuMainList.Length * 40) / 2;
				// Main items are 40 pixels apart and centered in a height of 240; with 4 items, ty
				// is (240 - 160) / 2 = 40. The last argument is true only while no sub-menu is
				// open.
				this.DrawMenu(g, this.menuMainList, 8, ty, EventWindow.menuMainFocus_, this.menuOpenTime_, this.subMenuList == null);
				if (this.subMenuList != null)
				{
					// The sub-menu starts level with the focused main item but is clamped to fit
					// in 240. With ty 40, focus 3 and 6 sub-items, 40 + 120 = 160 is clamped to
					// 240 - 240 = 0.
					int sy = main.AppData.Clamp(ty + EventWindow.menuMainFocus_ * 40, 0, 240 - this.subMenuList.Length * 40);
					this.DrawSubMenu(g, this.subMenuList, 16 + 80, sy, this.winFocus_[0], this.subMenuOpenTime_, this.menuOpenTime_);
				}
			}
			if (this.winType_ == 5)
			{
				if (this.systemMenuType_ == 0)
				{
					// The message follows winExeNum_: one text while it is 0, the other once
					// Process has saved and moved it to 1.
					string[] text = new string[] { system.BririlinText.LT(this.winExeNum_ == 0 ? "セーブ中です" : "セーブしました") };
					EventWindow.DrawExDialog(g, system.BririlinText.LT("ｾｰﾌﾞ"), text, system.BririlinText.LT("戻る"));
				}
				if (this.systemMenuType_ == 1)
				{
					this.DrawSystemSetteng(g);
				}
				if (this.systemMenuType_ == 2)
				{
					this.DrawSystemHelp(g);
				}
				if (this.systemMenuType_ == 3)
				{
					if (this.netRank_.errState != 0)
					{
						// A ranking error replaces the ranking view with a single-button dialog of
						// the HTTP error text, which Process clears on either key.
						EventWindow.DrawDialog(g, mySystem.ui.CanvasEx.Split(this.ap_.GetHttpErrorText(), "\n"), 0, 0);
					}
					else if (this.netRank_.window_ != null)
					{
						this.netRank_.window_.Draw(g);
					}
				}
				if ((this.systemMenuType_ == 4 || this.systemMenuType_ == 5) && this.dialog_ != null)
				{
					this.dialog_.Draw(g);
				}
			}
			if (this.winType_ == 7)
			{
				this.DrawProfile(g);
			}
			if (this.winType_ == 8)
			{
				this.DrawAssiState(g);
			}
			if (this.winType_ == 11)
			{
				this.DrawDebug(g);
			}
			if (this.winType_ == 12)
			{
				this.DrawObjSelect(g);
			}
			if (this.winType_ == 13)
			{
				this.DrawHumanCommand(g);
			}
			if (this.winType_ == 14)
			{
				this.DrawPopUpMessage(g);
			}
			if (this.winType_ == 17)
			{
				this.DrawProblem(g);
			}
			if (this.winType_ == 19)
			{
				this.DrawAddRoomSelect(g);
			}
			if (this.winType_ == 20)
			{
				this.DrawAddAssistant(g);
			}
			if (this.winType_ == 21)
			{
				this.DrawDismissAssistant(g);
			}
			if (this.winType_ == 22)
			{
				this.DrawWritingComplete(g);
			}
			if (this.winType_ == 23)
			{
				this.DrawSelectPublisher(g);
			}
			if (this.winType_ == 24)
			{
				this.DrawGrowUp(g);
			}
			if (this.winType_ == 25)
			{
				this.DrawCreateStart(g);
			}
			if (this.winType_ == EventWindow.TYPE_DEBUG_HUMAN_ANIME)
			{
				this.DrawDebugHumanAnime(g);
			}
			if (this.winType_ == EventWindow.TYPE_BIG_EVENT)
			{
				this.DrawBigEvent(g);
			}
			if (this.winType_ == EventWindow.TYPE_DETAILS)
			{
				this.DrawDetiles(g);
			}
			if (this.winType_ == EventWindow.TYPE_TITLE)
			{
				this.DrawTitle(g);
			}
			if (this.winType_ == EventWindow.TYPE_PLAN)
			{
				this.DrawPlan(g);
			}
			if (this.winType_ == EventWindow.TYPE_GO_OUT_HOME || this.winType_ == EventWindow.TYPE_GO_OUT_HOME_DEBUG)
			{
				this.DrawGoOutHome(g);
			}
			if (this.winType_ == EventWindow.TYPE_GROW_ASSI)
			{
				this.DrawGrowAssi(g);
			}
			if (this.winType_ == EventWindow.TYPE_USE_ITEM)
			{
				this.DrawUseItem(g);
			}
			if (this.winType_ == EventWindow.TYPE_PARAM_UP)
			{
				this.DrawParamUp(g);
			}
			if (this.winType_ == EventWindow.TYPE_FAN_LIST)
			{
				this.DrawFunList(g);
			}
			if (this.winType_ == EventWindow.TYPE_TROPHY)
			{
				this.DrawTrophy(g);
			}
			if (this.winType_ == EventWindow.TYPE_REQUEST)
			{
				this.DrawRequest(g);
			}
			if (this.winType_ == EventWindow.TYPE_DEAD_LINE)
			{
				this.DrawDeadLine(g);
			}
			if (this.winType_ == EventWindow.TYPE_READ_ONE_RESULT)
			{
				this.DrawReadOneResult(g);
			}
			if (this.winType_ == EventWindow.TYPE_MOVE)
			{
				this.DrawMove(g);
			}
			if (this.winType_ == EventWindow.TYPE_NEXT_SERIAL)
			{
				this.DrawNextSerial(g);
			}
			if (this.winType_ == EventWindow.TYPE_SELIAL_BALLOON)
			{
				this.DrawSerialBalloon(g);
			}
			if (this.winType_ == EventWindow.TYPE_SALE_COMIC)
			{
				this.DrawSaleComic(g);
			}
			if (this.winType_ == EventWindow.TYPE_EXE_PLAN)
			{
				this.DrawExePlan(g);
			}
			if (this.winType_ == EventWindow.TYPE_NEW_FIND)
			{
				this.DrawNewFind(g);
			}
			if (this.winType_ == EventWindow.TYPE_SERIAL_EVENT)
			{
				this.DrawSerialEvent(g);
			}
			if (this.winType_ == EventWindow.TYPE_FIND_ASSI)
			{
				this.DrawFindAssi(g);
			}
			if (this.winType_ == EventWindow.TYPE_WINNING)
			{
				this.DrawWinning(g);
			}
			if (this.winType_ == EventWindow.TYPE_RANKING)
			{
				this.DrawRanking(g);
			}
			if (this.winType_ == EventWindow.TYPE_GET_STATE)
			{
				this.DrawGetState(g);
			}
			if (this.winType_ == EventWindow.TYPE_GET_EXP)
			{
				this.DrawGetExp(g);
			}
			if (this.winType_ == EventWindow.TYPE_KNOW_EVENT)
			{
				this.DrawKnowEvent(g);
			}
			if (this.winType_ == EventWindow.TYPE_PLAY_POINT)
			{
				this.DrawPlayPoint(g);
			}
			if (this.winType_ == EventWindow.TYPE_COMIC_PARAM_INFO)
			{
				this.DrawComicParamInfo(g);
			}
			if (this.winType_ == EventWindow.TYPE_FIND_COMPANY)
			{
				this.DrawFindCompany(g);
			}
			if (this.winType_ == EventWindow.TYPE_FANLETTER_EVENT)
			{
				this.DrawFanLetterEvent(g);
			}
			if (this.winType_ == EventWindow.TYPE_CHANGE_RHYTHM)
			{
				this.DrawChangeRhythm(g);
			}
			if (this.winType_ == EventWindow.TYPE_BRINGING)
			{
				this.DrawBringing(g);
			}
			if (this.winType_ == EventWindow.TYPE_EVALUATION)
			{
				this.DrawEvaluation(g);
			}
			if (this.winType_ == EventWindow.TYPE_AUTO_DENIAL)
			{
				this.DrawAutoDenial(g);
			}
			if (this.winType_ == EventWindow.TYPE_CONFIDENCE_CHANGE)
			{
				this.DrawConfidenceChange(g);
			}
			if (this.winType_ == EventWindow.TYPE_RECIEVE_SERIAL)
			{
				this.DrawRecieveSerial(g);
			}
			if (this.winType_ == EventWindow.TYPE_FIRST_STAGE_THEME)
			{
				this.DrawFirstStageTheme(g);
			}
			if (this.winType_ == EventWindow.TYPE_GENERAL_REPORT)
			{
				this.DrawGeneralReport(g);
			}
			if (this.winType_ == EventWindow.TYPE_CIRCULATION)
			{
				this.DrawCirculation(g);
			}
			if (this.winType_ == EventWindow.TYPE_DELIVERY)
			{
				this.DrawDelivery(g);
			}
			if (this.winType_ == EventWindow.TYPE_AWARD_RACE)
			{
				this.DrawAwardRace(g);
			}
			if (this.winType_ == EventWindow.TYPE_PROBLEM_TRANS)
			{
				this.DrawProblemTrans(g);
			}
			mySystem.ui.GraphicsEx.SetOffsetPos(0, 0);
		}

		/// <summary>
		/// 会話ウィンドウ：名前、顔、今の文
		/// </summary>
		private void DrawTalk(bririlin.unity.ui.Graphics g)
		{
			main.AppData.DrawWindow(g, -1, this.talkCharName_, EventWindow.DISP_WINDOW_WITDH, 96, 1, null, true, false);
			// 顔の無い人 (int.MinValue: 工務店など) は顔を出さない
			if (this.talkHeadID_ != int.MinValue)
			{
				mySystem.ui.GraphicsEx.SetClipEx(g, 6, 24, 44, 66);
				objects.Human.DrawHuman(g, 2, this.talkCharCount_.GetPassCount(), this.talkHeadID_, this.talkBodyID_, 16, 66);
				mySystem.ui.GraphicsEx.ClearClipEx(g);
			}
			g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
			// English draws the talk TextLayouts through DrawTextLayout at y 26. Other languages
			// draw the current page's MyString at y 42. Both start at x 56.
			if (bririlin.unity.util.Language.English())
			{
				this.DrawTextLayout(g, 56, 26);
			}
			else
			{
				this.talkStr_[this.winFocus_[0]].DrawString(g, 56, 42, 1);
			}
			EventWindow.AddTouchListEx(2);
		}

		/// <summary>
		/// イベントウィンドウ：文（3 は漫画賞の絵と紙吹雪、5 は機材のレベルアップ）
		/// </summary>
		private void DrawEvent(bririlin.unity.ui.Graphics g)
		{
			int w = EventWindow.DISP_DIALOG_WITDH;
			int h = EventWindow.DISP_DIALOG_HEIGHT;
			string[] text = this.eventText_;
			string title = system.BririlinText.LT("イベント");
			// Type 5 ignores eventText_ and shows only one name, looked up in ap_.objData_ by
			// eventLvUpObjDefType_ and eventLvUpObjType_.
			if (this.eventType == 5)
			{
				title = system.BririlinText.LT("機材のレベルアップ");
				text = new string[] { this.ap_.objData_[this.eventLvUpObjDefType_][this.eventLvUpObjType_].name };
			}
			main.AppData.DrawWindow(g, 0, title, w, h, 1, null, true, false);
			int ty = 40;
			// The trophy image is drawn at x w / 2 - 26, which is 84 for the 220 width, and the
			// text start moves from 40 to 92.
			if (this.eventType == 3)
			{
				mySystem.ui.GraphicsEx.DrawImageEx(g, this.ap_.trophyImg_.GetImg(this.eventTitleID_), w / 2 - 26, 24);
				ty = 92;
			}
			g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
			// Lines are centered across the window width, 16 pixels apart.
			for (int i = 0; i < text.Length; i++)
			{
				mySystem.ui.GraphicsEx.DrawAnchorString(g, text[i], 0, ty + i * 16, w, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
			}
			if (this.obj_list != null)
			{
				// 紙吹雪 { 色, x, y, dx, dy, コマ } は画面の座標。コマで幅が変わる
				int[] colors = new int[] { bririlin.unity.ui.Graphics.GetColorOfRGB(255, 96, 96), bririlin.unity.ui.Graphics.GetColorOfRGB(255, 208, 64), bririlin.unity.ui.Graphics.GetColorOfRGB(96, 192, 96), bririlin.unity.ui.Graphics.GetColorOfRGB(96, 144, 255), bririlin.unity.ui.Graphics.GetColorOfRGB(255, 144, 224) };
				mySystem.ui.GraphicsEx.SetOffsetPos(0, 0);
				for (int i = 0; i < this.obj_list.Length; i++)
				{
					object[] obj = this.obj_list[i];
					// obj[0] indexes the five colors above. Offset and coordinates come from the
					// particle data, not from the window layout.
					g.SetColor(colors[(int)obj[0]]);
					mySystem.ui.GraphicsEx.FillRectEx(g, (int)obj[1], (int)obj[2], 1 + (int)obj[5] % 3, 3);
				}
			}
			EventWindow.AddTouchListEx(2);
		}

		/// <summary>
		/// ニュースウィンドウ：見出しとページ
		/// </summary>
		private void DrawNews(bririlin.unity.ui.Graphics g)
		{
			int w = EventWindow.DISP_WINDOW_WITDH;
			int h = 218;
			// The page count comes from the rendering the language uses, which matches the array
			// Process pages through.
			int pages = bririlin.unity.util.Language.English() ? this.textLays_.Length : this.newsText_.Length;
			string title = this.newsHeadLine_;
			if (1 < pages)
			{
				// With more than one page, the title gains a position; focus 1 of 3 pages shows
				// 2/3.
				title = title + "\u3000" + (this.winFocus_[0] + 1) + "/" + pages;
			}
			main.AppData.DrawWindow(g, -1, title, w, h, 0, null, true, false);
			main.AppData.DrawBox(g, 8, 26, 218, 166);
			g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
			if (bririlin.unity.util.Language.English())
			{
				this.DrawTextLayout(g, 12, 32);
			}
			else
			{
				string[] lines = this.newsText_[this.winFocus_[0]];
				for (int i = 0; i < lines.Length; i++)
				{
					mySystem.ui.GraphicsEx.DrawStringEx(g, lines[i], 14, 46 + i * 20, 1);
				}
			}
			EventWindow.AddTouchListEx(2);
			if (1 < pages)
			{
				// Page arrows and two touch strips, each 120 wide and 24 high, covering left and
				// right halves of the top, appear only with several pages.
				main.AppData.DrawMoveArrow(g, 1, 2, 20, 5, EventWindow.DISP_PAGE_ARRORW_SPACE);
				EventWindow.AddTouchListEx(1, 0, 0, 120, 24, 65552, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
				EventWindow.AddTouchListEx(1, 120, 0, 120, 24, 65554, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
			}
		}

		/// <summary>
		/// アシスタントの状態：名前、姿、月給、能力。下のボタンは戻る
		/// </summary>
		private void DrawAssiState(bririlin.unity.ui.Graphics g)
		{
			int w = EventWindow.DISP_WINDOW_WITDH;
			int h = 218;
			// The data row comes from ap_.assiData_ by the human's assistantID_. Name, pay, the
			// two parameters and the introduction come from that row, and head and body come from
			// the human.
			script.AssistantData assistant = this.ap_.assiData_[this.assiState_.assistantID_];
			string title = system.BririlinText.LT("アシスタント") + system.BririlinText.LT("の情報");
			if (bririlin.unity.util.Language.English())
			{
				title = system.BririlinText.LT("アシスタント") + " " + system.BririlinText.LT("の情報");
			}
			main.AppData.DrawWindow(g, -1, title, w, h, 1, null, true, false);
			main.AppData.DrawBox(g, 8, 45, 218, 137);
			g.SetColor(mySystem.ui.GraphicsEx.DEFAULT_COLOR_BLACK);
			mySystem.ui.GraphicsEx.DrawAnchorString(g, assistant.name, 0, 38, w, 0, mySystem.ui.GraphicsEx.ANCHOR_WIDTH_CENTER);
			objects.Human.DrawHuman(g, 0, this.assiState_.headID_, this.assiState_.bodyID_, 38, 89);
			mySystem.ui.GraphicsEx.DrawStringEx(g, system.BririlinText.LT("月給"), 96, 76, 1);
			mySystem.ui.GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>万円", mySystem.ui.CanvasEx.CommaSeparate(assistant.pay_)), 185, 76, 2);
			// Two parameter columns: labels from skillStrList entries 1 and 2 at x 41 and 136,
			// numbers at x 108 and 202.
			for (int i = 0; i < 2; i++)
			{
				mySystem.ui.GraphicsEx.DrawStringEx(g, resource.Player.skillStrList[i + 1], 41 + i * 95, 148, 1);
				main.AppData.DrawNumImage(g, this.ap_.commonImg.GetImg(1), string.Empty + assistant.param_[i], 108 + i * 94, 137, 1, 80, 8, 12, 0, 4);
			}
			mySystem.ui.GraphicsEx.DrawAnchorString(g, assistant.introduce, w / 2, 176, 2);
			EventWindow.DrawGeneralBottom(g, w / 2 - 40, h - 17, system.BririlinText.LT("戻る"), false);
			// The touch region covers the bottom button: 80 wide, starting 34 above the window's
			// bottom edge.
			EventWindow.AddTouchListEx(4, w / 2 - 40, h - 34, 80, 24, 22, null);
		}

		public int GetWindowType()
		{
			return this.winType_;
		}

		/// <summary>
		/// Width of event windows; DrawEvent centers the text and the trophy image within it.
		/// </summary>
		public const int DISP_DIALOG_WITDH = 220;
		public const int DISP_DLG_BOX_SIZE = 216;
		public const int SELECT_PUBLISHER_DENIAL = 1;
		public const int SELECT_PUBLISHER_MAIN = 0;
		/// <summary>
		/// Type codes compared with winType_ in both Process and _draw, alongside the literal codes
		/// 0 to 25 used there.
		/// </summary>
		public const int TYPE_AWARD_RACE = 67;
		public const int TYPE_BRINGING = 58;
		public const int TYPE_CIRCULATION = 65;
		public const int TYPE_CONFIDENCE_CHANGE = 61;
		public const int TYPE_DELIVERY = 66;
		public const int TYPE_EXE_PLAN = 44;
		public const int TYPE_FANLETTER_EVENT = 56;
		public const int TYPE_FIRST_STAGE_THEME = 63;
		public const int TYPE_GENERAL_REPORT = 64;
		public const int TYPE_GET_EXP = 51;
		public const int TYPE_KNOW_EVENT = 52;
		public const int TYPE_NEW_FIND = 45;
		public const int TYPE_NEXT_SERIAL = 41;
		public const int TYPE_PARAM_UP = 34;
		public const int TYPE_PLAN = 30;
		public const int TYPE_PLAY_POINT = 53;
		public const int TYPE_TITLE = 29;
		public const int TYPE_USE_ITEM = 33;

		public static objects.ObjectBase.BALLOON[] bringingComment_;
		public static java.util.Vector<sEvTouchPoint> evTouchList_ = new java.util.Vector<sEvTouchPoint>();
		// メインメニューの項目 { { 見出し }, { サブメニューの実行コード } }。見出しだけなら見出しが実行コード
		// （コードは menuStrList の番号。1 は外出、ほかは GetMenuWindow）
		public static int[][] menuAssistant = new int[][] { new int[] { 2 }, new int[] { 9, 10 } };
		public static int[][] menuCreate = new int[][] { new int[] { 0 } };
		public static int[][] menuGoingOut = new int[][] { new int[] { 1 } };
		public static int[][] menuInfo = new int[][] { new int[] { 3 }, new int[] { 13, 14, 24, 15, 25, 16 } };
		/// <summary>
		/// Static, so the highlighted main item is kept across menu instances. Process and _draw
		/// both index menuExeList with it.
		/// </summary>
		public static int menuMainFocus_;
		public static int[][] menuProblem = new int[][] { new int[] { 21 }, new int[] { 22, 23 } };
		// メニューの文字 [コード]（空は使わない番号）
		public static string[] menuStrList = new string[]
		{
			system.BririlinText.LT("まんがを描く"),	// 0 創作
			system.BririlinText.LT("出かける"),		// 1 外出
			system.BririlinText.LT("アシスタント"),	// 2
			system.BririlinText.LT("情報"),			// 3
			system.BririlinText.LT("システム"),		// 4
			system.BririlinText.LT("出かける"),		// 5 外出（サブメニューから）
			string.Empty,
			string.Empty,
			string.Empty,
			system.BririlinText.LT("雇用する"),		// 9 採用
			system.BririlinText.LT("解雇する"),		// 10 解雇
			string.Empty,
			string.Empty,
			system.BririlinText.LT("プロフィール"),	// 13
			system.BririlinText.LT("作品詳細"),		// 14
			system.BririlinText.LT("漫画賞"),			// 15 15
			system.BririlinText.LT("ﾈｯﾄﾗﾝｷﾝｸﾞ"),		// 16 16
			system.BririlinText.LT("ｾｰﾌﾞ"),			// 17
			system.BririlinText.LT("設定"),			// 18
			system.BririlinText.LT("遊び方"),			// 19
			system.BririlinText.LT("ゲーム終了"),		// 20
			system.BririlinText.LT("行動"),			// 21
			system.BririlinText.LT("修行する"),		// 22
			system.BririlinText.LT("買い物"),			// 23
			system.BririlinText.LT("出版社"),			// 24
			system.BririlinText.LT("資産ﾗﾝｷﾝｸﾞ"),		// 25
		};
		/// <summary>
		/// The sub-codes 17 to 20 index menuStrList like every other menu code.
		/// </summary>
		public static int[][] menuSystem = new int[][] { new int[] { 4 }, new int[] { 17, 18, 19, 20 } };
		// 人・機材・部屋のコマンド [mode]（番号は selectCommandStrList。0-2 は生活リズム）
		public static int[][] selectCommandList = new int[][] { new int[] { 0, 1, 2, 7 }, new int[] { 4, 5 }, new int[] { 4, 5 } };
		public static string[] selectCommandStrList = new string[]
		{
			system.BririlinText.LT("過酷"),
			system.BririlinText.LT("ふつう"),
			system.BririlinText.LT("ゆったり"),
			system.BririlinText.LT("休憩"),
			system.BririlinText.LT("機材"),			// 4 置き換え（機材・部屋で書き換える）
			system.BririlinText.LT("置く"),
			system.BririlinText.LT("戻す"),
			system.BririlinText.LT("プロフィール"),
			system.BririlinText.LT("使う"),
			system.BririlinText.LT("レベルアップ"),
		};

		public int aboutFrame_;
		public int addAssCount_;
		public java.util.Vector addAssiList_;
		public int addKnowPoint_;
		public int addRoomBlackCount_;
		public int addRoomFlag_;
		public int[] addRoomList_;
		public mySystem.lib.geom.Vector2D addRoomPos_;
		public int[] addRoomPrice_;
		public objects.Room addTmpRoom_;
		/// <summary>
		/// The after argument of the factory, kept as given; the dialogs nested by the system menu
		/// pass -1.
		/// </summary>
		public int afterExeNum;
		public objects.Human assiState_;
		public mySystem.lib.geom.Vector2D bigBalloonPos_;
		public bool bigEventBgmFlag_;
		public int bigEventEndWait_;
		public java.util.Vector bigEventHumans_;
		public int bigEventHumanWait_;
		public int bigEventMovieColWait_;
		public long bigEventMovieCount_;
		public long bigEventMovieHumanNum_;
		public long bigEventMovieSubRate_;
		public int bigEventMovieWaitCount_;
		public int bigEventNextWait_;
		public int bigEventSaleAddWait_;
		public int bigEventSubRate_;
		public int bigEventWindowType_;
		public mySystem.lib.counter.Counter blinkCount_;
		public int bokuno_atamaga_henni_nacchauyo;
		public int bringingCount_;
		public int bringingStep_;
		public int changeRhythmOldState_;
		public int circulationCount_;
		public int[] circulationValue_;
		public objects.Human commandHuman_;
		public int confidenceChangeCount_;
		public int confidenceChangeType;
		public Comic createComic;
		public int createMode_;
		public int createReturnState_;
		public int[] createSettingList_;
		public java.util.Vector createStageList_;
		public mySystem.lib.geom.Vector2D createStartKnowFocus_;
		public mySystem.lib.geom.Vector2D createStartStageFocus_;
		public mySystem.lib.geom.Vector2D createStartThemeFocus_;
		public mySystem.lib.geom.Vector2D createStartTmpFocus_;
		public java.util.Vector createThemeList_;
		public int deadLineDay_;
		public int deadLineDontPassCount_;
		public script.Publisher deadLinePub_;
		public java.util.Vector deadLineStock_;
		public int debugFocus_;
		public int debugGoOutCount;
		public mySystem.lib.counter.Counter[] debugHumanAnime_;
		public int debugHumanAnimeBodyID_;
		public int debugHumanAnimeFocus_;
		public int debugHumanAnimeHeadID_;
		public mySystem.lib.geom.Vector2D debugHumanAnimeScroll_;
		public bool debugKnowEventMode_;
		public int debugPageFocus_;
		public string[] debugStr_;
		public bool deliveryFlag_;
		public int denialType;
		public java.util.Vector detailsComicList_;
		public mySystem.lib.geom.Vector2D detailsFocus_;
		/// <summary>
		/// Nested dialog owned by a system menu window of type 4 or 5. The parent's Process drives
		/// it, and the parent's _draw draws it.
		/// </summary>
		public EventWindow dialog_;
		public int dialogEvId_;
		public int dialogPay_;
		/// <summary>
		/// Starts at 0 before any choice is made, so a parent reads it only after the dialog's
		/// Process has returned true.
		/// </summary>
		public int dialogPushState;
		public string[] dialogText_;
		public int dialogType_;
		public java.util.Vector dismissAssi_;
		public bool editComicName_;
		public bool evasionFlag_;
		/// <summary>
		/// Event-window counter; twice its pass count is the animation frame that unlocks the close
		/// keys after 54.
		/// </summary>
		public mySystem.lib.counter.Counter eventAnimCount_;
		public int eventLvUpObjDefType_;
		public int eventLvUpObjType_;
		public int eventPayPrice_;
		/// <summary>
		/// False until the first event-window frame has tried to play its sound.
		/// </summary>
		public bool eventSeCheck_;
		public int eventSeID_;
		public string[] eventText_;
		/// <summary>
		/// Trophy image index for type 3 event windows, passed to ap_.trophyImg_.GetImg.
		/// </summary>
		public int eventTitleID_;
		public int eventType;
		public script.PlanData exePlan_;
		public int[] exePlanAddPoint_;
		public int exePlanAllMinute_;
		public int exePlanBlackCount_;
		public Comic exePlanComic_;
		public int exePlanMaxTime_;
		public int exePlanNowMinute_;
		public int exePlanOldMinute_;
		public string[] exePlanStr_;
		public int exePlanTalkFocus_;
		public int exePlanTime_;
		public mySystem.lib.graphics.MyString[] exePlanWord_;
		public int[] fanAddAnimPos_;
		public int[] fanAddList_;
		public script.Publisher fanAddPub_;
		public FanLetterEvent fanletterEvent_;
		public java.util.Vector findAssiList_;
		public java.util.Vector findCompanyList_;
		public int generalReportCount_;
		public int generalReportType;
		public int[] generalReportVal_;
		public string getExpExplain_;
		public int getExpPoint_;
		public mySystem.lib.counter.Counter getExpPointCount_;
		public bool getExpSeFlag_;
		public int getStateAnim_;
		public mySystem.lib.geom.Vector2D getStateFocus_;
		public java.util.Vector getStateList_;
		public int getStateType_;
		public mySystem.lib.graphics.MyString getStateWord_;
		public int goOutAllMinute_;
		public int goOutAnimStep_;
		public int goOutAnimWait_;
		public int goOutExeAllMoney_;
		public int goOutExeDispOldPoint_;
		public bool goOutExeEventFlag_;
		public int goOutExePoint_;
		public string goOutExeStr_;
		public int goOutExeType_;
		public int goOutExeTypeId_;
		public bool goOutHaveCarFlag_;
		public int goOutNowMinute_;
		public int goOutTime_;
		public bool grandFinal_;
		public int[] growSubScriptData_;
		public int growSubScriptFrame_;
		public int growSubScriptOldDispPoint_;
		public int growSubScriptPoint_;
		public bool growSuperUp_;
		public java.util.Vector growUpAssi_;
		public int growUpAssiFlag_;
		public int growUpAssiIndex_;
		public objects.ObjectBase.BALLOON growUpBalloonType_;
		public mySystem.lib.counter.Counter growUpBlinkCount_;
		public mySystem.lib.counter.Counter growUpCount_;
		public script.ProblemData growUpData_;
		public int[] growUpPoint_;
		public int[] growUpPointPos_;
		public objects.Room growUpRoom_;
		public java.util.Vector growUpStar_;
		public int growUpStepCount_;
		public mySystem.lib.geom.Vector2D helpFocus_;
		public int helpItemFocus_;
		public string[][] helpTxt_;
		public int KeyAnimeT_;
		public int knowEventAnim_;
		/// <summary>
		/// Main menu entries, each an int[][] shaped like the static menu tables; menuMainList
		/// holds the matching localized headings.
		/// </summary>
		public java.util.Vector menuExeList;
		public string[] menuMainList;
		/// <summary>
		/// Frames since the main menu opened, capped at 3 by Process.
		/// </summary>
		public int menuOpenTime_;
		public mySystem.lib.graphics.MyString messageStr_;
		public int moveBlackCount_;
		public string moverName_;
		public NetRank.RankSample netRank_;
		public int newFindAnimCount_;
		public java.util.Vector newFindAssi_;
		public java.util.Vector newFindCompany_;
		public java.util.Vector newFindList_;
		public int newGameBirthDay_ = 1;
		public int newGameBirthMonth_ = 1;
		public int newGameDataSelect_;
		public string newGameFamilyName_;
		public int newGameGender_;
		public int newGameImgType_;
		public string newGameName_;
		public int newGameRoadSelectFocus_;
		public int newsAttribute_;
		public string newsHeadLine_;
		/// <summary>
		/// Pages of rows for the non-English news path. Process pages through the first dimension,
		/// and DrawNews draws the rows 20 pixels apart.
		/// </summary>
		public string[][] newsText_;
		public bool nextGameFlag_;
		public int nextGameSelect_;
		public bool nextRankDownFlag_;
		/// <summary>
		/// Confetti particles for type 3 event windows; null until the first such frame.
		/// </summary>
		public object[][] obj_list;
		public int[] oldSerialParam_;
		public java.util.Vector openPublisherList_;
		public string orgObjName_;
		public bool paramObjLevelUpFlag_;
		public int paramUpDef_;
		public string paramUpExpWord_;
		public int[] paramUpList_;
		public bool paramUpMoveFlag_;
		public int[] paramUpPos_;
		public string paramUpTitle_;
		public int paramUpType_;
		public string paramUpWord_;
		public int planSize_;
		public int popupBodyID_;
		public int popupHeadID_;
		public int popupMode_;
		public mySystem.lib.geom.Vector2D popupPos_;
		public int popupStopWait_;
		public int popupType_;
		public int[] problemFocus_;
		/// <summary>
		/// Index 0 holds attribute 0 problems; index 1 holds attribute 1 problems, repeated once
		/// per owned count.
		/// </summary>
		public java.util.Vector[] problemList_;
		public int[] problemNewWait_;
		public int problemTransCount_;
		public int problemTransPoint_;
		public script.ProblemData problemTransData_;
		public int[] problemWorkFocus_;
		/// <summary>
		/// Set to 1 at the start of each Process call, and back to 0 when no branch returned.
		/// </summary>
		public int processEnd_;
		public java.util.Vector profilePlanList_;
		public java.util.Vector rankingList_;
		public NetRankPoint rankPoint_;
		public string rankTitle_;
		public int readOneResult_;
		public int readOneResultExp_;
		public int readOneResultPay_;
		public int readOneResultType_;
		public mySystem.lib.counter.Counter requestIcon_;
		public script.Publisher requestPub_;
		public int restCheck_;
		public script.Publisher resultPub_;
		public objects.RoomObject roomObj_;
		public Comic saleComic_;
		public script.Publisher salePub_;
		public int scrollFocus_;
		public Comic seCom_;
		public script.SerialEvent seEvent_;
		public int[] selectCommandList_;
		public mySystem.lib.geom.Vector2D selectCommandPos_;
		public objects.RoomObject selectObj_;
		public int selectObjDefType_;
		public int[] selectObjList_;
		public int[] selectObjPointPos_;
		public int[] selectObjTmpPoint_;
		public int selectObjWorkFocus_;
		public int selectPubMode_;
		public int selectWindowOpenCount_;
		public script.Publisher sePub_;
		public int serialEndCheck_;
		public bool slowFlag_;
		public int stageThemeCount_;
		public int stageThemeIndex;
		public int stageThemePoint;
		public int stageThemeType;
		/// <summary>
		/// Null while the main list has focus; otherwise the localized sub-menu entries.
		/// </summary>
		public string[] subMenuList;
		public int subMenuOpenTime_;
		/// <summary>
		/// Sub-screen of a system menu window: 0 save, 1 settings, 2 help, 3 ranking, 4 and 5
		/// confirmation dialogs.
		/// </summary>
		public int systemMenuType_;
		public int talkBodyID_;
		public mySystem.lib.counter.Counter talkCharCount_;
		public string talkCharName_;
		public int talkHeadID_;
		/// <summary>
		/// Non-English talk pages, indexed by winFocus_[0].
		/// </summary>
		public mySystem.lib.graphics.MyString[] talkStr_;
		/// <summary>
		/// English-path layouts: one per talk row, or one per news page.
		/// </summary>
		public bririlin.unity.ui.TextLayout[] textLays_;
		public int titleEndingFocus_;
		public int titleHeadID_;
		public int titleMode_;
		public mySystem.lib.geom.Vector2D titlereReSize_;
		public int titleSelectType_;
		public mySystem.lib.geom.Vector2D trophyFocus_;
		public int trophyPageFocus_;
		public int useItemMode_;
		public objects.RoomObject useItemObj_;
		public mySystem.lib.counter.Counter winBlinkCount_;
		public Comic winCom_;
		public bool winningBgmFlag_;
		public int winningBlackCount_;
		public int winningIndex_;
		public java.util.Vector winningList_;
		public bool winningRoolFlag_;
		public string winningStr_;
		public mySystem.lib.counter.Counter winningStrCount_;
		public mySystem.lib.graphics.MyString winningWord_;
		public mySystem.lib.counter.Counter winningWordEndCnt_;
		public script.Publisher winPub_;
		/// <summary>
		/// Selects the branch in Process and in _draw; it is set once in the constructor.
		/// </summary>
		public int winType_;
		public int writingCompFlyingPos_;
		public int writingCompParamCheckFocus_;
		public int writingCompPublishIndex_;
		public Comic writingCompStockComic_;
		public mySystem.lib.graphics.MyString writingCompWord_;
	}
}
