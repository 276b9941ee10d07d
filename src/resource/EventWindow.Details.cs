using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using mySystem;
using mySystem.lib.geom;
using mySystem.ui;
using script;
namespace resource
{
	public partial class EventWindow
	{
		/// <summary>
		/// 作品詳細描画
		/// </summary>
		private void DrawDetiles(Graphics g)
		{
			if (this.winExeNum_ == 1)
			{
				int num = 236;
				int num2 = 218;
				Comic comic = null;
				string text = system.BririlinText.LT("作品詳細");
				bool flag = false;
				if (this.winCom_ != null)
				{
					comic = this.winCom_;
				}
				else if (1 < this.detailsComicList_.Size())
				{
					flag = true;
					comic = (Comic)this.detailsComicList_.ElementAt(this.detailsFocus_.x);
					text = text + "　" + (this.detailsFocus_.x + 1) + "/" + this.detailsComicList_.Size();
				}
				else if (0 < this.detailsComicList_.Size())
				{
					comic = (Comic)this.detailsComicList_.ElementAt(this.detailsFocus_.x);
				}
				AppData.DrawWindow(g, -1, text, num, num2, 1, null, true, false);
				AppData.DrawBox(g, 8, 26, 218, 166);
				if (flag)
				{
					AppData.DrawMoveArrow(g, 1, 2, 20, 3, num - 40);
					AddTouchListEx(1, 0, -15, 120, 48, 65552, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 15, 0));
					AddTouchListEx(1, 120, -15, 120, 48, 65554, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 15, 0));
				}
				string text2 = system.BririlinText.LT("<co=3d64c8><0></co> × <co=3d64c8><1></co>  × <co=3d64c8><2></co>",
					this.ap_.comSetting_[this.ap_.player.myRoad_].settingName[comic.setting_[0]] + "\t" +
					this.ap_.comTheme_[comic.setting_[1]].name + "\t" +
					this.ap_.comStage_[comic.setting_[2]].name);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
				g.DrawString2(text2, 120f, (float)(40 + GraphicsEx.GetOffSetPosY() + GraphicsEx.GetFontOffset(g)), 2);
				GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(145), 15, 46);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_WHITE);
				GraphicsEx.DrawStringEx(g, system.BririlinText.LT("作品名"), 22, 62, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, comic.name_, 70, 62, 150, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
				int num3 = 0;
				for (int i = 0; i < this.detailsComicList_.Size(); i++)
				{
					Comic comic2 = (Comic)this.detailsComicList_.ElementAt(i);
					if (comic2.comicState_ == 4)
					{
						num3++;
					}
				}
				int num4 = 1;
				if (comic.comicState_ == 12 || comic.comicState_ == 13)
				{
					num4 = 3;
				}
				if (comic.comicState_ != 4)
				{
					AddTouchListEx(12, 226, 26, 3, 167, 1376256, bririlin.unity.surface.TouchOption.Create(new int[]
					{
						num4 + 1,
						1
					}, 4).Margin(20, 40, -15, 0));
				}
				g.SetColor(22, 110, 255);
				GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｽﾄｯｸ原稿数"), 60, num2 - 12, 1);
				g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
				GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", num3), 161, num2 - 12, 4);
				if (this.detailsFocus_.y == 0)
				{
					this.DrawComicState(g, comic, 0, num, num2, true);
				}
				if (this.detailsFocus_.y == 1)
				{
					int num5 = 0;
					int[] offSetPos = GraphicsEx.GetOffSetPos();
					if (comic.comicState_ == 12 || comic.comicState_ == 13)
					{
						string text3 = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].magazineName;
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawStringBoldEx(g, text3, 24, 90, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
						string text4 = string.Empty;
						if (comic.comicState_ == 13)
						{
							text4 = system.BririlinText.LT("全");
						}
						int dx = (!Language.English()) ? 124 : 117;
						GraphicsEx.DrawStringBoldEx(g, system.BririlinText.LT("<0><1>話<2>",
							text4 + "\t" + comic.serialNum_ + "\t" + Comic.stateStrList[comic.comicState_]), dx, 90, GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK, 1);
						GraphicsEx.AddOffSet(0, 16);
						num5 = 22;
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("掲載"), 24, 95, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						int dx2 = (!Language.English()) ? 0 : -12;
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0> ～ <1>", comic.createDate_ + "\t" + comic.serialEndDay_), 72 + dx2, 95, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_GRAY);
						GraphicsEx.DrawRectEx(g, 11, 104, 215, 24);
						g.SetColor(Graphics.GetColorOfRGB(230, 240, 192));
						GraphicsEx.FillRectEx(g, 12, 105, 214, 23);
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
						}
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
						int num6 = (!Language.English()) ? 0 : -6;
						int num7 = (!Language.English()) ? 0 : 12;
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｺﾐｯｸｽ"), 24 + num6, 122, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("売上"), 98 + num7, 122, 1);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						if (Language.English())
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>巻", comic.comicSaleNum_), 54, 122, 1);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>巻", comic.comicSaleNum_), 94, 122, 4);
						}
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>冊", CanvasEx.CommaSeparate(comic.comicSaleAllNum_)), 221, 122, 4);
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
						}
						GraphicsEx.AddOffSet(0, 32 + num5 + 2);
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(14), 23, 76, 60, 51, 178, 41);
						if (1 < comic.rankHistory.Size())
						{
							int num8 = 0;
							if (22 < comic.rankHistory.Size())
							{
								num8 = comic.rankHistory.Size() - 22;
							}
							int num9 = 0;
							for (int j = num8; j < comic.rankHistory.Size() - 1; j++)
							{
								if (num9 < 22)
								{
									int[] array = (int[])comic.rankHistory.ElementAt(j);
									int[] array2 = (int[])comic.rankHistory.ElementAt(j + 1);
									int num10 = array[0] * 2;
									int num11 = 112 + num9 * 4;
									int num12 = 112 + num9 * 4 + 4;
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.DrawLineEx(g, num11 + 1, 77 + array[0] * 2, num12 + 1, 77 + array2[0] * 2);
									if (j + 1 == comic.rankHistory.Size() - 1)
									{
										g.SetColor(255, 240, 135);
										GraphicsEx.FillRectEx(g, 112 + num9 * 4 + 4, 76 + array2[0] * 2, 4, 4);
										g.SetColor(255, 41, 41);
										GraphicsEx.FillRectEx(g, 113 + num9 * 4 + 4, 77 + array2[0] * 2, 2, 2);
									}
									else
									{
										g.SetColor(97, 175, 255);
										GraphicsEx.FillRectEx(g, 113 + num9 * 4, 77 + num10, 2, 2);
									}
									num9++;
								}
							}
						}
						else if (1 == comic.rankHistory.Size())
						{
							int num13 = ((int[])comic.rankHistory.ElementAt(0))[0];
							g.SetColor(255, 240, 135);
							GraphicsEx.FillRectEx(g, 116, 76 + num13 * 2, 4, 4);
							g.SetColor(255, 41, 41);
							GraphicsEx.FillRectEx(g, 117, 77 + num13 * 2, 2, 2);
						}
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
						}
						g.SetColor(41, 58, 252);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("人気"), 28, 95, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("(前回\u3000\u3000 )"), 33, 112, 1);
						g.SetColor(39, 87, 18);
						int num14 = (!Language.English()) ? 0 : 4;
						if (0 < comic.rankHistory.Size())
						{
							int[] array3 = (int[])comic.rankHistory.LastElement();
							GraphicsEx.DrawAnchorString(g, "" + array3[0], 69 + num14, 95, 4);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, "--", 69 + num14, 95, 4);
						}
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("/20位"), 71 + num14, 95, 1);
						num14 = ((!Language.English()) ? 0 : 13);
						if (2 <= comic.rankHistory.Size())
						{
							int[] array4 = (int[])comic.rankHistory.ElementAt(comic.rankHistory.Size() - 2);
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("<0>位", array4[0]), 92 + num14, 112, 4);
						}
						else
						{
							GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("--位"), 92 + num14, 112, 4);
						}
						if (Language.English())
						{
							GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
						}
					}
					else if (comic.comicState_ == 1 || comic.comicState_ == 4 || comic.comicState_ == 2 || comic.comicState_ == 19)
					{
						GraphicsEx.DrawAnchorString(g, Comic.stateStrList[comic.comicState_], 0, 84, num, num2, GraphicsEx.ANCHOR_WIDTH_CENTER);
						GraphicsEx.DrawAnchorString(g, comic.createDate_, 0, 100, num, num2, GraphicsEx.ANCHOR_WIDTH_CENTER);
					}
					else
					{
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(147), 16, 70);
						Publisher publisher = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_];
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("投稿先\u3000<0>", publisher.magazineName), num / 2 + 20, 93, 2);
						GraphicsEx.DrawAnchorString(g, Comic.stateStrList[comic.comicState_], 20, 114, num, num2, GraphicsEx.ANCHOR_WIDTH_CENTER);
						GraphicsEx.AddOffSet(0, 16);
						GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(148), 19, 115);
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("総合評価"), 39, 130, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("画力"), 53, 147, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｽﾄｰﾘｰ"), 53, 165, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("ｷｬﾗｸﾀｰ"), 144, 147, 1);
						GraphicsEx.DrawStringEx(g, system.BririlinText.LT("個性"), 145, 165, 1);
						int[][] array5 = new int[][]
						{
							new int[]
							{
								151,
								118
							},
							new int[]
							{
								99,
								135
							},
							new int[]
							{
								99,
								153
							},
							new int[]
							{
								199,
								135
							},
							new int[]
							{
								199,
								153
							}
						};
						for (int k = 0; k < 2; k++)
						{
							for (int l = 0; l < 2; l++)
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(39), 29 + l * 94 + 2, 134 + k * 18, 0, 15 * (k * 2 + l), 15, 15);
							}
						}
						for (int m = 0; m < comic.gradePoint_.Length; m++)
						{
							if (comic.gradePoint_[m] < 0)
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(23), array5[m][0] + 1, array5[m][1] - 1 + 1, 0, 28, 14, 14);
							}
							else
							{
								GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(23), array5[m][0] + 1, array5[m][1] - 1 + 1, (comic.gradePoint_[m] + 1) * 14, 28, 14, 14);
							}
						}
					}
					GraphicsEx.SetOffsetPos(offSetPos[0], offSetPos[1]);
					if (comic.comicState_ == 4)
					{
						g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
						GraphicsEx.FillString(g, system.BririlinText.LT("作品を送る"), num / 2, 167, GraphicsEx.DEFAULT_COLOR_BLACK, true, GraphicsEx.DEFAULT_CURSOR_COLOR, 2, 4, 0);
						AppData.DrawRectFinger(g, true, GraphicsEx.GetFillStrArea(g), 2);
						AddTouchListEx(4, 60, 143, 100, 32, 65556, null);
					}
				}
				if (this.detailsFocus_.y == 2)
				{
					GraphicsEx.AddOffSet(0, 8);
					for (int n = 0; n < 2; n++)
					{
						for (int num15 = 0; num15 < 7; num15++)
						{
							g.SetColor(195, 218, 235);
							GraphicsEx.DrawRectEx(g, 18 + n * 104, 66 + num15 * 16, 94, 16);
							int num16 = n * 7 + num15;
							if (0 < comic.eventHistory_[num16] && comic.serialEventFlag_[num16] == 0)
							{
								if (Language.English())
								{
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 1);
									GraphicsEx.DrawStringEx(g, this.ap_.seEvent_[num16].name_, 21 + n * 104, 80 + num15 * 16, 1);
									GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									GraphicsEx.DrawStringEx(g, system.BririlinText.LT("○"), 107 + n * 104 - 4 - 2, 80 + num15 * 16, 1);
								}
								else
								{
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLUE);
									GraphicsEx.DrawStringEx(g, this.ap_.seEvent_[num16].name_, 22 + n * 104, 80 + num15 * 16, 1);
									g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
									GraphicsEx.DrawStringEx(g, system.BririlinText.LT("○"), 103 + n * 104 - 4 - 2, 80 + num15 * 16, 1);
								}
							}
							else
							{
								g.SetColor(165, 187, 186);
								GraphicsEx.FillRectEx(g, 18 + n * 104 + 1, 66 + num15 * 16 + 1, 93, 15);
							}
						}
					}
				}
				if (this.detailsFocus_.y == 3)
				{
					g.SetColor(185, 185, 185);
					if (1 < comic.serialNum_)
					{
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("内容の履歴"), num / 2, 84, 2);
						int num17 = comic.serialNum_ - 5;
						if (num17 <= 2)
						{
							num17 = 2;
						}
						int num18 = 0;
						for (int num19 = 1; num19 < comic.knowEffectHistory_.Length; num19++)
						{
							if (comic.knowEffectHistory_[num19] != -2147483648)
							{
								g.SetColor(22, 110, 255);
								GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("", num17), 79, 102 + num18 * 16, 4);
								g.SetColor(GraphicsEx.DEFAULT_COLOR_BLACK);
								GraphicsEx.DrawStringEx(g, system.BririlinText.LT("｢"), 92, 102 + num18 * 16, 1);
								GraphicsEx.DrawStringEx(g, system.BririlinText.LT("｣"), 176, 102 + num18 * 16, 1);
								KnowEffect knowEffect = this.ap_.knowEffect_[comic.knowEffectHistory_[num19]];
								GraphicsEx.DrawAnchorString(g, knowEffect.name_, 92, 102 + num18 * 16, 90, 0, GraphicsEx.ANCHOR_WIDTH_CENTER);
								if (knowEffect.attribute_ == 1)
								{
									int num20 = (!Language.English()) ? 38 : 28;
									GraphicsEx.DrawImageEx(g, this.ap_.commonImg.GetImg(7), num20, 86 + num18 * 16, 4, 150, 13, 13);
								}
								num17++;
								num18++;
							}
						}
					}
					else
					{
						GraphicsEx.DrawAnchorString(g, system.BririlinText.LT("内容の履歴がありません"), num / 2, 88, 2);
					}
				}
				if (Config.DEBUG && !surface.GamePad.GetInstance().hide_ && !Config.PTW)
				{
					int num21 = 10;
					int num22 = surface.GameView.GetInstance().GetGameHeight() - 135;
					GraphicsEx.SetOffsetPos(0, 0);
					g.SetColor(Graphics.GetColorOfRGB(100, 100, 255, 160));
					g.FillRect(0f, (float)(num22 - 15), 240f, 145f);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE - 2);
					AppData.debugComicStr_ = string.Empty;
					bool flag2 = comic.comicState_ == 12 || comic.comicState_ == 13;
					int num23 = this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].ColComicPoint(comic, flag2);
					string[] array7 = new string[]
					{
						system.BririlinText.LT("画力重視"),
						system.BririlinText.LT("演出重視"),
						system.BririlinText.LT("展開力重視"),
						system.BririlinText.LT("個性重視"),
						system.BririlinText.LT("人気重視")
					};
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("", num23), num21, num22);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("採点重視=<0>", array7[this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].policy_]), num21, num22 + 16);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("採点会社=<0>", this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].name), num21, num22 + 32);
					GraphicsEx.DrawShadowString(g, system.BririlinText.LT("合格基準点=<0>", this.ap_.publishData_[this.ap_.player.myRoad_][comic.publisherIndex_].passingDefPoint_), num21, num22 + 48);
					string[] array8 = StringUtil.Split(AppData.debugComicStr_, "\n");
					for (int num24 = 0; num24 < array8.Length; num24++)
					{
						GraphicsEx.DrawShadowString(g, array8[num24], num21 + 95 + 80 * (num24 / 5), num22 + 12 * (num24 % 5), GraphicsEx.DEFAULT_COLOR_WHITE, GraphicsEx.DEFAULT_COLOR_BLACK);
					}
					g.SetColor(GraphicsEx.DEFAULT_COLOR_RED);
					GraphicsEx.DrawStringEx(g, system.BririlinText.LT("重視項目は1/2  その他は1/3 "), num21, num22 + 64, 1);
					GraphicsEx.SetFontSize(g, GraphicsEx.DEFUALT_FONT_SIZE);
				}
			}
		}

		/// <summary>
		/// &lt;モードに合わせた空のウィンドウを作る関数群&gt;
		/// </summary>
		public static EventWindow CreateTitle(int after, int mode)
		{
			EventWindow eventWindow = new EventWindow(TYPE_TITLE, after, 1);
			eventWindow.newGameFamilyName_ = system.BririlinText.LT("藤山");
			eventWindow.newGameName_ = system.BririlinText.LT("ふじお");
			eventWindow.titleMode_ = mode;
			if (mode == 1)
			{
				eventWindow.newGameFamilyName_ = eventWindow.ap_.player.familyName_;
				eventWindow.newGameName_ = eventWindow.ap_.player.name_;
				eventWindow.newGameGender_ = eventWindow.ap_.player.gender_;
				eventWindow.newGameBirthMonth_ = eventWindow.ap_.player.stateList[16];
				eventWindow.newGameBirthDay_ = eventWindow.ap_.player.stateList[17];
				eventWindow.winExeNum_ = 1;
			}
			eventWindow.titlereReSize_ = new Vector2D(8, 8);
			return eventWindow;
		}
	}
}
