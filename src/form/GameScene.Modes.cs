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
		private void DrawAdjustWalkPoint(Graphics g)
		{
			if (AppData.DEBUG_INFO)
			{
				// マップ上でのプレイヤー位置を表示する
				int num = this.ap_.mainCurPos_.x / 4096;
				int num2 = this.ap_.mainCurPos_.y / 4096;
				g.SetColor(255, 0, 0);
				GraphicsEx.DrawStringEx(g, "x=" + num + "y=" + num2, 5, 40, 1);

				// 全ての部屋の歩行経路を表示する(青色線)
				g.SetColor(0, 0, 255);
				GraphicsEx.SetCamera(this.ap_.mainCamera_);
				GraphicsEx.UseCamera();
				for (int i = 0; i < this.ap_.room_.Length; i++)
				{
					for (int j = 0; j < this.ap_.room_[i].Length; j++)
					{
						for (int k = 0; k < AppData.roomWalkPosIndex[this.ap_.room_[i][j].roomType_].Length; k++)
						{
							int[] array = AppData.roomWalkPosIndex[this.ap_.room_[i][j].roomType_][k];
							for (int l = 0; l < array.Length; l++)
							{
								Vector2D vector2D = AppData.roomWalkPos[this.ap_.room_[i][j].roomType_][array[0]];
								Vector2D vector2D2 = AppData.roomWalkPos[this.ap_.room_[i][j].roomType_][array[l]];
								int num3 = vector2D.x + this.ap_.room_[i][j].pos_.x;
								int num4 = vector2D.y + this.ap_.room_[i][j].pos_.y;
								int num5 = vector2D2.x + this.ap_.room_[i][j].pos_.x;
								int num6 = vector2D2.y + this.ap_.room_[i][j].pos_.y;
								GraphicsEx.DrawLineEx(g, num3, num4, num5, num6);
							}
						}
					}
				}
				GraphicsEx.UnuseCamera();

				// 注視した部屋に対して調整対象の座標を表示及び注視した部屋のタイプを表示する
				num = this.ap_.mainCurPos_.x / 4096;
				num2 = this.ap_.mainCurPos_.y / 4096;
				Vector2D arrayPos = this.ap_.GetRoomArrayPos(num, num2);
				if (arrayPos != null)
				{
					g.SetColor(0, 0, 0);
					GraphicsEx.FillRectEx(g, 0, 180, 240, 60);
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{"x=", num, "y=", num2}), 10, 196);
					Room room = this.ap_.GetRoom(arrayPos.x, arrayPos.y);
					if (room.floorType_ == -1)
					{
						return;
					}
					num -= room.pos_.x;
					num2 -= room.pos_.y;
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{AppData.roomName[room.roomNameIndex_], " : ax=", arrayPos.x, "ay=", arrayPos.y}), 10, 210);
					GraphicsEx.DrawShadowString(g, string.Concat(new object[]{"cx=", num, "cy=", num2}), 10, 224);

					// 注視した部屋の歩行マトリクスの中から最もマップ上の座標との差が一番少ないマトリクスを算出する
					Vector2D[] array2 = AppData.roomWalkPos[room.roomType_];
					int num7 = 0;
					int num8 = int.MaxValue;
					for (int m = 0; m < array2.Length; m++)
					{
						int num9 = array2[m].x - num;
						int num10 = array2[m].y - num2;
						int num11 = num9 * num9 + num10 * num10;
						if (num11 < num8)
						{
							num8 = num11;
							num7 = m;
						}
					}

					// 注視した部屋の全ての歩行経路を赤色線で表わす
					GraphicsEx.SetCamera(this.ap_.mainCamera_);
					GraphicsEx.UseCamera();
					int[] array3 = AppData.roomWalkPosIndex[room.roomType_][num7];
					string text = string.Empty;
					g.SetColor(255, 0, 0);
					for (int n = 0; n < AppData.roomWalkPosIndex[room.roomType_].Length; n++)
					{
						int[] array4 = AppData.roomWalkPosIndex[room.roomType_][n];
						for (int num12 = 0; num12 < array4.Length; num12++)
						{
							Vector2D vector2D3 = AppData.roomWalkPos[room.roomType_][array4[0]];
							Vector2D vector2D4 = AppData.roomWalkPos[room.roomType_][array4[num12]];
							int num13 = vector2D3.x + room.pos_.x;
							int num14 = vector2D3.y + room.pos_.y;
							int num15 = vector2D4.x + room.pos_.x;
							int num16 = vector2D4.y + room.pos_.y;
							GraphicsEx.DrawLineEx(g, num13, num14, num15, num16);
						}
					}
					// 部屋関連の歩行経路のみ緑線で表わして、それぞれの座標を表示する
					for (int num17 = 0; num17 < array3.Length; num17++)
					{
						text += string.Concat(new object[]{string.Empty, array3[num17], ","});
						Vector2D vector2D5 = array2[array3[0]];
						Vector2D vector2D6 = array2[array3[num17]];
						int num18 = vector2D5.x + room.pos_.x;
						int num19 = vector2D5.y + room.pos_.y;
						int num20 = vector2D6.x + room.pos_.x;
						int num21 = vector2D6.y + room.pos_.y;
						g.SetColor(0, 255, 0);
						GraphicsEx.DrawLineEx(g, num18, num19, num20, num21);
						int num22 = array2[array3[num17]].x + room.pos_.x;
						int num23 = array2[array3[num17]].y + room.pos_.y;
						int color = Graphics.GetColorOfRGB(255, 0, 0);
						if (num17 != 0)
						{
							color = Graphics.GetColorOfRGB(0, 0, 255);
						}
						g.SetColor(color);
						GraphicsEx.DrawRectEx(g, num22 - 1, num23 - 1, 3, 3);
						GraphicsEx.DrawStringEx(g, string.Concat((object)string.Empty, array3[num17]), num22, num23, 1);
					}
					GraphicsEx.UnuseCamera();
					g.SetColor(255, 255, 255);
					GraphicsEx.DrawShadowString(g, "index=" + text, 10, 238);
					if (this.adjustExeNum_ == 2)
					{
						// 現状の調整対象の座標を表示する
						g.SetColor(255, 255, 255);
						int num24 = this.adjustWorkPos_.x - this.adjustOrgPos_.x;
						int num25 = this.adjustWorkPos_.y - this.adjustOrgPos_.y;
						GraphicsEx.DrawStringEx(g, string.Concat(new object[]{"x=", num24, "y=", num25}), 120, 224, 1);
					}

					// 説明文用
					this.selectObject_ = null;
					RoomObject[] obj_ = this.ap_.GetRoom(arrayPos.x, arrayPos.y).obj_;
					if (obj_ != null)
					{
						for (int num26 = 0; num26 < obj_.Length; num26++)
						{
							if (obj_[num26].HitCheck(this.ap_.mainCurPos_.x / 4096, this.ap_.mainCurPos_.y / 4096))
							{
								this.selectObject_ = obj_[num26];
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
						int num27 = this.ap_.player.watchItemAllTime[this.selectObject_.defType][this.selectObject_.objType_];
						GraphicsEx.DrawShadowString(g, LT(string.Empty, (long)num27), 120, 210);
						GraphicsEx.DrawShadowString(g, "name=" + this.ap_.objData_[this.selectObject_.defType][this.selectObject_.objType_].name, 120, 224);
						string[] array5 = new string[]{
						LT("上"),
						LT("下"),
						LT("左"),
						LT("右")
					};
						GraphicsEx.DrawShadowString(g, array5[this.selectObject_.angle_], 120, 238);
					}
				}
			}
		}

		private void _drawRescueCar(Graphics g)
		{
			if (this.ap_.player.actionState[3] == 1)
			{
				return;
			}

			// 背景
			g.SetColor(101, 151, 19);
			GraphicsEx.DrawRectEx(g, 4, 42, 60, 60);
			g.SetColor(185, 236, 101);
			GraphicsEx.FillRectEx(g, 5, 43, 59, 59);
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
			if (com.comicState_ == 9)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][com.publisherIndex_];
				string text = LT("こんにちは\n<0>の者です。", publisher.name);
				this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, text, 1, 0));
				this.ap_.subEvent.AddElement(EventWindow.CreateReadOneResult(-1, com));
				return true;
			}
			return false;
		}

		public bool Pro15Hour(Comic com)
		{
			if (com.comicState_ == 2 || com.comicState_ == 19)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][com.publisherIndex_];
				if (publisher.releaseDate_[0] == com.contributeJudgeDay_)
				{
					int type = 1;
					if (com.comicState_ == 19)
					{
						type = 0;
					}
					int[] pointJudgment = publisher.GetPointJudgment(type, publisher.ColComicPoint(com, false), com);
					if (AppData.DEBUG_INFO && AppData.GetDebugFlag(40))
					{
						CanvasEx.ShowDialog(string.Empty, AppData.debugComicStr_);
						AppData.debugComicStr_ = string.Empty;
					}
					string text = LT("こんにちは\n<0>の者です。", publisher.name);
					this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, text, 1, 0));
					if (publisher.confidence_ == 0)
					{
						int confidence_ = publisher.confidence_;
						int num = int.MinValue;
						string[] array = new string[]
						{
							LT("なんと…\n新人大賞を受賞しました!<page>このあと表彰式が行われます。\n\nおめでとうございます。"),
							LT("佳作を受賞しました!\nこちらが賞金になります。\n\nおめでとうございます。"),
							LT("最終候補賞を受賞しました!\nこちらが賞金になります。")
						};
						int num2 = 0;
						if (pointJudgment[0] == 4)
						{
							num = 0;
							publisher.confidence_ = 3;
							com.comicState_ = 17;
							num2 = 15;
						}
						else if (pointJudgment[0] == 3)
						{
							num = 1;
							publisher.confidence_ = 2;
							com.comicState_ = 16;
							num2 = 9;
						}
						else if (pointJudgment[0] == 2)
						{
							num = 2;
							publisher.confidence_ = 1;
							com.comicState_ = 15;
							num2 = 6;
						}
						if (num != int.MinValue)
						{
							string[] array2 = new string[]
							{
								LT("この度は、<0>に投稿ありがとうございます。", publisher.magazineName),
								LT("今回の選考では<0>先生の作品が…", this.ap_.player.GetFamilyName(true)),
								array[num]
							};
							this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), array2, string.Empty));
							if (num == 0)
							{
								string text2 = LT("<0>新人大賞を\n受賞しました", publisher.magazineName);
								this.ap_.subEvent.AddElement(EventWindow.CreateEventWindow(-1, 3, text2, "\n", 4, this.ap_.trophyList_[publisher.ID * 3].imgID_));
								EventWindow eventWindow = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								eventWindow.eventPayPrice_ = pointJudgment[1];
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(eventWindow);
								this.ap_.player.stateList[13] += num2;
								publisher.getTrophyFlag_[0] = 0;
								this.ap_.player.openTrophy_[publisher.ID * 3] = 0;
								int num3 = publisher.ID * 3;
								this.ap_.trophyList_[num3].getYear_ = this.ap_.player.stateList[2];
								this.ap_.trophyList_[num3].getMonth_ = this.ap_.player.stateList[3];
								this.ap_.trophyList_[num3].getDate_ = this.ap_.player.stateList[4];
								this.ap_.trophyList_[num3].getCompany_ = publisher.ID;
								this.ap_.subEvent.AddElement(EventWindow.CreateTrophy(-1, num3));
								Vector vector = new Vector();
								vector.AddElement(new int[]{this.ap_.trophyList_[num3].effectScr_});
								this.ap_.subEvent.AddElement(EventWindow.CreateNewFind(-1, vector));
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, num2, string.Empty));
							}
							if (num == 1)
							{
								EventWindow eventWindow2 = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								eventWindow2.eventPayPrice_ = pointJudgment[1];
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(eventWindow2);
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, num2, string.Empty));
								this.ap_.player.stateList[13] += num2;
							}
							if (num == 2)
							{
								EventWindow eventWindow3 = EventWindow.CreateEventWindow(-1, 2, LT("賞金<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
								eventWindow3.eventPayPrice_ = pointJudgment[1];
								this.ap_.eventAfterAddMoney_ += pointJudgment[1];
								this.ap_.subEvent.AddElement(eventWindow3);
								this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, num2, string.Empty));
								this.ap_.player.stateList[13] += num2;
							}
							int num4 = 0;
							for (int i = 0; i < this.ap_.publishData_[(int)this.ap_.player.myRoad_].Length; i++)
							{
								if (this.ap_.publishData_[(int)this.ap_.player.myRoad_][i].confidence_ != 0)
								{
									num4++;
								}
							}
							if (num4 <= 1)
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
							if (num == 0)
							{
								int[] array3 = new int[]{3,4};
								int num5 = array3[CanvasEx.GetRandInt(this.gc_, array3.Length)];
								Vector vector2 = new Vector();
								for (int j = 0; j < this.ap_.rankData_.Length; j++)
								{
									if (this.ap_.rankData_[j].mode_ == this.ap_.player.myRoad_ && this.ap_.player.comicRank_ >= this.ap_.rankData_[j].rank_)
									{
										this.ap_.rankData_[j].GetList(vector2, num5);
									}
								}
								int num6 = -1;
								if (num5 == 3)
								{
									num6 = 1;
								}
								if (num5 == 4)
								{
									num6 = 2;
								}
								if (0 < vector2.Size())
								{
									this.ap_.subEvent.AddElement(EventWindow.CreateGetState(-1, num6, vector2));
								}
							}
							if (confidence_ < publisher.confidence_)
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, publisher, 1));
							}
						}
						else
						{
							com.comicState_ = 18;
							string[] array4 = new string[]
							{
							LT("この度は、<0>に投稿ありがとうございます。", publisher.magazineName),
							LT("今回の選考では<0>先生の作品は…", this.ap_.player.GetFamilyName(true)),
							LT("残念ながら最終候補賞にも残りませんでした…。\n才能はあると思いますので頑張ってください。")
						};
							this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), array4, string.Empty));
						}
						return true;
					}
					int num7 = 0;
					string[] array5 = new string[]
					{
						LT("とてつもなく好評でしたよ！\n\nこの人気は、本物かもしれません。\nこちらが原稿料になります。"),
						LT("なかなかの評判でしたよ。\n\nファンが少しずつ着いてきていますね。\nこちらが原稿料になります。"),
						LT("そうですね。\nまぁまぁな評判でした。\n可もなく不可もなくといった所でしょうか。\nこちらが原稿料になります。"),
						LT("出来が良くないので、不採用となりました。\nもう少し知識を入れてほしかったですね…。\nそれでは失礼します。")
					};
					int num8 = 0;
					if (pointJudgment[0] == 4)
					{
						num7 = 0;
						num8 = 15;
					}
					else if (pointJudgment[0] == 3)
					{
						num7 = 1;
						num8 = 9;
					}
					else if (pointJudgment[0] == 2)
					{
						num7 = 2;
						num8 = 6;
					}
					else
					{
						num7 = 3;
						num8 = 3;
					}
					string[] array6 = new string[]
					{
						LT("この間は原稿をありがとうございました。\n先生は新人ではないので読切作品として掲載しました。"),
						LT("その結果…"),
						array5[num7]
					};
					this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), array6, string.Empty));
					if (num7 != 3)
					{
						EventWindow eventWindow4 = EventWindow.CreateEventWindow(-1, 2, LT("原稿料<0>万円を入手", (long)pointJudgment[1]), "\n", -1, -1);
						eventWindow4.eventPayPrice_ = pointJudgment[1];
						this.ap_.eventAfterAddMoney_ += pointJudgment[1];
						this.ap_.subEvent.AddElement(eventWindow4);
						if (publisher.addExpFirstFlag_ == 1)
						{
							publisher.addExpFirstFlag_ = 0;
							this.ap_.player.stateList[13] += num8;
							this.ap_.subEvent.AddElement(EventWindow.CreateGetExp(-1, num8, string.Empty));
						}
					}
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
			if (this.ap_.sndMana_ != null)
			{
				this.ap_.sndMana_.Replay(1);
			}
			return true;
		}

		public bool CheckDeliveryOK()
		{
			int num = this.ap_.player.requestState_[this.ap_.player.requestIndex_];
			bool flag = true;
			if (this.ap_.player.serialIndex_ == int.MinValue)
			{
				flag = false;
			}
			else
			{
				for (int i = 0; i < this.ap_.comicList_.Size(); i++)
				{
					Comic comic = (Comic)this.ap_.comicList_.ElementAt(i);
					if (comic.createID_ == this.ap_.player.serialIndex_ && comic.serialNum_ == 0)
					{
						flag = false;
					}
				}
			}
			bool flag2 = false;
			if (this.ap_.player.createType_ == 2)
			{
				Comic comic2 = this.ap_.GetComic(this.ap_.player.serialIndex_);
				flag2 = (comic2.createEndFlag_ == 0);
			}
			int num2 = 0;
			for (int j = 0; j < this.ap_.comicList_.Size(); j++)
			{
				Comic comic3 = (Comic)this.ap_.comicList_.ElementAt(j);
				if (comic3.comicState_ == 4)
				{
					num2++;
				}
			}
			return num == 1 && !flag && num2 > 0;
		}

		public bool DeadLineExe(bool delivery)
		{
			if (this.ap_.player.requestIndex_ == int.MinValue)
			{
				return false;
			}
			if (this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 1 || this.ap_.player.requestState_[this.ap_.player.requestIndex_] == 2)
			{
				Publisher publisher = this.ap_.publishData_[(int)this.ap_.player.myRoad_][(int)this.ap_.player.requestIndex_];
				int b = this.ap_.player.requestState_[(int)this.ap_.player.requestIndex_];
				if (b == 2)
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
							int num = comic.knowEffectHistory_[comic.knowEffectHistory_.Length - 1];
							if (num != int.MinValue)
							{
								if (this.ap_.knowEffect_[num].effectType_ == 1 && this.ap_.CheckExeEvent(86))
								{
									this.ap_.ExeFixedEvent(86);
								}
								if (this.ap_.knowEffect_[num].effectType_ == 2 && this.ap_.CheckExeEvent(85))
								{
									this.ap_.ExeFixedEvent(85);
								}
							}
						}
					}
				}
				if (publisher.deadLine_ <= 0)
				{
					publisher.deadLine_ = 0;
					bool flag = true;
					if (this.ap_.player.serialIndex_ == int.MinValue)
					{
						flag = false;
					}
					else
					{
						for (int i = 0; i < this.ap_.comicList_.Size(); i++)
						{
							Comic comic2 = (Comic)this.ap_.comicList_.ElementAt(i);
							if (comic2.createID_ == this.ap_.player.serialIndex_ && comic2.serialNum_ == 0)
							{
								flag = false;
							}
						}
					}
					bool flag2 = false;
					if (this.ap_.player.createType_ == 2)
					{
						Comic comic3 = this.ap_.GetComic(this.ap_.player.serialIndex_);
						flag2 = (comic3.createEndFlag_ == 0);
					}
					if (b == 1 || (b == 2 && !flag))
					{
						string text = LT("こんにちは\n<0>の者です。", publisher.name);
						this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, text, 1, 0));
						this.ap_.subEvent.AddElement(EventWindow.CreateDeadLine(-1, delivery));
						return true;
					}
					if (b == 2 && this.ap_.player.createType_ == 2 && flag2)
					{
						publisher.deadLinePlus_ = 0;
						publisher.deadLine_ = 0;
						Comic comic4 = this.ap_.GetComic(this.ap_.player.serialIndex_);
						int num2 = int.MinValue;
						for (int j = 0; j < this.ap_.knowEffect_.Length; j++)
						{
							if (num2 == int.MinValue && this.ap_.knowEffect_[j].CheckExEffect(comic4))
							{
								num2 = j;
							}
						}
						this.ap_.subEvent.AddElement(EventWindow.CreateRecieveSerial(-1, publisher, comic4));
						if (num2 != int.MinValue && comic4.serialState_ != 2)
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateKnowEvent(-1, comic4));
						}
						else
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
						}
						return true;
					}
					if (b == 2 && this.ap_.player.createType_ == 3)
					{
						this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
						return true;
					}
					if (publisher.deadLinePlus_ == 0)
					{
						publisher.deadLinePlus_ = 1;
						publisher.deadLine_ = 1;
						string[] array = new string[]
						{
						LT("今日が〆切ですが・・・え！？完成してないんですか？！\n・・・"),
						LT("・・・"),
						LT("なんとか明日まで〆切を延ばせましたが・・・これ以上は無理です!"),
						LT("もし完成しなかったら\n私にはどうしようもないかもしれません・・・。")
						};
						this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), array, string.Empty));
					}
					else
					{
						publisher.deadLinePlus_ = 0;
						Comic comic5 = this.ap_.GetComic(this.ap_.player.serialIndex_);
						if (this.ap_.CheckExeEvent(74))
						{
							this.ap_.systemLoadDOGEZAFlag_ = 0;
							this.ap_.SaveSettingData();
							this.ap_.ExeFixedEvent(this.ap_.subEvent, 74, true, string.Empty, comic5, publisher);
							this.ap_.player.createType_ = 3;
							for (int k = 0; k < comic5.param_.Length; k++)
							{
								comic5.param_[k] = 0;
							}
							comic5.restCount_++;
							comic5.createNowPeriod_ = 0;
							comic5.serialNum_--;
							AppData.IntArrayStartSetData(comic5.knowEffectHistory_, comic5.knowEffectHistory_[0]);
							publisher.deadLinePlus_ = 0;
							publisher.deadLine_ = 0;
							int num3 = int.MinValue;
							for (int l = 0; l < this.ap_.knowEffect_.Length; l++)
							{
								if (num3 == int.MinValue && this.ap_.knowEffect_[l].CheckExEffect(comic5))
								{
									num3 = l;
								}
							}
							this.ap_.player.actionState[1] = 1;
							if (num3 != int.MinValue && comic5.serialState_ != 2)
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateKnowEvent(-1, comic5));
							}
							else
							{
								this.ap_.subEvent.AddElement(EventWindow.CreateNextSerial(-1));
							}
							return true;
						}
						this.ap_.systemLoadDOGEZAFlag_ = 0;
						this.ap_.SaveSettingData();
						publisher.deadLine_ = 0;
						int confidence_ = publisher.confidence_;
						publisher.confidence_ = 1;
						publisher.visitWait_ = 2;
						comic5.comicState_ = 13;
						this.ap_.player.createType_ = 0;
						this.ap_.player.requestState_[this.ap_.player.requestIndex_] = 0;
						this.ap_.player.actionState[1] = 1;
						this.ap_.player.serialIndex_ = int.MinValue;
						string[] array2 = new string[]
						{
							LT("結局完成しませんでしたね…\n編集部や印刷所は大変な騒ぎでしたよ。"),
							LT("代わりの原稿は他の先生がなんとか間に合わせてくれましたよ。"),
							LT("次があるかわかりませんが、またお会いしましょう。\n失礼します。 ")
						};
						this.ap_.subEvent.AddElement(EventWindow.CreateTalkWindow(-1, publisher.headID_, publisher.bodyID_, publisher.GetName(), array2, string.Empty));
						if (confidence_ > publisher.confidence_)
						{
							this.ap_.subEvent.AddElement(EventWindow.CreateConfidenceChange(-1, publisher, 2));
						}
					}
				}
				else if (b == 2 && publisher.deadLine_ == 5)
				{
					if (this.ap_.player.createType_ == 0)
					{
						for (int m = 93; m <= 101; m++)
						{
							if (this.ap_.CheckExeEvent(m))
							{
								string text2 = LT("こんにちは\n<0>の者です。", publisher.name);
								this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, text2, 1, 0));
								if (this.ap_.ExeFixedEvent(this.ap_.subEvent, m, true, string.Empty, null, publisher))
								{
									return true;
								}
							}
						}
					}
				}
				else if (b == 2 && publisher.deadLine_ == 4 && (this.ap_.player.createType_ == 2 || this.ap_.player.createType_ == 3))
				{
					Comic comic6 = this.ap_.GetComic(this.ap_.player.serialIndex_);
					if (comic6.serialNum_ == 2)
					{
						int num4 = ((int[])comic6.rankHistory.ElementAt(0))[0];
						int num5 = -1;
						if (16 <= num4)
						{
							num5 = 23;
						}
						else if (11 <= num4)
						{
							num5 = 22;
						}
						else if (6 <= num4)
						{
							num5 = 21;
						}
						else if (2 <= num4)
						{
							num5 = 20;
						}
						else
						{
							num5 = 19;
						}
						string text3 = LT("こんにちは\n<0>の者です。", publisher.name);
						this.ap_.subEvent.AddElement(EventWindow.CreatePopUpMessage(-1, publisher.headID_, publisher.bodyID_, text3, 1, 0));
						this.ap_.ExeFixedEvent(this.ap_.subEvent, num5, true, string.Empty + num4, comic6, publisher);
					}
				}
			}
			return false;
		}
	}
}
