/*
 * Runs three event windows, one for hiring assistants, one for dismissing them and one for what
 * follows a finished comic. Each Pro method is called repeatedly and advances a small state
 * machine held in winExeNum_; it returns true when the window should close. The matching Draw
 * method renders whatever that state shows. The methods share winFocus_[0] for the list cursor and
 * dialog_ for a confirmation or selection window that later calls poll. Follow-up messages and
 * events are pushed onto ap_.subEvent, and refreshBackImgFlag_ is set whenever the screen behind
 * changes.
 */
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem.lib;
using mySystem.lib.counter;
using mySystem.lib.graphics;
using mySystem.ui;
using objects;
using kfw.panel;
using script;
using system;
using UnityEngine;

namespace resource
{
	public partial class EventWindow
	{
		/// <summary>
		/// In state 3 it queues a message and closes at once. State 0 queues a talk window
		/// announcing how many candidates there are and moves to state 1. State 1 browses
		/// addAssiList_ and checks whether the focused candidate can be hired. State 2 waits on the
		/// confirmation dialog.
		/// </summary>
		private bool ProAddAssistant()
		{
			if (winExeNum_ == 3)
			{
				// Insertion at index 0 places this message ahead of anything already waiting in
				// ap_.subEvent.
				ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("アシスタント候補がいません")), 0);
				return true;
			}
			if (winExeNum_ == 0)
			{
				Human playerHuman = ap_.GetPlayerHuman();
				ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, playerHuman.headID_, playerHuman.bodyID_, BririlinText.LT("主人公"), new string[1]
				{
					BririlinText.LT("<0>名の応募がありました。", addAssiList_.Size())
				}), 0);
				winExeNum_ = 1;
			}
			else if (winExeNum_ == 1)
			{
				// In the browsing state, key code 4194304 ends the window without hiring anyone.
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
				if (CanvasEx.GetKeyD(gc_, 4194304))
				{
					return true;
				}
				winFocus_[0] = FocusPro(winFocus_[0], addAssiList_.Size(), 1);
				if (CanvasEx.GetKeyD(gc_, 1048576))
				{
					// Each addAssiList_ entry is an int array whose first element indexes
					// ap_.assiData_.
					int[] candidate = (int[])addAssiList_.ElementAt(winFocus_[0]);
					AssistantData assistantData = ap_.assiData_[candidate[0]];
					// Counts seats as objects of defType 3 inside rooms whose attribute_ is 4,
					// across every row of ap_.room_.
					int chairCount = 0;
					for (int i = 0; i < ap_.room_.Length; i++)
					{
						Room[] rooms = ap_.room_[i];
						foreach (Room room in rooms)
						{
							if (room.attribute_ == 4)
							{
								RoomObject[] roomObjs = room.obj_;
								foreach (RoomObject roomObject in roomObjs)
								{
									if (roomObject.defType == 3)
									{
										chairCount++;
									}
								}
							}
						}
					}
					// Humans whose GetDefType() is 1 are the ones this file treats as hired
					// assistants.
					int assiCount = 0;
					for (int k = 0; k < ap_.human_.Size(); k++)
					{
						Human human = (Human)ap_.human_.ElementAt(k);
						if (human.GetDefType() == 1)
						{
							assiCount++;
						}
					}
					refreshBackImgFlag_ = true;
					// A seat must remain for the new hire. With 3 seats and 3 assistants, 3 < 4,
					// so the hire is refused; 4 seats would allow it. Money may reach exactly
					// zero: haveMoney 500 and pay_ 500 give 0, which passes.
					if (chairCount < assiCount + 1)
					{
						ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("席が空いていません")), 0);
					}
					else if (0 <= ap_.player.haveMoney - assistantData.pay_)
					{
						// The confirmation is kept in dialog_ rather than queued, so that state 2
						// can poll it and read its result.
						dialog_ = CreateDialogWindow(-1, BririlinText.LT("<0>さんを\n雇いますか", assistantData.name), 1);
						winExeNum_ = 2;
					}
					else
					{
						ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("お金が足りません")), 0);
					}
				}
			}
			else if (winExeNum_ == 2 && dialog_.Process())
			{
				refreshBackImgFlag_ = true;
				if (dialog_.dialogPushState == 0)
				{
					int[] candidate = (int[])addAssiList_.ElementAt(winFocus_[0]);
					AssistantData assistantData2 = ap_.assiData_[candidate[0]];
					ap_.player.haveMoney -= assistantData2.pay_;
					// Sets this assistant's plan entry in openPlan_ to 0. Dismissing the last
					// assistant who holds that plan sets it back to 1.
					ap_.player.openPlan_[assistantData2.havePlan_] = 0;
					Human human2 = new Human();
					human2.AssistantInit(assistantData2);
					Vector vector = ap_.GetRoomAllObj();
					// Registers at most two free objects of defType 0 or 3 to the new assistant's
					// ID; int.MinValue in deskRegistNum_ marks an object as free. The loop keeps
					// scanning but stops assigning after two, and dismissal clears every object
					// that carries the ID.
					int assignedCount = 0;
					for (int m = 0; m < vector.Size(); m++)
					{
						RoomObject roomObject2 = (RoomObject)vector.ElementAt(m);
						if (assignedCount < 2 && (roomObject2.defType == 0 || roomObject2.defType == 3) && roomObject2.deskRegistNum_ == int.MinValue)
						{
							roomObject2.deskRegistNum_ = assistantData2.ID;
							assignedCount++;
						}
					}
					// The new hire gets assiMode_ 4 if any existing assistant is already in mode
					// 4, or if the player's actionState[1] is 0. Otherwise it keeps whatever
					// AssistantInit set.
					bool anyCreating = false;
					for (int n = 0; n < ap_.human_.Size(); n++)
					{
						Human human3 = (Human)ap_.human_.ElementAt(n);
						if (human3.GetDefType() == 1 && human3.assiMode_ == 4)
						{
							anyCreating = true;
						}
					}
					if (anyCreating)
					{
						human2.assiMode_ = 4;
					}
					else if (ap_.player.actionState[1] == 0)
					{
						human2.assiMode_ = 4;
					}
					// Staggers movement by the number of hires made in this window: the first gets
					// 0, the second 10 and the third 20.
					human2.moveWait_ = addAssCount_ * 10;
					addAssCount_++;
					ap_.human_.AddElement(human2);
					// Renumbers arrayID_ for all assistants from 0 in list order, so the new one
					// gets the next index and the numbers stay contiguous.
					int assiIndex = 0;
					for (int humanIndex = 0; humanIndex < ap_.human_.Size(); humanIndex++)
					{
						Human human4 = (Human)ap_.human_.ElementAt(humanIndex);
						if (human4.GetDefType() == 1)
						{
							human4.arrayID_ = assiIndex;
							assiIndex++;
						}
					}
					ap_.CheckAddOrDelAssi(true, assistantData2.name);
					// Picks one of the assistant's adoption talks at random to show.
					int talkIndex = CanvasEx.GetRandInt(gc_, assistantData2.adoptTalk.Length);
					ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, assistantData2.headID, assistantData2.bodyID, assistantData2.name, ap_.talkList_[assistantData2.adoptTalk[talkIndex]].talkList, "\n"), 0);
					// Drops the hired candidate and keeps the cursor in range. With 3 entries and
					// focus 2, the list shrinks to 2 and focus becomes 1. An empty list appends a
					// closing message at the back of subEvent and ends the window.
					addAssiList_.RemoveElementAt(winFocus_[0]);
					if (addAssiList_.Size() <= winFocus_[0])
					{
						winFocus_[0] = addAssiList_.Size() - 1;
					}
					if (addAssiList_.Size() <= 0)
					{
						ap_.subEvent.AddElement(CreateDialogWindow(-1, BririlinText.LT("雇用を終了します")));
						return true;
					}
				}
				// Both a decline and a hire that leaves candidates return to browsing and discard
				// the dialog.
				winExeNum_ = 1;
				dialog_ = null;
			}
			return false;
		}

		/// <summary>
		/// Draws the candidate page in mode 0 while browsing and the dialog while confirming;
		/// states 0 and 3 draw nothing here.
		/// </summary>
		private void DrawAddAssistant(bririlin.unity.ui.Graphics g)
		{
			if (winExeNum_ == 1)
			{
				int[] candidate = (int[])addAssiList_.ElementAt(winFocus_[0]);
				DrawAssistantPage(g, 0, candidate[0], addAssiList_.Size(), winFocus_[0]);
			}
			if (winExeNum_ == 2)
			{
				dialog_.Draw(g);
			}
		}

		/// <summary>
		/// Builds a type-21 window whose dismissAssi_ holds every current assistant. With none, it
		/// starts in state 0 with a message dialog. An index other than int.MinValue moves the
		/// focus to the entry whose assistantID_ equals it; the last match wins, and no match
		/// leaves the focus unchanged.
		/// </summary>
		public static EventWindow CreateDismissAssistant(int after, int index)
		{
			EventWindow eventWindow = new EventWindow(21, after, 1);
			eventWindow.dismissAssi_ = new Vector();
			int assiCount = 0;
			for (int i = 0; i < eventWindow.ap_.human_.Size(); i++)
			{
				Human human = (Human)eventWindow.ap_.human_.ElementAt(i);
				if (human.GetDefType() == 1)
				{
					eventWindow.dismissAssi_.AddElement(human);
					assiCount++;
				}
			}
			eventWindow.winExeNum_ = 1;
			if (assiCount == 0)
			{
				eventWindow.winExeNum_ = 0;
				eventWindow.dialog_ = CreateDialogWindow(-1, BririlinText.LT("アシスタントがいません"));
			}
			if (index != int.MinValue && 0 < eventWindow.dismissAssi_.Size())
			{
				for (int j = 0; j < eventWindow.dismissAssi_.Size(); j++)
				{
					Human human2 = (Human)eventWindow.dismissAssi_.ElementAt(j);
					if (human2.assistantID_ == index)
					{
						eventWindow.winFocus_[0] = j;
					}
				}
			}
			return eventWindow;
		}

		private bool ProDismissAssistant()
		{
			// With no assistants, the window only runs the message dialog and closes when that
			// dialog finishes.
			if (winExeNum_ == 0)
			{
				return dialog_.Process();
			}
			// Browsing mirrors the hiring list, but data is found through each human's
			// assistantID_.
			if (winExeNum_ == 1)
			{
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
				if (CanvasEx.GetKeyD(gc_, 4194304))
				{
					return true;
				}
				winFocus_[0] = FocusPro(winFocus_[0], dismissAssi_.Size(), 1);
				if (CanvasEx.GetKeyD(gc_, 1048576))
				{
					Human human = (Human)dismissAssi_.ElementAt(winFocus_[0]);
					AssistantData assistantData = ap_.assiData_[human.assistantID_];
					refreshBackImgFlag_ = true;
					dialog_ = CreateDialogWindow(-1, BririlinText.LT("<0>さんを\n解雇しますか", assistantData.name), 1);
					winExeNum_ = 2;
				}
			}
			else if (winExeNum_ == 2 && dialog_.Process())
			{
				if (dialog_.dialogPushState == 0)
				{
					Human human2 = (Human)dismissAssi_.ElementAt(winFocus_[0]);
					// Shows a random dismissal talk using the human's own head and body IDs.
					int talkIndex = CanvasEx.GetRandInt(gc_, ap_.assiData_[human2.assistantID_].dismissTalk.Length);
					ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, human2.headID_, human2.bodyID_, ap_.assiData_[human2.assistantID_].name, ap_.talkList_[ap_.assiData_[human2.assistantID_].dismissTalk[talkIndex]].talkList, "\n"), 0);
					// Frees every object registered to this assistant by resetting it to
					// int.MinValue.
					Vector vector = ap_.GetRoomAllObj();
					for (int i = 0; i < vector.Size(); i++)
					{
						RoomObject roomObject = (RoomObject)vector.ElementAt(i);
						if (roomObject.deskRegistNum_ == human2.assistantID_)
						{
							roomObject.deskRegistNum_ = int.MinValue;
						}
					}
					AssistantData assistantData = ap_.assiData_[human2.assistantID_];
					int havePlan_ = assistantData.havePlan_;
					// Counts holders of this plan in dismissAssi_, including the one leaving. Only
					// when the count is 1 does the plan reopen; two assistants with the same plan
					// give 2, so it stays closed.
					int samePlanCount = 0;
					for (int j = 0; j < dismissAssi_.Size(); j++)
					{
						Human human3 = (Human)dismissAssi_.ElementAt(j);
						AssistantData assistantData2 = ap_.assiData_[human3.assistantID_];
						if (assistantData2.havePlan_ == havePlan_)
						{
							samePlanCount++;
						}
					}
					if (samePlanCount == 1)
					{
						ap_.player.openPlan_[assistantData.havePlan_] = 1;
					}
					// Camera lock and camera mode are reset before the human is removed from
					// ap_.human_.
					ap_.curLockHumanIndex_ = int.MinValue;
					ap_.cameraMode_ = 0;
					ap_.human_.RemoveElement(human2);
					ap_.CheckAddOrDelAssi(false, assistantData.name);
					// Focus is clamped the same way as after a hire, and an empty list closes the
					// window with the same closing message.
					dismissAssi_.RemoveElementAt(winFocus_[0]);
					if (dismissAssi_.Size() <= winFocus_[0])
					{
						winFocus_[0] = dismissAssi_.Size() - 1;
					}
					if (dismissAssi_.Size() <= 0)
					{
						ap_.subEvent.AddElement(CreateDialogWindow(-1, BririlinText.LT("雇用を終了します")));
						return true;
					}
				}
				winExeNum_ = 1;
				dialog_ = null;
			}
			return false;
		}

		/// <summary>
		/// Draws the dialog in states 0 and 2 and the assistant page in mode 1 while browsing.
		/// </summary>
		private void DrawDismissAssistant(bririlin.unity.ui.Graphics g)
		{
			if (winExeNum_ == 0)
			{
				dialog_.Draw(g);
			}
			if (winExeNum_ == 1)
			{
				Human human = (Human)dismissAssi_.ElementAt(winFocus_[0]);
				DrawAssistantPage(g, 1, human.assistantID_, dismissAssi_.Size(), winFocus_[0]);
			}
			if (winExeNum_ == 2)
			{
				dialog_.Draw(g);
			}
		}

		/// <summary>
		/// Builds a type-22 window. A null comic means the newest entry in comicList_: its
		/// createDate_ is filled from player stateList[2], [3] and [4], and the start state is left
		/// as the constructor sets it. A comic passed in is stored as writingCompStockComic_ and
		/// starts at state 3.
		/// </summary>
		public static EventWindow CreateWritingCompleteWindow(int after, Comic com)
		{
			EventWindow eventWindow = new EventWindow(22, after, 1);
			string message = BririlinText.LT("今回はバランスのとれたいい作品が描けました。");
			eventWindow.winCom_ = com;
			if (com == null)
			{
				com = (Comic)eventWindow.ap_.comicList_.LastElement();
				int[] stateList = eventWindow.ap_.player.stateList;
				com.createDate_ = BririlinText.LT("<0>年<1>月<2>日", stateList[2] + "\t" + stateList[3] + "\t" + stateList[4]);
				if (AppData.DEBUG_INFO)
				{
					bririlin.unity.util.Log.Info("創作時間=" + com.createDay_);
				}
			}
			else
			{
				eventWindow.writingCompStockComic_ = com;
				eventWindow.winExeNum_ = 3;
			}
			// Averages every param_ entry except the last, dividing each by 100 except index 4,
			// which is taken as is. For example, {3000,4000,2000,6000,80,x} gives 30,40,20,60,80,
			// so the sum is 230 and the average is 46.
			int[] paramValues = new int[com.param_.Length - 1];
			int average = 0;
			for (int i = 0; i < paramValues.Length; i++)
			{
				if (i != 4)
				{
					paramValues[i] = com.param_[i] / 100;
				}
				else
				{
					paramValues[i] = com.param_[i];
				}
				average += paramValues[i];
			}
			average /= paramValues.Length;
			// An average of 30 or less picks one of two modest messages, depending on whether this
			// is the only comic in comicList_.
			if (average <= 30)
			{
				if (eventWindow.ap_.comicList_.Size() == 1)
				{
					message = BririlinText.LT("自信はないけど勇気を出して出版社にもっていこう。");
				}
				else
				{
					message = BririlinText.LT("あんまり自信がないなぁ");
				}
			}
			else if (30 < average && average < 100)
			{
				// Collects parameters above the average plus 50. With an average of 46 the
				// threshold is 96, nothing qualifies, and the balanced message is used. The strict
				// comparison means ties keep the earlier index.
				Vector vector = new Vector();
				for (int j = 0; j < paramValues.Length; j++)
				{
					if (average + 50 < paramValues[j])
					{
						vector.AddElement(new int[1]
						{
							j
						});
					}
				}
				if (vector.Size() == 0)
				{
					message = BririlinText.LT("今回はバランスのとれた漫画がかけました。");
				}
				else
				{
					int maxValue = int.MinValue;
					int bestParam = 0;
					for (int k = 0; k < vector.Size(); k++)
					{
						int paramIndex = ((int[])vector.ElementAt(k))[0];
						if (maxValue < paramValues[paramIndex])
						{
							maxValue = paramValues[paramIndex];
							bestParam = paramIndex;
						}
					}
					message = BririlinText.LT("今回は<0>に自信があります。", Comic.paramNameStr2[bestParam]);
				}
			}
			else if (100 <= average && average < 500)
			{
				// Same selection as the band below, but using the stronger message for averages
				// from 100 to 499.
				Vector vector2 = new Vector();
				for (int l = 0; l < paramValues.Length; l++)
				{
					if (average + 50 < paramValues[l])
					{
						vector2.AddElement(new int[1]
						{
							l
						});
					}
				}
				if (vector2.Size() == 0)
				{
					message = BririlinText.LT("今回はバランスのとれた漫画がかけました。");
				}
				else
				{
					int maxValue = int.MinValue;
					int bestParam = 0;
					for (int m = 0; m < vector2.Size(); m++)
					{
						int paramIndex = ((int[])vector2.ElementAt(m))[0];
						if (maxValue < paramValues[paramIndex])
						{
							maxValue = paramValues[paramIndex];
							bestParam = paramIndex;
						}
					}
					message = BririlinText.LT("今回はとても<0>に自信があります。", Comic.paramNameStr2[bestParam]);
				}
			}
			else if (500 <= average)
			{
				// From 500 up, a parameter must beat the average by more than 200 to be named.
				Vector vector3 = new Vector();
				for (int n = 0; n < paramValues.Length; n++)
				{
					if (average + 200 < paramValues[n])
					{
						vector3.AddElement(new int[1]
						{
							n
						});
					}
				}
				if (vector3.Size() == 0)
				{
					message = BririlinText.LT("今回はバランスのとれた漫画がかけました。");
				}
				else
				{
					int maxValue = int.MinValue;
					int bestParam = 0;
					for (int listIndex = 0; listIndex < vector3.Size(); listIndex++)
					{
						int paramIndex = ((int[])vector3.ElementAt(listIndex))[0];
						if (maxValue < paramValues[paramIndex])
						{
							maxValue = paramValues[paramIndex];
							bestParam = paramIndex;
						}
					}
					message = BririlinText.LT("<0>の出来は、世界最高峰を自負しています。", Comic.paramNameStr2[bestParam]);
				}
			}
			// The chosen message is split on line breaks into a MyString and also laid out in a
			// single TextLayout.
			eventWindow.writingCompWord_ = new MyString(CanvasEx.ToStrCustomArray(CanvasEx.Split(message, "\n"), 2, 12), 16, 2, 0);
			eventWindow.textLays_ = new TextLayout[1];
			eventWindow.textLays_[0] = new TextLayout();
			eventWindow.textLays_[0].SetSize(168f, 28f);
			eventWindow.textLays_[0].SetSpeed(2000);
			eventWindow.textLays_[0].SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
			eventWindow.textLays_[0].SetLineSpace(4);
			eventWindow.textLays_[0].SetAnchor(33);
			eventWindow.textLays_[0].SetText(GraphicsEx.convEngStr(message));
			// State 8 adds 4 per call from 34, so the position first exceeds 280 after 62 calls,
			// at 282.
			eventWindow.writingCompFlyingPos_ = 34;
			// Focus starts on option 1, which continues to the choices in state 3.
			eventWindow.writingCompParamCheckFocus_ = 1;
			return eventWindow;
		}

		/// <summary>
		/// State 0 waits for either key. State 1 shows the message with a rename option or a
		/// continue option. State 3 offers stock or submission. States 4 and 5 run publisher
		/// selection, and state 8 plays the sending animation before finalising.
		/// </summary>
		private bool ProWritingComplete()
		{
			if (winExeNum_ == 0)
			{
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("次へ"));
				if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
				{
					winExeNum_ = 1;
				}
			}
			else if (winExeNum_ == 1)
			{
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("次へ"));
				writingCompWord_.Process(false, false, false);
				if (textLays_[0] != null)
				{
					textLays_[0].Frame();
				}
				// Option 0 opens the rename panel and option 1 moves on.
				writingCompParamCheckFocus_ = FocusPro(writingCompParamCheckFocus_, 2, 0);
				bool okPressed = CanvasEx.GetKeyD(gc_, 1048576);
				bool backPressed = CanvasEx.GetKeyD(gc_, 4194304);
				if (okPressed && writingCompParamCheckFocus_ == 0)
				{
					Comic com = (Comic)ap_.comicList_.LastElement();
					// Outside English the name limit passed to the panel is halved. The callback
					// assigns only a non-null result, so a null result keeps the old name.
					int nameMaxLen = (!bririlin.unity.util.Language.English()) ? (AppData.COMIC_NAME_MAX_LENGTH / 2) : AppData.COMIC_NAME_MAX_LENGTH;
					MainPanel mainPanel = new MainPanel(BririlinText.LT(string.Empty, nameMaxLen), com.name_, AppData.COMIC_NAME_MAX_LENGTH);
					mainPanel.Show(bririlin.unity.ui.Canvas.GetInstance(), delegate(string ret)
					{
						if (ret != null)
						{
							com.name_ = ret;
						}
					});
					refreshBackImgFlag_ = true;
					winExeNum_ = 1;
				}
				// Either key on option 1 moves to state 3 and inserts the first window of fixed
				// event 65 when CheckExeEvent allows it.
				if (okPressed || backPressed)
				{
					if (writingCompParamCheckFocus_ == 1)
					{
						refreshBackImgFlag_ = true;
						winExeNum_ = 3;
						if (ap_.CheckExeEvent(65))
						{
							Vector vector = new Vector();
							ap_.ExeFixedEvent(vector, 65);
							EventWindow eventWindow = (EventWindow)vector.ElementAt(0);
							ap_.subEvent.InsertElementAt(eventWindow, 0);
						}
					}
				}
			}
			else if (winExeNum_ == 3)
			{
				gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
				if (CanvasEx.GetKeyD(gc_, 4194304))
				{
					// Going back returns to the message for a freshly written comic but closes the
					// window for a stocked comic.
					if (writingCompStockComic_ == null)
					{
						winExeNum_ = 1;
					}
					else
					{
						return true;
					}
				}
				// The three choices are 0 to stock, 1 to submit through state 5 and 2 to submit
				// through state 4.
				winFocus_[0] = FocusPro(winFocus_[0], 3, 0);
				requestIcon_.Count();
				if (CanvasEx.GetKeyD(gc_, 1048576))
				{
					if (winFocus_[0] == 0)
					{
						// The only comic cannot be stocked: event 66 is shown instead and the
						// state stays at 3.
						if (ap_.comicList_.Size() == 1)
						{
							Vector vector2 = new Vector();
							ap_.ExeFixedEvent(vector2, 66);
							EventWindow eventWindow2 = (EventWindow)vector2.ElementAt(0);
							refreshBackImgFlag_ = true;
							ap_.subEvent.InsertElementAt(eventWindow2, 0);
							winExeNum_ = 3;
							return false;
						}
						Comic comic = null;
						// The target is the stocked comic if one was given, otherwise the newest
						// comic; states 4, 5 and 8 choose it the same way.
						comic = ((writingCompStockComic_ != null) ? writingCompStockComic_ : ((Comic)ap_.comicList_.LastElement()));
						ap_.subEvent.InsertElementAt(CreateDialogWindow(-1, BririlinText.LT("<0>を<br>ストックしました", comic.name_)), 0);
						comic.comicState_ = 4;
						if (ap_.CheckExeEvent(50))
						{
							ap_.ExeFixedEvent(50);
						}
						// Raises each recorded maximum to the comic's parameter where higher. A
						// maximum of {10,50} with a comic of {30,20} becomes {30,50}.
						for (int i = 0; i < comic.param_.Length; i++)
						{
							if (ap_.player.comicMaxParam_[i] < comic.param_[i])
							{
								ap_.player.comicMaxParam_[i] = comic.param_[i];
							}
						}
						return true;
					}
					if (winFocus_[0] == 1)
					{
						dialog_ = CreateSelectPublisherWindow(-1, 0);
						winExeNum_ = 5;
					}
					if (winFocus_[0] == 2)
					{
						dialog_ = CreateSelectPublisherWindow(-1, 0);
						winExeNum_ = 4;
					}
				}
			}
			else if (winExeNum_ == 4)
			{
				// int.MinValue in the selector's focus means no publisher was chosen, so it
				// returns to state 3. A nonzero pick for a comic with createID_ 1 shows event 63
				// when allowed and also returns to state 3. Otherwise it stores the pick and
				// starts the animation.
				if (dialog_.Process())
				{
					refreshBackImgFlag_ = true;
					if (dialog_.winFocus_[0] != int.MinValue)
					{
						Comic comic2 = null;
						comic2 = ((writingCompStockComic_ != null) ? writingCompStockComic_ : ((Comic)ap_.comicList_.LastElement()));
						if (dialog_.winFocus_[0] != 0 && comic2.createID_ == 1 && ap_.CheckExeEvent(63))
						{
							Vector vector3 = new Vector();
							ap_.ExeFixedEvent(vector3, 63);
							EventWindow eventWindow3 = (EventWindow)vector3.ElementAt(0);
							refreshBackImgFlag_ = true;
							ap_.subEvent.InsertElementAt(eventWindow3, 0);
							winExeNum_ = 3;
							return false;
						}
						writingCompPublishIndex_ = dialog_.winFocus_[0];
						winExeNum_ = 8;
					}
					else
					{
						winExeNum_ = 3;
					}
					dialog_ = null;
				}
			}
			else if (winExeNum_ == 5)
			{
				// Submission is judged immediately. The publisher's contributionCount_ rises
				// before scoring, and element 0 of GetPointJudgment decides the outcome: 1 gives
				// comicState_ 8, anything else gives state 19 with the judge day taken from
				// releaseDate_[0].
				Comic comic3 = null;
				comic3 = ((writingCompStockComic_ != null) ? writingCompStockComic_ : ((Comic)ap_.comicList_.LastElement()));
				if (dialog_.Process())
				{
					refreshBackImgFlag_ = true;
					if (dialog_.winFocus_[0] != int.MinValue)
					{
						if (dialog_.winFocus_[0] != 0 && comic3.createID_ == 1 && ap_.CheckExeEvent(63))
						{
							Vector vector4 = new Vector();
							ap_.ExeFixedEvent(vector4, 63);
							EventWindow eventWindow4 = (EventWindow)vector4.ElementAt(0);
							refreshBackImgFlag_ = true;
							ap_.subEvent.InsertElementAt(eventWindow4, 0);
							winExeNum_ = 3;
							return false;
						}
						writingCompPublishIndex_ = dialog_.winFocus_[0];
						int publisherIndex = dialog_.winFocus_[0];
						Publisher publisherData = ap_.publishData_[ap_.player.myRoad_][publisherIndex];
						publisherData.contributionCount_++;
						int[] pointJudgment = publisherData.GetPointJudgment(0, publisherData.ColComicPoint(comic3, false), comic3);
						if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40))
						{
							CanvasEx.ShowDialog(string.Empty, AppData.debugComicStr_);
							AppData.debugComicStr_ = string.Empty;
						}
						if (publisherData.exeSerialNum_ == 0 && publisherData.getTrophyFlag_[0] == 1)
						{
							string reply = string.Empty;
							if (pointJudgment[0] != 1)
							{
								reply = BririlinText.LT("ムムム！<page>…はい。<br><br>これは、いい原稿ですね。<page>これなら新人賞でもいい勝負になるでしょう。<br>次の新人賞に回しますね。");
								comic3.publisherIndex_ = writingCompPublishIndex_;
								comic3.comicState_ = 14;
								comic3.contributeJudgeDay_ = publisherData.releaseDate_[0];
								comic3.comicState_ = 19;
							}
							else
							{
								comic3.comicState_ = 8;
								reply = Language.LT("うーむ…<page>ちょっと…<br>これはつまらないなぁ。<page>才能はあると思いますので…<br>次もうちに持ち込みしてくださいね。");
							}
							string greeting = string.Empty;
							if (publisherData.contributionCount_ == 0)
							{
								greeting = BririlinText.LT("はじめまして<br>");
							}
							string[] msg = new string[2]
							{
								BririlinText.LT(string.Empty, greeting),
								BririlinText.LT(string.Empty, reply)
							};
							// Each of the three windows is inserted at index 0, so they end up in
							// the queue in reverse order: bringing, then talk, then evaluation.
							ap_.subEvent.InsertElementAt(CreateEvaluation(-1, comic3, publisherData, pointJudgment[0]), 0);
							refreshBackImgFlag_ = true;
							ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, publisherData.headID_, publisherData.bodyID_, BririlinText.LT("<0>編集者", ap_.publishData_[ap_.player.myRoad_][publisherIndex].name), msg), 0);
							ap_.subEvent.InsertElementAt(CreateBringing(-1, publisherData), 0);
						}
						else
						{
							// Without the trophy branch the comic is accepted without scoring; the
							// message placeholders are filled with the publisher name and the
							// player's family name, joined by a tab.
							string[] msg2 = new string[1]
							{
								BririlinText.LT("こんにちは。\n<0>編集部の者です。<page>あ、<1>先生じゃないですか。\n持ち込み原稿、確かに受け取りました。\n来週に掲載されるよう掛け合ってみますね。", publisherData.name + "\t" + ap_.player.GetFamilyName(true))
							};
							publisherData.noRequestModeFlag_ = 1;
							comic3.comicState_ = 19;
							comic3.publisherIndex_ = writingCompPublishIndex_;
							comic3.contributeJudgeDay_ = publisherData.releaseDate_[0];
							refreshBackImgFlag_ = true;
							ap_.subEvent.InsertElementAt(CreateTalkWindow(-1, publisherData.headID_, publisherData.bodyID_, BririlinText.LT("<0>編集者", publisherData.name), msg2), 0);
						}
						for (int i = 0; i < comic3.param_.Length; i++)
						{
							if (ap_.player.comicMaxParam_[i] < comic3.param_[i])
							{
								ap_.player.comicMaxParam_[i] = comic3.param_[i];
							}
						}
						// For the first comic only, gathers rank data lists for the current road
						// whose rank_ is at most the player's comicRank_, and appends a window
						// showing them if any exist.
						if (ap_.comicList_.Size() == 1)
						{
							Vector vector5 = new Vector();
							for (int j = 0; j < ap_.rankData_.Length; j++)
							{
								if (ap_.rankData_[j].mode_ == ap_.player.myRoad_ && ap_.player.comicRank_ >= ap_.rankData_[j].rank_)
								{
									ap_.rankData_[j].GetList(vector5, 3);
								}
							}
							if (0 < vector5.Size())
							{
								ap_.subEvent.AddElement(CreateGetState(-1, 1, vector5));
							}
						}
						return true;
					}
					// The dialog closed without a pick, so it returns to the choices.
					winExeNum_ = 3;
					dialog_ = null;
				}
			}
			else if (winExeNum_ == 8)
			{
				// The soft labels stay blank while the position advances. Once it passes 280,
				// either key records the submission with comicState_ 2, counts the contribution,
				// sets noRequestModeFlag_, updates the maxima and closes.
				writingCompFlyingPos_ += 4;
				gc_.SetSoftLabel(string.Empty, string.Empty);
				if (280 < writingCompFlyingPos_)
				{
					gc_.SetSoftLabel(string.Empty, BririlinText.LT("戻る"));
					if (CanvasEx.GetKeyD(gc_, 1048576) || CanvasEx.GetKeyD(gc_, 4194304))
					{
						Comic comic4 = null;
						comic4 = ((writingCompStockComic_ != null) ? writingCompStockComic_ : ((Comic)ap_.comicList_.LastElement()));
						comic4.comicState_ = 2;
						comic4.publisherIndex_ = writingCompPublishIndex_;
						comic4.contributeJudgeDay_ = ap_.publishData_[ap_.player.myRoad_][comic4.publisherIndex_].releaseDate_[0];
						ap_.publishData_[ap_.player.myRoad_][comic4.publisherIndex_].contributionCount_++;
						ap_.publishData_[ap_.player.myRoad_][comic4.publisherIndex_].noRequestModeFlag_ = 1;
						for (int k = 0; k < comic4.param_.Length; k++)
						{
							if (ap_.player.comicMaxParam_[k] < comic4.param_[k])
							{
								ap_.player.comicMaxParam_[k] = comic4.param_[k];
							}
						}
						if (ap_.comicList_.Size() == 1)
						{
							Vector vector6 = new Vector();
							for (int l = 0; l < ap_.rankData_.Length; l++)
							{
								if (ap_.rankData_[l].mode_ == ap_.player.myRoad_ && ap_.player.comicRank_ >= ap_.rankData_[l].rank_)
								{
									ap_.rankData_[l].GetList(vector6, 3);
								}
							}
							if (0 < vector6.Size())
							{
								ap_.subEvent.AddElement(CreateGetState(-1, 1, vector6));
							}
						}
						return true;
					}
				}
			}
			return false;
		}
	}
}
