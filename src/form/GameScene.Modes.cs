/*
 * Part of GameScene that handles debug drawing of walk routes, the hospital inset picture, and the
 * date-driven checks for submitted comics and publisher deadlines. The drawing methods only paint
 * onto the frame's Graphics. ProReadOneResult, Pro15Hour and DeadLineExe read comic, publisher and
 * player state, change it, and append windows to ap_.subEvent, which are shown in the order they
 * are added. Each returns true when it has queued a result for the case it handles.
 * CheckDeliveryOK is a separate read-only test of whether a requested work can be handed in.
 */
namespace form
{
	using java.util;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using mySystem.lib.counter;
	using mySystem.lib.geom;
	using mySystem.lib.graphics;
	using mySystem.ui;
	using objects;
	using resource;
	using script;

	public partial class GameScene : MyFormBase
	{
		/// <summary>
		/// Does anything only when DEBUG_INFO is set. It shows the cursor position and every room's
		/// walk routes in blue, then details for the room under the cursor: its nearest walk
		/// point's routes, and the object being pointed at.
		/// </summary>
		private void DrawAdjustWalkPoint(Graphics g)
		{
			if (AppData.DEBUG_INFO)
			{
				// マップ上でのプレイヤー位置を表示する
				int curX = this.ap_.mainCurPos_.x / 4096;
				int curY = this.ap_.mainCurPos_.y / 4096;
				g.SetColor(255, 0, 0);
				GraphicsEx.DrawStringEx(g, "x=" + curX + "y=" + curY, 5, 40, 1);

				// 全ての部屋の歩行経路を表示する(青色線)
				g.SetColor(0, 0, 255);
				GraphicsEx.SetCamera(this.ap_.mainCamera_);
				GraphicsEx.UseCamera();
				for (int i = 0; i < this.ap_.room_.Length; i++)
				{
					for (int j = 0; j < this.ap_.room_[i].Length; j++)
					{
						// Each route list starts at its first point. A line is drawn from that
						// point to every point in the list, and l = 0 draws a zero-length line on
						// the start point.
						for (int k = 0; k < AppData.roomWalkPosIndex[this.ap_.room_[i][j].roomType_].Length; k++)
						{
							int[] walkIndex = AppData.roomWalkPosIndex[this.ap_.room_[i][j].roomType_][k];
							for (int l = 0; l < walkIndex.Length; l++)
							{
								Vector2D startPos = AppData.roomWalkPos[this.ap_.room_[i][j].roomType_][walkIndex[0]];
								Vector2D endPos = AppData.roomWalkPos[this.ap_.room_[i][j].roomType_][walkIndex[l]];
								// Walk points are room-local, so adding the room's pos_ gives map
								// coordinates, which are then drawn through the main camera.
								int startX = startPos.x + this.ap_.room_[i][j].pos_.x;
								int startY = startPos.y + this.ap_.room_[i][j].pos_.y;
								int endX = endPos.x + this.ap_.room_[i][j].pos_.x;
								int endY = endPos.y + this.ap_.room_[i][j].pos_.y;
								GraphicsEx.DrawLineEx(g, startX, startY, endX, endY);
							}
						}
					}
				}
				GraphicsEx.UnuseCamera();

				// 注視した部屋に対して調整対象の座標を表示及び注視した部屋のタイプを表示する
				curX = this.ap_.mainCurPos_.x / 4096;
				curY = this.ap_.mainCurPos_.y / 4096;
				Vector2D arrayPos = this.ap_.GetRoomArrayPos(curX, curY);
				// GetRoomArrayPos gives null when the cursor is not on a room, and the detail
				// panel is then skipped.
				if (arrayPos != null)
				{
					g.SetColor(0, 0, 0);
					GraphicsEx.FillRectEx(g, 0, 180, 240, 60);
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{"x=", curX, "y=", curY}), 10, 196);
					Room room = this.ap_.GetRoom(arrayPos.x, arrayPos.y);
					if (room.floorType_ == -1)
					{
						// A room with floorType_ -1 ends the drawing, after the position line has
						// already been shown.
						return;
					}
					// The cursor is made room-relative here so it can be compared with the
					// room-local walk points.
					curX -= room.pos_.x;
					curY -= room.pos_.y;
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{AppData.roomName[room.roomNameIndex_], " : ax=", arrayPos.x, "ay=", arrayPos.y}), 10, 210);
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{"cx=", curX, "cy=", curY}), 10, 224);

					// 注視した部屋の歩行マトリクスの中から最もマップ上の座標との差が一番少ないマトリクスを算出する
					Vector2D[] walkPos = AppData.roomWalkPos[room.roomType_];
					// The nearest point is chosen by squared distance, with no square root, and
					// ties keep the lower index. For a cursor at (10,10), points (12,10) and
					// (10,13) give 4 and 9, so index 0 wins.
					int nearest = 0;
					int minDist = int.MaxValue;
					for (int m = 0; m < walkPos.Length; m++)
					{
						int dx = walkPos[m].x - curX;
						int dy = walkPos[m].y - curY;
						int dist = dx * dx + dy * dy;
						if (dist < minDist)
						{
							minDist = dist;
							nearest = m;
						}
					}

					// 注視した部屋の全ての歩行経路を赤色線で表わす
					GraphicsEx.SetCamera(this.ap_.mainCamera_);
					GraphicsEx.UseCamera();
					// The nearest point's index selects the route list at the same position in
					// roomWalkPosIndex.
					int[] nearWalkIndex = AppData.roomWalkPosIndex[room.roomType_][nearest];
					string indexText = string.Empty;
					g.SetColor(255, 0, 0);
					for (int n = 0; n < AppData.roomWalkPosIndex[room.roomType_].Length; n++)
					{
						int[] walkIndex = AppData.roomWalkPosIndex[room.roomType_][n];
						for (int l = 0; l < walkIndex.Length; l++)
						{
							Vector2D startPos = AppData.roomWalkPos[room.roomType_][walkIndex[0]];
							Vector2D endPos = AppData.roomWalkPos[room.roomType_][walkIndex[l]];
							int startX = startPos.x + room.pos_.x;
							int startY = startPos.y + room.pos_.y;
							int endX = endPos.x + room.pos_.x;
							int endY = endPos.y + room.pos_.y;
							GraphicsEx.DrawLineEx(g, startX, startY, endX, endY);
						}
					}
					// 部屋関連の歩行経路のみ緑線で表わして、それぞれの座標を表示する
					for (int l = 0; l < nearWalkIndex.Length; l++)
					{
						indexText += string.Concat(new object[]{string.Empty, nearWalkIndex[l], ","});
						Vector2D startPos = walkPos[nearWalkIndex[0]];
						Vector2D endPos = walkPos[nearWalkIndex[l]];
						int startX = startPos.x + room.pos_.x;
						int startY = startPos.y + room.pos_.y;
						int endX = endPos.x + room.pos_.x;
						int endY = endPos.y + room.pos_.y;
						g.SetColor(0, 255, 0);
						GraphicsEx.DrawLineEx(g, startX, startY, endX, endY);
						int pointX = walkPos[nearWalkIndex[l]].x + room.pos_.x;
						int pointY = walkPos[nearWalkIndex[l]].y + room.pos_.y;
						int color = Graphics.GetColorOfRGB(255, 0, 0);
						if (l != 0)
						{
							color = Graphics.GetColorOfRGB(0, 0, 255);
						}
						g.SetColor(color);
						GraphicsEx.DrawRectEx(g, pointX - 1, pointY - 1, 3, 3);
						GraphicsEx.DrawStringEx(g, string.Concat((object)string.Empty, nearWalkIndex[l]), pointX, pointY, 1);
					}
					GraphicsEx.UnuseCamera();
					g.SetColor(255, 255, 255);
					GraphicsEx.DrawShadowString(g, "index=" + indexText, 10, 238);
					// In adjust step 2 the offset from the original position is shown; work
					// (15,20) with original (10,10) shows x=5 y=10.
					if (this.adjustExeNum_ == 2)
					{
						// 現状の調整対象の座標を表示する
						g.SetColor(255, 255, 255);
						int offsetX = this.adjustWorkPos_.x - this.adjustOrgPos_.x;
						int offsetY = this.adjustWorkPos_.y - this.adjustOrgPos_.y;
						GraphicsEx.DrawStringEx(g, string.Concat(new object[]{"x=", offsetX, "y=", offsetY}), 120, 224, 1);
					}

					// 説明文用
					this.selectObject_ = null;
					RoomObject[] roomObjs = this.ap_.GetRoom(arrayPos.x, arrayPos.y).obj_;
					if (roomObjs != null)
					{
						for (int l = 0; l < roomObjs.Length; l++)
						{
							if (roomObjs[l].HitCheck(this.ap_.mainCurPos_.x / 4096, this.ap_.mainCurPos_.y / 4096))
							{
								this.selectObject_ = roomObjs[l];
							}
						}
					}
					if (this.selectObject_ != null)
					{
						GraphicsEx.DrawShadowString(g, LT("注目Lock=<0> ID=<1>", string.Concat(new object[]
						{
							(this.selectObject_.watchLockFlag_ != 0) ? "no" : "yes", 
							"\t", 
							this.selectObject_.arrayID_
						})), 120, 196);
						int watchTime = this.ap_.player.watchItemAllTime[this.selectObject_.defType][this.selectObject_.objType_];
						GraphicsEx.DrawShadowString(g, LT(string.Empty, (long)watchTime), 120, 210);
						GraphicsEx.DrawShadowString(g, "name=" + this.ap_.objData_[this.selectObject_.defType][this.selectObject_.objType_].name, 120, 224);
						string[] angleNames = new string[]{
						LT("上"),
						LT("下"),
						LT("左"),
						LT("右")
					};
						// angle_ 0 to 3 picks up, down, left or right.
						GraphicsEx.DrawShadowString(g, angleNames[this.selectObject_.angle_], 120, 238);
					}
				}
			}
		}

		private void _drawRescueCar(Graphics g)
		{
			// Nothing is drawn while actionState[3] is 1.
			if (this.ap_.player.actionState[3] == 1)
			{
				return;
			}

			// 背景
			g.SetColor(101, 151, 19);
			GraphicsEx.DrawRectEx(g, 4, 42, 60, 60);
			g.SetColor(185, 236, 101);
			GraphicsEx.FillRectEx(g, 5, 43, 59, 59);
			// Clips to the inner box, so the floor image, the car and the animated figure are cut
			// off at the frame's edge.
			GraphicsEx.SetClipEx(g, 5, 43, 59, 59);
			GraphicsEx.DrawImageEx(g, this.ap_.getFloorSetImg().GetImg(9), -16, 46, 0, 0, 84, 60);

			GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(17), 18, 43);

			// 人
            this.bedAnimCnt_.CountTypePassCountLoop(false, RoomObject.bedAnimeList[2].Length - 1);
			MySprite mySprite = RoomObject.bedAnimeList[2][this.bedAnimCnt_.GetPassCount()];
			GraphicsEx.DrawImageEx(g, this.ap_.getFloorSetImg().GetImg(mySprite.imageID), mySprite, -33, 59);

			// タグ
			if (Language.English())
			{
				g.SetColor(255, 237, 36);
				GraphicsEx.FillRectEx(g, 18, 87, 45, 13);
				g.SetColor(112, 136, 0);
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
                }
				GraphicsEx.DrawStringEx(g, LT("入院中"), 19, 98, 1);
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }
			}
            else
            {
                g.SetColor(255, 237, 36);
                GraphicsEx.FillRectEx(g, 25, 87, 37, 13);
                g.SetColor(112, 136, 0);
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
                }
                GraphicsEx.DrawStringEx(g, LT("入院中"), 26, 98, 1);
                if (Language.English())
                {
                    GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
                }
            }
			GraphicsEx.ClearClipEx(g);
		}

		private bool ProQualityUp()
		{
			bool result = false;
			return result;
		}

		public bool ProReadOneResult(Comic com)
		{
			// Only comicState_ 9 queues a greeting and the read-one result; any other state queues
			// nothing and returns false.
			if (com.comicState_ == 9)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][com.publisherIndex_];
				string greeting = LT("こんにちは\n<0>の者です。", publisher.name);
				this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, greeting, 1, 0));
				this.ap_.subEvent.AddElement(EventWindow.CreateReadOneResult(-1, com));
				return true;
			}
			return false;
		}

		public bool Pro15Hour(Comic com)
		{
			// Acts only on states 2 and 19, and only on the day the publisher's first release date
			// equals contributeJudgeDay_.
			if (com.comicState_ == 2 || com.comicState_ == 19)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][com.publisherIndex_];
				if (publisher.releaseDate_[0] == com.contributeJudgeDay_)
				{
					// State 19 passes type 0 and state 2 passes type 1, together with the computed
					// comic points. The returned [0] is the grade and [1] is the money amount used
					// below.
					int type = 1;
					if (com.comicState_ == 19)
					{
						type = 0;
					}
					int[] pointJudgment = publisher.GetPointJudgment(type, publisher.ColComicPoint(com, false), com);
					// The debug dialog shows debugComicStr_ and then clears it.
					if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40))
					{
						CanvasEx.ShowDialog(string.Empty, AppData.debugComicStr_);
						AppData.debugComicStr_ = string.Empty;
					}
					string greeting = LT("こんにちは\n<0>の者です。", publisher.name);
					this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, greeting, 1, 0));
					// A publisher with confidence 0 treats the work as a contest entry. Grade 4, 3
					// or 2 gives award 0, 1 or 2, sets confidence 3, 2 or 1 and state 17, 16 or
					// 15, and gives 15, 9 or 6 exp. Any other grade leaves award at int.MinValue,
					// which leads to the rejection branch and state 18.
					if (publisher.confidence_ == 0)
					{
						int prevConfidence = publisher.confidence_;
						int award = int.MinValue;
						string[] awardMessages = new string[]
						{
							LT("なんと…\n新人大賞を受賞しました!<page>このあと表彰式が行われます。\n\nおめでとうございます。"),
							LT("佳作を受賞しました!\nこちらが賞金になります。\n\nおめでとうございます。"),
							LT("最終候補賞を受賞しました!\nこちらが賞金になります。")
						};
						int awardExp = 0;
						if (pointJudgment[0] == 4)
						{
							award = 0;
							publisher.confidence_ = 3;
							com.comicState_ = 17;
							awardExp = 15;
						}
						else if (pointJudgment[0] == 3)
						{
							award = 1;
							publisher.confidence_ = 2;
							com.comicState_ = 16;
							awardExp = 9;
						}
						else if (pointJudgment[0] == 2)
						{
							award = 2;
							publisher.confidence_ = 1;
							com.comicState_ = 15;
							awardExp = 6;
						}
						if (award != int.MinValue)
						{
							string[] awardTalk = new string[]
							{
								LT("この度は、<0>に投稿ありがとうございます。", publisher.magazineName),
								LT("今回の選考では<0>先生の作品が…", this.ap_.player.GetFamilyName(true)),
								awardMessages[award]
							};
							this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), awardTalk, string.Empty));
							if (award == 0)
							{
								string awardText = LT("<0>新人大賞を\n受賞しました", publisher.magazineName);
								// For the grand prize the trophy index is publisher.ID*3, so ID 2
								// uses trophy 6. The date is copied from stateList[2..4] and both
								// trophy flags are cleared. Trophy, new-find and exp windows are
								// then queued.
								this.ap_.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 3, awardText, "\n", 4, this.ap_.trophyList_[publisher.ID * 3].imgID_));
								EventWindow eventWindow = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								eventWindow.eventPayPrice_ = pointJudgment[1];
								// Prize money is both stored on the window and added to
								// eventAfterAddMoney_, so it is paid after the events run.
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(eventWindow);
								this.ap_.player.stateList[13] += awardExp;
								publisher.getTrophyFlag_[0] = 0;
								this.ap_.player.openTrophy_[publisher.ID * 3] = 0;
								int trophyIndex = publisher.ID * 3;
								this.ap_.trophyList_[trophyIndex].getYear_ = this.ap_.player.stateList[2];
								this.ap_.trophyList_[trophyIndex].getMonth_ = this.ap_.player.stateList[3];
								this.ap_.trophyList_[trophyIndex].getDate_ = this.ap_.player.stateList[4];
								this.ap_.trophyList_[trophyIndex].getCompany_ = publisher.ID;
								this.ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, trophyIndex));
								Vector findList = new Vector();
								findList.AddElement(new int[]{this.ap_.trophyList_[trophyIndex].effectScr_});
								this.ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, findList));
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, awardExp, string.Empty));
							}
							if (award == 1)
							{
								EventWindow prizeWindow = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								prizeWindow.eventPayPrice_ = pointJudgment[1];
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(prizeWindow);
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, awardExp, string.Empty));
								this.ap_.player.stateList[13] += awardExp;
							}
							if (award == 2)
							{
								EventWindow prizeWindow = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								prizeWindow.eventPayPrice_ = pointJudgment[1];
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(prizeWindow);
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, awardExp, string.Empty));
								this.ap_.player.stateList[13] += awardExp;
							}
							int trustedCount = 0;
							// Counts publishers on this road with nonzero confidence, including
							// the one just raised. A count of 1 or less runs events 16 and 9 when
							// each is allowed; otherwise event 17 runs.
							for (int i = 0; i < this.ap_.publishData_[(int)this.ap_.player.myRoad_].Length; i++)
							{
								if (this.ap_.publishData_[(int)this.ap_.player.myRoad_][i].confidence_ != 0)
								{
									trustedCount++;
								}
							}
							if (trustedCount <= 1)
							{
								if (this.ap_.CheckExeEvent(16))
								{
									this.ap_.ExeFixedEvent(this.ap_.subEvent, 16, true, string.Empty, com, publisher);
								}
								if (this.ap_.CheckExeEvent(9))
								{
									this.ap_.ExeFixedEvent(9);
								}
							}
							else
							{
								this.ap_.ExeFixedEvent(this.ap_.subEvent, 17, true, string.Empty, com, publisher);
							}
							if (award == 0)
							{
								int[] rewardKinds = new int[]{3,4};
								// Picks reward kind 3 or 4 at random and collects entries from
								// every rankData_ item on this road whose rank the player has
								// reached. Kind 3 shows state type 1 and kind 4 shows type 2, and
								// the window is queued only if something was collected.
								int rewardKind = rewardKinds[CanvasEx.GetRandInt(this.gc_, rewardKinds.Length)];
								Vector rewardList = new Vector();
								for (int j = 0; j < this.ap_.rankData_.Length; j++)
								{
									if (this.ap_.rankData_[j].mode_ == this.ap_.player.myRoad_ && this.ap_.player.comicRank_ >= this.ap_.rankData_[j].rank_)
									{
										this.ap_.rankData_[j].GetList(rewardList, rewardKind);
									}
								}
								int stateType = -1;
								if (rewardKind == 3)
								{
									stateType = 1;
								}
								if (rewardKind == 4)
								{
									stateType = 2;
								}
								if (0 < rewardList.Size())
								{
									this.ap_.subEvent.AddElement(EventWindow.CreateGetState(-1, stateType, rewardList));
								}
							}
							// prevConfidence is 0 in this branch, so every award shows the
							// confidence rise.
							if (prevConfidence < publisher.confidence_)
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, publisher, 1));
							}
						}
						else
						{
							com.comicState_ = 18;
							string[] rejectTalk = new string[]
							{
							LT("この度は、<0>に投稿ありがとうございます。", publisher.magazineName),
							LT("今回の選考では<0>先生の作品は…", this.ap_.player.GetFamilyName(true)),
							LT("残念ながら最終候補賞にも残りませんでした…。\n才能はあると思いますので頑張ってください。")
						};
							this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), rejectTalk, string.Empty));
						}
						return true;
					}
					// With nonzero confidence the work was published as a one-shot. Grade 4, 3, 2
					// or anything else picks message 0 to 3 and gives 15, 9, 6 or 3 exp. Message 3
					// is a rejection with no fee and no exp.
					int resultIndex = 0;
					string[] resultMessages = new string[]
					{
						LT("とてつもなく好評でしたよ！\n\nこの人気は、本物かもしれません。\nこちらが原稿料になります。"),
						LT("なかなかの評判でしたよ。\n\nファンが少しずつ着いてきていますね。\nこちらが原稿料になります。"),
						LT("そうですね。\nまぁまぁな評判でした。\n可もなく不可もなくといった所でしょうか。\nこちらが原稿料になります。"),
						LT("出来が良くないので、不採用となりました。\nもう少し知識を入れてほしかったですね…。\nそれでは失礼します。")
					};
					int readExp = 0;
					if (pointJudgment[0] == 4)
					{
						resultIndex = 0;
						readExp = 15;
					}
					else if (pointJudgment[0] == 3)
					{
						resultIndex = 1;
						readExp = 9;
					}
					else if (pointJudgment[0] == 2)
					{
						resultIndex = 2;
						readExp = 6;
					}
					else
					{
						resultIndex = 3;
						readExp = 3;
					}
					string[] resultTalk = new string[]
					{
						LT("この間は原稿をありがとうございました。\n先生は新人ではないので読切作品として掲載しました。"),
						LT("その結果…"),
						resultMessages[resultIndex]
					};
					this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), resultTalk, string.Empty));
					if (resultIndex != 3)
					{
						EventWindow feeWindow = EventWindow.CreateEventWindow(-1, 2, LT("原稿料<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
						feeWindow.eventPayPrice_ = pointJudgment[1];
						this.ap_.eventAfterAddMoney_ += pointJudgment[1];
						this.ap_.subEvent.AddElement(feeWindow);
						// Exp is given only while addExpFirstFlag_ is 1, and the flag is then
						// cleared, so each publisher grants it once.
						if (publisher.addExpFirstFlag_ == 1)
						{
							publisher.addExpFirstFlag_ = 0;
							this.ap_.player.stateList[13] += readExp;
							this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, readExp, string.Empty));
						}
					}
					// Every one-shot outcome, including rejection, ends in state 20.
					com.comicState_ = 20;
					return true;
				}
			}
			return false;
		}

		public override bool Finish()
		{
			return true;
		}

		public override bool Resume()
		{
			// Replays sound 1 on resume when a sound manager exists.
			if (this.ap_.sndMana_ != null)
			{
				this.ap_.sndMana_.Replay(1);
			}
			return true;
		}

		public bool CheckDeliveryOK()
		{
			// True only when the request state is 1, no serial has started, and at least one comic
			// is in state 4. A serial counts as not started when serialIndex_ is unset or a comic
			// with that createID_ still has serialNum_ 0.
			int requestState = this.ap_.player.requestState_[this.ap_.player.requestIndex_];
			bool serialStarted = true;
			if (this.ap_.player.serialIndex_ == int.MinValue)
			{
				serialStarted = false;
			}
			else
			{
				for (int i = 0; i < this.ap_.comicList_.Size(); i++)
				{
					Comic comic = (Comic)this.ap_.comicList_.ElementAt(i);
					if (comic.createID_ == this.ap_.player.serialIndex_ && comic.serialNum_ == 0)
					{
						serialStarted = false;
					}
				}
			}
			bool serialDone = false;
			if (this.ap_.player.createType_ == 2)
			{
				Comic serialComic = this.ap_.GetComic(this.ap_.player.serialIndex_);
				serialDone = (serialComic.createEndFlag_ == 0);
			}
			int stockCount = 0;
			for (int j = 0; j < this.ap_.comicList_.Size(); j++)
			{
				Comic listComic = (Comic)this.ap_.comicList_.ElementAt(j);
				if (listComic.comicState_ == 4)
				{
					stockCount++;
				}
			}
			return requestState == 1 && !serialStarted && stockCount > 0;
		}

		public bool DeadLineExe(bool delivery)
		{
			// Returns false when there is no request, and only request states 1 and 2 are handled
			// below.
			if (this.ap_.player.requestIndex_ == int.MinValue)
			{
				return false;
			}
			if (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 1 || this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 2)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][(int)this.ap_.player.requestIndex_];
				int requestState = this.ap_.player.requestState_[(int)this.ap_.player.requestIndex_];
				// Extra events for state 2, none of which return. With no serial and deadLine_ 3,
				// event 37 runs with the max serial count as text. With a serial whose last effect
				// entry is 0, event 84 runs. Otherwise an effect of type 1 runs 86 and type 2 runs
				// 85.
				if (requestState == 2)
				{
					if (this.ap_.player.serialIndex_ == int.MinValue && publisher.deadLine_ == 3)
					{
						this.ap_.ExeFixedEvent(this.ap_.subEvent, 37, true, string.Empty + publisher.maxSerialNum_, null, null);
					}
					if (this.ap_.player.serialIndex_ != int.MinValue)
					{
						Comic comic = this.ap_.GetComic(this.ap_.player.serialIndex_);
						if (comic.knowEffectHistory_[comic.knowEffectHistory_.Length - 1] == 0)
						{
							if (this.ap_.CheckExeEvent(84))
							{
								this.ap_.ExeFixedEvent(84);
							}
						}
						else
						{
							int lastEffect = comic.knowEffectHistory_[comic.knowEffectHistory_.Length - 1];
							if (lastEffect != int.MinValue)
							{
								if (this.ap_.knowEffect_[lastEffect].effectType_ == 1 && this.ap_.CheckExeEvent(86))
								{
									this.ap_.ExeFixedEvent(86);
								}
								if (this.ap_.knowEffect_[lastEffect].effectType_ == 2 && this.ap_.CheckExeEvent(85))
								{
									this.ap_.ExeFixedEvent(85);
								}
							}
						}
					}
				}
				if (publisher.deadLine_ <= 0)
				{
					// The deadline is reached, so a negative count is clamped to 0.
					publisher.deadLine_ = 0;
					bool serialStarted = true;
					if (this.ap_.player.serialIndex_ == int.MinValue)
					{
						serialStarted = false;
					}
					else
					{
						for (int i = 0; i < this.ap_.comicList_.Size(); i++)
						{
							Comic listComic = (Comic)this.ap_.comicList_.ElementAt(i);
							if (listComic.createID_ == this.ap_.player.serialIndex_ && listComic.serialNum_ == 0)
							{
								serialStarted = false;
							}
						}
					}
					bool serialDone = false;
					if (this.ap_.player.createType_ == 2)
					{
						Comic serialComic = this.ap_.GetComic(this.ap_.player.serialIndex_);
						serialDone = (serialComic.createEndFlag_ == 0);
					}
					// Nothing delivered, meaning state 1 or a serial not yet started. A greeting
					// and a deadline window are queued.
					if (requestState == 1 || (requestState == 2 && !serialStarted))
					{
						string greeting = LT("こんにちは\n<0>の者です。", publisher.name);
						this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, greeting, 1, 0));
						this.ap_.subEvent.AddElement(EventWindow.CreateDeadLine(-1, delivery));
						return true;
					}
					// A running serial whose episode is finished. The deadlines are reset, and the
					// first knowEffect that matches the comic decides between a know event and the
					// next serial.
					if (requestState == 2 && this.ap_.player.createType_ == 2 && serialDone)
					{
						publisher.deadLinePlus_ = 0;
						publisher.deadLine_ = 0;
						Comic serialComic = this.ap_.GetComic(this.ap_.player.serialIndex_);
						int exEffect = int.MinValue;
						for (int j = 0; j < this.ap_.knowEffect_.Length; j++)
						{
							if (exEffect == int.MinValue && this.ap_.knowEffect_[j].CheckExEffect(serialComic))
							{
								exEffect = j;
							}
						}
						this.ap_.subEvent.AddElement(EventWindow.CreateRecieveSerial(-1, publisher, serialComic));
						if (exEffect != int.MinValue && serialComic.serialState_ != 2)
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateKnowEvent(-1, serialComic));
						}
						else
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
						}
						return true;
					}
					if (requestState == 2 && this.ap_.player.createType_ == 3)
					{
						this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
						return true;
					}
					// The first miss grants one extra day: deadLinePlus_ 1, deadLine_ 1 and a talk
					// window. The method still returns false.
					if (publisher.deadLinePlus_ == 0)
					{
						publisher.deadLinePlus_ = 1;
						publisher.deadLine_ = 1;
						string[] extendTalk = new string[]
						{
						LT("今日が〆切ですが・・・え！？完成してないんですか？！\n・・・"),
						LT("・・・"),
						LT("なんとか明日まで〆切を延ばせましたが・・・これ以上は無理です!"),
						LT("もし完成しなかったら\n私にはどうしようもないかもしれません・・・。")
						};
						this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), extendTalk, string.Empty));
					}
					else
					{
						publisher.deadLinePlus_ = 0;
						Comic serialComic = this.ap_.GetComic(this.ap_.player.serialIndex_);
						// On the second miss, when event 74 is allowed, the episode is set up to
						// be redone: params are zeroed, restCount_ is raised, serialNum_ is
						// stepped back, the effect history is reset to its first entry, and
						// createType_ becomes 3.
						if (this.ap_.CheckExeEvent(74))
						{
							// systemLoadDOGEZAFlag_ is cleared and saved before either outcome of
							// the second miss.
							this.ap_.systemLoadDOGEZAFlag_ = 0;
							this.ap_.SaveSettingData();
							this.ap_.ExeFixedEvent(this.ap_.subEvent, 74, true, string.Empty, serialComic, publisher);
							this.ap_.player.createType_ = 3;
							for (int k = 0; k < serialComic.param_.Length; k++)
							{
								serialComic.param_[k] = 0;
							}
							serialComic.restCount_++;
							serialComic.createNowPeriod_ = 0;
							serialComic.serialNum_--;
							AppData.IntArrayStartSetData(serialComic.knowEffectHistory_, serialComic.knowEffectHistory_[0]);
							publisher.deadLinePlus_ = 0;
							publisher.deadLine_ = 0;
							int exEffect = int.MinValue;
							for (int l = 0; l < this.ap_.knowEffect_.Length; l++)
							{
								if (exEffect == int.MinValue && this.ap_.knowEffect_[l].CheckExEffect(serialComic))
								{
									exEffect = l;
								}
							}
							this.ap_.player.actionState[1] = 1;
							if (exEffect != int.MinValue && serialComic.serialState_ != 2)
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateKnowEvent(-1, serialComic));
							}
							else
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
							}
							return true;
						}
						this.ap_.systemLoadDOGEZAFlag_ = 0;
						this.ap_.SaveSettingData();
						// Otherwise the serial fails. Confidence drops to 1, visitWait_ becomes 2,
						// the comic goes to state 13, and the request and serial are cleared.
						publisher.deadLine_ = 0;
						int prevConfidence = publisher.confidence_;
						publisher.confidence_ = 1;
						publisher.visitWait_ = 2;
						serialComic.comicState_ = 13;
						this.ap_.player.createType_ = 0;
						this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 0;
						this.ap_.player.actionState[1] = 1;
						this.ap_.player.serialIndex_ = int.MinValue;
						string[] failTalk = new string[]
						{
							LT("結局完成しませんでしたね…\n編集部や印刷所は大変な騒ぎでしたよ。"),
							LT("代わりの原稿は他の先生がなんとか間に合わせてくれましたよ。"),
							LT("次があるかわかりませんが、またお会いしましょう。\n失礼します。 ")
						};
						this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), failTalk, string.Empty));
						// The drop window appears only when the old confidence was above 1. From 3
						// it shows; from 1 or 0 it does not.
						if (prevConfidence > publisher.confidence_)
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, publisher, 2));
						}
					}
				}
				else if (requestState == 2 && publisher.deadLine_ == 5)
				{
					if (this.ap_.player.createType_ == 0)
					{
						// With 5 days left and no work in progress, events 93 to 101 are tried in
						// order. A greeting is queued for each allowed one, and the first event
						// that runs returns true.
						for (int m = 93; m <= 101; m++)
						{
							if (this.ap_.CheckExeEvent(m))
							{
								string greeting = LT("こんにちは\n<0>の者です。", publisher.name);
								this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, greeting, 1, 0));
								if (this.ap_.ExeFixedEvent(this.ap_.subEvent, m, true, string.Empty, null, publisher))
								{
									return true;
								}
							}
						}
					}
				}
				else if (requestState == 2 && publisher.deadLine_ == 4 && (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3))
				{
					Comic serialComic = this.ap_.GetComic(this.ap_.player.serialIndex_);
					if (serialComic.serialNum_ == 2)
					{
						// For the second episode of a serial, the first recorded rank picks an
						// event: 16 or more gives 23, 11 to 15 gives 22, 6 to 10 gives 21, 2 to 5
						// gives 20, and anything lower gives 19. A rank of 7 gives event 21, and
						// the rank is passed as text.
						int firstRank = ((int[])serialComic.rankHistory.ElementAt(0))[0];
						int eventNo = -1;
						if (16 <= firstRank)
						{
							eventNo = 23;
						}
						else if (11 <= firstRank)
						{
							eventNo = 22;
						}
						else if (6 <= firstRank)
						{
							eventNo = 21;
						}
						else if (2 <= firstRank)
						{
							eventNo = 20;
						}
						else
						{
							eventNo = 19;
						}
						string greeting = LT("こんにちは\n<0>の者です。", publisher.name);
						this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, greeting, 1, 0));
						this.ap_.ExeFixedEvent(this.ap_.subEvent, eventNo, true, string.Empty + firstRank, serialComic, publisher);
					}
				}
			}
			return false;
		}
	}
}
